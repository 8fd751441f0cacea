// Stand-in for the Industry Model's AttributesChangedEventArgs: the attributes of a form's record changed.
using System;

namespace Autodesk.Map.IM.Forms.Events
{
    public class AttributesChangedEventArgs : EventArgs
    {
    }
}
