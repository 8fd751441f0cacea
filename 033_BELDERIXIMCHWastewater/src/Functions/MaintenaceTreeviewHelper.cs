namespace BELDERIX.IM.CH.Wastewater.Functions;

using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Controllers;

/// <summary>
/// Helper-Klasse für die Treeview-Visualisierung der Wartung
/// </summary>
internal static class MaintenaceTreeviewHelper
{
    /// <summary>
    /// The dialog control name under which the maintenance tree is looked up. Dialogs without this
    /// control get no tree.
    /// </summary>
    private const string TreeviewControlName = "$APISHOWMAINTENANCE";

    /// <summary>
    /// Initialisiert den Maintenance-Treeview wenn das Control vorhanden ist
    /// </summary>
    /// <param name="dialog">Der Dialog mit dem Control</param>
    /// <param name="parentFid">Die FID des übergeordneten Features</param>
    /// <param name="isSection">True wenn es sich um eine Haltung handelt</param>
    internal static void InitializeTreeview(Dialog dialog, long parentFid, bool isSection = false)
    {
        // A dialog without the control is skipped silently, so dialogs can call this method
        // unconditionally.
        if (dialog == null || !HasTreeviewControl(dialog))
            return;

        var treeview = GetTreeviewControl(dialog);
        var controller = new MaintenaceTreeview();
        controller.InitializeTreeview(parentFid, treeview, dialog.Document, isSection);
    }

    /// <summary>
    /// Prüft ob der Dialog das Treeview-Control enthält
    /// </summary>
    private static bool HasTreeviewControl(Dialog dialog)
    {
        return dialog.Controls.Contains(TreeviewControlName);
    }

    /// <summary>
    /// Gibt das Treeview-Control zurück
    /// </summary>
    private static TreeView GetTreeviewControl(Dialog dialog)
    {
        // If the control exists but is not a TreeView, null is passed on to the controller.
        return dialog.Controls.ApiItem(TreeviewControlName) as TreeView;
    }
}
