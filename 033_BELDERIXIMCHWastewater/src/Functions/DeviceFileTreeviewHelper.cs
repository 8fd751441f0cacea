/*
 * Finds the tree view control with a fixed name in a form dialog. It hands that control, the
 * parent id and the dialog's document to a new DeviceFileTreeview controller. A null dialog, or
 * one without that control, is left untouched.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.Wastewater.Controllers;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal static class DeviceFileTreeviewHelper
    {
        private const string TreeviewControlName = "$APISHOWDATAFILE";

        internal static void InitializeTreeview(Dialog dialog, string parentOid)
        {
            if (dialog ==null || !HasTreeviewControl(dialog))
                return;

            var treeViewControl = GetTreeviewControl(dialog);
            var controller = new DeviceFileTreeview();
            controller.InitializeTreeview(parentOid, treeViewControl, dialog.Document);
        }

        private static bool HasTreeviewControl(Dialog dialog)
        {
            return dialog.Controls.Contains(TreeviewControlName);
        }

        private static TreeView GetTreeviewControl(Dialog dialog)
        {
            // The as-cast yields null if the control with that name is not a TreeView, and that
            // null goes on to the controller.
            return dialog.Controls.ApiItem(TreeviewControlName) as TreeView;
        }
    }
}
