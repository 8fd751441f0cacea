using System;
using System.ComponentModel;

using BELDERIX.IM.CH.FDOLayerManager.Model;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator
{
    /// <summary>
    /// The <see cref="FdoDataContext"/> exposes <see cref="FdoLayerManagerDefinition"/> data whilst the program runs
    /// </summary>
    public sealed class FdoDataContext : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field of the <see cref="FilePath"/> property
        /// </summary>
        private String filePath;

        /// <summary>
        /// Backing field of the <see cref="FdoLayerManagerDefinition"/> property
        /// </summary>
        private FdoLayerManagerDefinition fdoLayerManagerDefinition;

        /// <summary>
        /// Fires whenever a property value has changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the full path to the document root
        /// </summary>
        public String FilePath
        {
            get { return this.filePath; }
            set
            {
                // Ordinal comparison, and two nulls are equal. Assigning the same path again
                // raises no PropertyChanged.
                if (String.Equals(this.filePath, value))
                {
                    return;
                }

                this.filePath = value;
                // The event name must match the property name exactly, or bindings on FilePath
                // (such as the file name text box) are not updated.
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FilePath"));
            }
        }

        /// <summary>
        /// Holds the deserialized data
        /// </summary>
        public FdoLayerManagerDefinition FdoLayerManagerDefinition
        {
            get { return fdoLayerManagerDefinition; }
            set
            {
                // Reference comparison. Reassigning the same instance after changing its contents
                // raises no event, so bindings refresh only when a different instance is assigned.
                if (fdoLayerManagerDefinition == value)
                {
                    return;
                }

                fdoLayerManagerDefinition = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FdoLayerManagerDefinition"));
            }
        }
    }
}
