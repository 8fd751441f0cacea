// Stand-in for Autodesk.Windows.RibbonPropertyChangedEventArgs: the old and the new value of a
// ribbon item's property.
using System;

namespace Autodesk.Windows
{
    public class RibbonPropertyChangedEventArgs : EventArgs
    {
        public RibbonPropertyChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }

        public object NewValue { get; }
    }
}
