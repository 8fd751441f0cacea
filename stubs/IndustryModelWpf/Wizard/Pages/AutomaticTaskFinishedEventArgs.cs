// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages.AutomaticTaskFinishedEventArgs:
// how the task of an automatic wizard page ended.
namespace Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages
{
    public class AutomaticTaskFinishedEventArgs : System.EventArgs
    {
        public AutomaticTaskFinishedEventArgs(TaskResult result)
        {
            Result = result;
        }

        public TaskResult Result { get; }
    }
}
