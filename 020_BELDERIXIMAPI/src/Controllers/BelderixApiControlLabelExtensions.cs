/*
 * Clears a label's text whenever its dialog switches to Standby. The handler is created once and
 * stored on the control under a fixed name, so repeated calls reuse the same delegate.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Diagnostics;
using BELDERIX.IM.API.Data;

namespace BELDERIX.IM.API.Controllers;

public static class BelderixApiControlLabelExtensions
{
    public static BelderixApiControl<Label> ApplyStandard(this BelderixApiControl<Label> labelApiControl)
    {
        if (!labelApiControl.HasControl() || labelApiControl.FormsDialog is null)
        {
            return labelApiControl;
        }

        var dialogModeChangingName = nameof(IApiDialog.Dialog) + nameof(Dialog.ModeChanging);

        var dialogModeChanging = labelApiControl.HasRegisteredEvent(dialogModeChangingName) ?
            labelApiControl.GetRegisteredEventOrDefault(dialogModeChangingName) :
            labelApiControl.AddRegisteredEvent(dialogModeChangingName, (sender, eventArgs) => FormsDialogOnModeChanging(labelApiControl, sender));

        // Removing the handler before adding it keeps exactly one subscription of this delegate,
        // however often ApplyStandard runs.
        labelApiControl.FormsDialog.ModeChanged -= dialogModeChanging;
        labelApiControl.FormsDialog.ModeChanged += dialogModeChanging;

        return labelApiControl;
    }

    private static void FormsDialogOnModeChanging(BelderixApiControl<Label> labelApiControl, object sender)
    {
        // A sender that is not a Dialog gives a null mode, and the label is left unchanged.
        if ((sender as Dialog)?.Mode == DialogMode.Standby)
        {
            labelApiControl.Invoke(label => label.Text = string.Empty);
        }
    }
}
