using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Diagnostics;
using BELDERIX.IM.API.Data;

namespace BELDERIX.IM.API.Controllers;

public static class BelderixApiControlTreeviewExtensions
{
    /// <summary>
    /// Wires a one-time ModeChanged handler that re-enables the tree view on every mode change
    /// and, on Standby or Search, runs the caller's cleanup, clears the nodes and disables it.
    /// Returns the control unchanged when there is no control or no dialog.
    /// </summary>
    public static BelderixApiControl<TreeView> ApplyStandard(this BelderixApiControl<TreeView> treeviewApiControl, Action<BelderixApiControl<TreeView>> cleanupTreeviewAction)
    {
        if (!treeviewApiControl.HasControl() || treeviewApiControl.FormsDialog is null)
        {
            return treeviewApiControl;
        }

        var dialogModeChangingName = nameof(IApiDialog.Dialog) + nameof(Dialog.ModeChanging);

        // The handler is stored under a fixed name so repeated calls reuse the same delegate
        // instead of creating a new closure each time.
        var dialogModeChanging = treeviewApiControl.HasRegisteredEvent(dialogModeChangingName) ?
            treeviewApiControl.GetRegisteredEventOrDefault(dialogModeChangingName) :
            treeviewApiControl.AddRegisteredEvent(dialogModeChangingName, (sender, eventArgs) => FormsDialogOnModeChanging(treeviewApiControl, cleanupTreeviewAction, sender));

        // Removing before adding keeps exactly one subscription even when ApplyStandard is called
        // more than once.
        treeviewApiControl.FormsDialog.ModeChanged -= dialogModeChanging;
        treeviewApiControl.FormsDialog.ModeChanged += dialogModeChanging;

        return treeviewApiControl;
    }

    private static void FormsDialogOnModeChanging(BelderixApiControl<TreeView> treeviewApiControl, Action<BelderixApiControl<TreeView>> cleanupTreeviewAction, object sender)
    {
        var dialogMode = (sender as Dialog)?.Mode;
        treeviewApiControl.Invoke(treeview => treeview.Enabled = true);

        // Cleanup runs before the nodes are cleared, so the callback still sees the old nodes.
        if (dialogMode is DialogMode.Standby or DialogMode.Search)
        {
            cleanupTreeviewAction?.Invoke(treeviewApiControl);
            /* Clears the treeview. This is needed to display new search result or to hide the
             * treeview for the start dialog.
             */
            treeviewApiControl.Invoke(treeview => treeview.Nodes.Clear());

            /* Updates the UI. */
            treeviewApiControl.Invoke(treeview => treeview.Refresh());
            // Disabling comes last so the tree view stays disabled until the next mode change
            // re-enables it.
            treeviewApiControl.Invoke(treeview => treeview.Enabled = false);
        }
    }
}
