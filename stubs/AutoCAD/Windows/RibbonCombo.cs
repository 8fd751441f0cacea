// Stand-in for Autodesk.Windows.RibbonCombo: a ribbon drop-down list. Choosing an item (setting
// Current) tells the CurrentChanged handlers. Its item template (a WPF DataTemplate) is typed object
// here: the WPF types do not load where the stand-in runs.
using System;
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonCombo : RibbonCommandItem
    {
        private object current;

        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();

        public object ItemTemplate { get; set; }

        public bool IsEditable { get; set; }

        /// <summary>The chosen item.</summary>
        public object Current
        {
            get => current;
            set
            {
                var old = current;
                current = value;
                if (!Equals(old, value))
                {
                    CurrentChanged?.Invoke(this, new RibbonPropertyChangedEventArgs(old, value));
                }
            }
        }

        public event EventHandler<RibbonPropertyChangedEventArgs> CurrentChanged;

        public event EventHandler Initialized;
    }
}
