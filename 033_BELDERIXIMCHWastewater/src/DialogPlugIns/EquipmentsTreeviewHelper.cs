/*
 * Fills an equipments tree view in a dialog, if the dialog has one. It takes the feature class
 * names without cover from WasteWaterEquipmentList and hands them, with the parent id, the tree
 * view control and the dialog's document, to WasteWaterEquipmentsTreeview.
 */
using System.Linq;

using Autodesk.Map.IM.Forms;

using BELDERIX.IM.CH.Wastewater.Controllers;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugins
{
    internal static class EquipmentsTreeviewHelper
    {
        private const string TreeviewControlName = "$APIEQUIPMENTSTREEVIEW";

        internal static void InitializeTreeview(Dialog dialog, long parentId)
        {
            // A null dialog or a dialog without the tree view control is a silent no-op, so
            // callers need no check of their own.
            if (dialog == null || !HasTreeviewControl(dialog))
                return;

            TreeView treeview = GetTreeviewControl(dialog);

            WasteWaterEquipmentList listEvents = new WasteWaterEquipmentList();
            string[] featureClassNames = listEvents.GetFeatureClassNamesWithoutCover().ToArray();
            WasteWaterEquipmentsTreeview te = new WasteWaterEquipmentsTreeview();

            te.InitializeTreeview(featureClassNames, parentId, treeview, dialog.Document);
        }

        private static bool HasTreeviewControl(Dialog dialog)
        {
            return dialog.Controls.Contains(TreeviewControlName);
        }

        private static TreeView GetTreeviewControl(Dialog dialog)
        {
            return dialog.Controls.ApiItem(TreeviewControlName) as TreeView;
        }
    }
}
