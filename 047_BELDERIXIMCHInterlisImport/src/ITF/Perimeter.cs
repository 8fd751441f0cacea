using BELDERIX.IM.CH.InterlisImport.ILI;

namespace BELDERIX.IM.CH.InterlisImport.ITF {
    /// <summary>
    /// Perimeter identifier kept as raw text, without parsing.
    /// </summary>
    public class Perimeter {
        private string idText;

        public Perimeter(string idText) {
            this.idText = idText;
        }

        public string IdText {
            get { return idText; }
        }
    }
}
