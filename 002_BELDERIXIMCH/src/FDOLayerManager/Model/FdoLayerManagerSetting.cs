/*
 * Bindable model of one named setting that holds an observable list of map layers. AddMapLayer and
 * RemoveLayer change that list and raise a change for Layers. Two select-all flags push one
 * Selectable or Visible value into every current layer. The select-all flags are excluded from
 * XML, so only the name and the layers are stored.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.FDOLayerManager.Model
{
    [Serializable]
    public class FdoLayerManagerSetting : INotifyPropertyChanged
    {
        private string name;
        private bool selectAllSelectable;
        private bool selectAllVisible;
        private ObservableCollection<FdoLayerManagerMapLayer> layers = new ObservableCollection<FdoLayerManagerMapLayer>();

        public string Name
        {
            get { return this.name; }
            set
            {
                this.name = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Name)));
            }
        }

        /// <summary>
        /// Count reads the live list but raises no change notification of its own.
        /// </summary>
        public int Count { get { return this.layers.Count; } }

        public ObservableCollection<FdoLayerManagerMapLayer> Layers
        {
            get { return this.layers; }
            // Replacing the list raises no PropertyChanged, and the select-all setters then act on
            // the new list.
            set
            {
                this.layers = value;
            }
        }

        [XmlIgnore]
        public bool SelectAllSelectable
        {
            get { return selectAllSelectable; }
            set
            {
                this.selectAllSelectable = value;
                // The flag is not kept in step with the layers: a later change to a single layer
                // leaves it as it was set.
                foreach (var maplayer in this.layers)
                {
                    maplayer.Selectable = this.selectAllSelectable;
                }
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.SelectAllSelectable)));
            }
        }

        [XmlIgnore]
        public bool SelectAllVisible
        {
            get { return selectAllVisible; }
            set
            {
                this.selectAllVisible = value;
                foreach (var maplayer in this.layers)
                {
                    maplayer.Visible = this.selectAllVisible;
                }
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.SelectAllVisible)));
            }
        }

        public IEnumerable<FdoLayerManagerMapLayer> GetMapLayers()
        {
            // Returns the live collection itself, so later adds and removes show through.
            return this.layers;
        }

        public void AddMapLayer(FdoLayerManagerMapLayer layer)
        {
            if (layer != null)
            {
                this.layers.Add(layer);
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Layers)));
            }
        }

        public bool RemoveLayer(FdoLayerManagerMapLayer layer)
        {
            // The change is raised even when the layer was absent and result is false.
            var result = this.layers.Remove(layer);
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Layers)));
            return result;
        }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
