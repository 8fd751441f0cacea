using System.ComponentModel;

namespace BELDERIX.IM.CH.InterlisImport.ITF {
    /// <summary>
    /// Raised when the parser finds a model; handlers may set Cancel.
    /// </summary>
    public class ModelFoundEventArgs : CancelEventArgs {
        private Model model;

        internal ModelFoundEventArgs(Model model) {
            this.model = model;
        }

        public Model Model {
            get { return model; }
        }
    }
}
