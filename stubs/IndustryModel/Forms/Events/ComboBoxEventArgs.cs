// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.ComboBoxEventArgs: a choice in a
// form's ComboBox.
using System;

namespace Autodesk.Map.IM.Forms.Events
{
    public class ComboBoxEventArgs : EventArgs
    {
    }
}
