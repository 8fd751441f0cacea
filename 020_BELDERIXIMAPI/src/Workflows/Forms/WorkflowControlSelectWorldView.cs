using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.Workflows.Forms
{
    /// <summary>
    /// This is a custom Workflow User Control.
    /// This one is used to get a checkbox to select the world view.
    /// </summary>
    public sealed class WorkflowControlSelectWorldView : CheckBoxData
    {
        /// <summary>
        /// Kept as a property so callers can check this one item's checked state directly.
        /// </summary>
        public CheckBoxData.DataItem WorldView { get; }
        
        /// <summary>
        /// This constructor creates object of this class and works with it. To create usercontrols use the class <see cref="WorkflowUserControlFactory"/> instead.
        /// </summary>
        /// <param name="workflowSupport">This is the Workflowsupport which should be used.</param>
        /// <param name="key">This is the key you'll find this elements somewhere in the code.</param>
        /// <param name="title">This is the title of the usercontrol.</param>
        /// <param name="settingsThema">The thema where you'll find this buttons in the settings.</param>
        /// <param name="settingsKey">The setting key where you'll find this buttons in the settings.</param>
        public WorkflowControlSelectWorldView(WorkflowSupport workflowSupport, string key, string title, string settingsThema, string settingsKey)
            : base(workflowSupport, key, title, settingsThema, settingsKey)
        {
            WorldView = new CheckBoxData.DataItem(Resources.WorkflowsSelectWorldView);
            // The checkbox offers this single item only.
            AvailableItems = new CheckBoxData.DataItem[] { WorldView };
        }
    }
}
