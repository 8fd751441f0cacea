// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.ControlHandler: removes the controls of a
// kind that the form shows beside a control (such as the labels of earlier warnings). The
// stand-in's form controls show nothing beside them (its warnings are kept by the record check),
// so there is nothing to remove.
using System;

namespace Autodesk.Map.IM.Forms
{
    public static class ControlHandler
    {
        public static void RemoveByClass(DialogControls.Control control, Type controlType)
        {
            if (control == null)
            {
                throw new ArgumentNullException(nameof(control));
            }
        }
    }
}
