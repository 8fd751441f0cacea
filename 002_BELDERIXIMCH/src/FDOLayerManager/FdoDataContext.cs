/*
 * Holds the open file's path and its loaded definition for the main window to bind to, raising
 * PropertyChanged for either property only when the stored value changes.
 */
using System.ComponentModel;
using BELDERIX.IM.CH.FDOLayerManager.Model;

namespace BELDERIX.IM.CH.FDOLayerManager {
    public sealed class FdoDataContext : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region private_variables

        private string filePath;

        private FdoLayerManagerDefinition fdoLayerManagerDefinition;
        #endregion private_variables

        #region Properties

        /// <summary>
        /// The file path of the file containing the FdoLayerManagerDefinition.
        /// </summary>
        public string FilePath {
            get { return this.filePath; }
            set {
                // string.Equals compares text, so reassigning the same path raises no event, while
                // going from null to any string does.
                if (string.Equals(this.filePath, value)) return;
                this.filePath = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FilePath"));
            }
        }

        /// <summary>
        /// The FdoLayerManagerDefinition.
        /// </summary>
        public FdoLayerManagerDefinition FdoLayerManagerDefinition
        {
            get { return this.fdoLayerManagerDefinition; }
            set
            {
                // This is a reference comparison: a different definition object with identical
                // content still counts as a change and refreshes the bindings.
                if (this.fdoLayerManagerDefinition == value) return;
                this.fdoLayerManagerDefinition = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FdoLayerManagerDefinition"));
            }
        }
        #endregion Properties
    }
}
