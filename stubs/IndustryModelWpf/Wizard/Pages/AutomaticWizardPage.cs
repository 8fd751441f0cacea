// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages.AutomaticWizardPage:
// a wizard page that runs a task and keeps its log.
using System.Collections.Generic;
using System.Windows.Input;
using Autodesk.Map.IM.Data.Util;

namespace Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages
{
    public abstract class AutomaticWizardPage : BasePage
    {
        public static readonly RoutedCommand EnterCommand = new RoutedCommand("Enter", typeof(AutomaticWizardPage));

        public bool IsCancelSupported { get; set; }

        /// <summary>The messages the task logged, with their kind.</summary>
        public List<KeyValuePair<LogMessageType, string>> LogMessages { get; } = new List<KeyValuePair<LogMessageType, string>>();

        public abstract TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status);

        protected void AddLogMessage(string message, LogMessageType messageType) =>
            LogMessages.Add(new KeyValuePair<LogMessageType, string>(messageType, message));
    }
}
