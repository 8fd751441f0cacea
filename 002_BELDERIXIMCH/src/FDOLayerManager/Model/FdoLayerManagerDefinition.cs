/*
 * Root model of a layer-manager definition: a name, a path and an observable list of settings,
 * bindable in WPF through change notifications. Only Name is validated. Setting it reruns
 * ValidateAll, which sets HasErrors, and GetErrors reports the non-blank rule for Name alone.
 * HasErrors is excluded from XML, so it is never stored; after loading it is recomputed whenever
 * the Name setter runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;
using BELDERIX.IM.CH.FDOLayerManager.Properties;

namespace BELDERIX.IM.CH.FDOLayerManager.Model
{
    [Serializable]
    public class FdoLayerManagerDefinition : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        private string fdoVersion;
        private string name;
        private string tbdmmapPath;
        private bool hasErrors;
        /// <summary>
        /// Settings has no setter, so this one collection lives for the whole object; callers add
        /// to it through AddSetting or through the exposed collection.
        /// </summary>
        private ObservableCollection<FdoLayerManagerSetting> settings = new ObservableCollection<FdoLayerManagerSetting>();

        public string FdoVersion
        {
            get { return this.fdoVersion; }
            set
            {
                this.fdoVersion = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.FdoVersion)));
            }
        }

        public string Name
        {
            get { return this.name; }
            set
            {
                this.name = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Name)));
                // Until Name is first assigned, HasErrors stays false even though the name is
                // empty.
                ValidateAll();
            }
        }

        public ObservableCollection<FdoLayerManagerSetting> Settings
        {
            get { return this.settings; }
        }

        public string TbdmmapPath
        {
            get { return this.tbdmmapPath; }
            set
            {
                this.tbdmmapPath = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.TbdmmapPath)));
            }
        }

        [XmlIgnore]
        public bool HasErrors
        {
            get { return this.hasErrors; }
            set
            {
                // Events fire only on a real change; ErrorsChanged names Name because it is the
                // only validated property.
                if (value != this.hasErrors)
                {
                    this.hasErrors = value;
                    ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(nameof(this.Name)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.HasErrors)));
                }
            }
        }

        private void ValidateAll()
        {
            this.HasErrors = !IsValidName();
        }

        /// <summary>
        /// A null setting is ignored without error, and returning this lets calls be chained.
        /// </summary>
        public FdoLayerManagerDefinition AddSetting(FdoLayerManagerSetting setting)
        {
            if (setting != null)
            {
                this.settings.Add(setting);
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.settings)));
            }

            return this;
        }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Error handling
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Iterator: for Name it yields the resource message once when the name is null, empty or
        /// whitespace; any other property name yields nothing.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(this.Name):
                    if (!this.IsValidName())
                    {
                        yield return Resources.ErrNameCannotBeEmtpy;
                    }
                    break;
            }
        }

        private bool IsValidName()
        {
            return !string.IsNullOrWhiteSpace(this.Name);
        }
        #endregion
    }
}
