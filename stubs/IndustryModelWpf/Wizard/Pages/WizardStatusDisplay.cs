// Stand-in for the status display of the Industry Model's automatic wizard page
// (AutomaticWizardPage.StatusDisplay): the page's progress, and the user's cancel, which the page
// may confirm (ConfirmCancel: Cancel set means the cancel is confirmed).
using System.ComponentModel;
using Autodesk.Map.IM.Data.Util;

namespace Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages
{
    public class WizardStatusDisplay : IStatusDisplay
    {
        public event CancelEventHandler ConfirmCancel;

        public string Status { get; set; }

        public int Minimum { get; set; }

        public int Maximum { get; set; } = 100;

        public int Value { get; set; }

        public bool CancelRequested { get; private set; }

        public void PerformStep() => Value++;

        /// <summary>The user asks to cancel; the cancel holds when no handler is there or one confirms it.</summary>
        public void RequestCancel()
        {
            var e = new CancelEventArgs(ConfirmCancel == null);
            ConfirmCancel?.Invoke(this, e);
            CancelRequested = e.Cancel;
        }
    }
}
