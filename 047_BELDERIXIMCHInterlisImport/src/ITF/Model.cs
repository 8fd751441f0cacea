namespace BELDERIX.IM.CH.InterlisImport.ITF {
    /// <summary>
    /// Name of a data model announced by the parser.
    /// </summary>
    public class Model {
        private string name;

        public Model(string name) {
            this.name = name;
        }

        public string Name {
            get { return name; }
        }
    }
}
