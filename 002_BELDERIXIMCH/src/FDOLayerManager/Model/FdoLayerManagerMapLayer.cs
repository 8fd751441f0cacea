/*
 * Bindable model of one map layer with a name and Selectable and Visible flags. Each setter
 * returns early when the value is unchanged, so PropertyChanged fires only on real changes. When
 * FdoLayerManagerSetting pushes a select-all value to every layer, only the layers whose flag
 * differs raise a notification.
 */
using System;
using System.ComponentModel;

namespace BELDERIX.IM.CH.FDOLayerManager.Model
{
    [Serializable]
    public class FdoLayerManagerMapLayer : INotifyPropertyChanged
    {
        private string name;
        private bool selectable;
        private bool visible;

        public string Name
        {
            get { return this.name; }
            set
            {
                // String equality compares content, so assigning an equal string raises no event.
                if (this.name == value)
                {
                    return;
                }
                this.name = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Name)));
            }
        }

        public bool Selectable
        {
            get { return selectable; }
            set
            {
                if (this.selectable == value)
                {
                    return;
                }
                this.selectable = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Selectable)));
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (this.visible == value)
                {
                    return;
                }
                this.visible = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Visible)));
            }
        }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
