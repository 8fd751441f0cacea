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

        /// <summary>The name of the file the task's log is saved to (none by default).</summary>
        public virtual string LogFileName => null;

        /// <summary>The text of the log file with {NAME} placeholders (none by default).</summary>
        public virtual string LogFileTemplate => null;

        /// <summary>The values of the log file's placeholders.</summary>
        public Dictionary<string, string> LogFilePlaceholders { get; } = new Dictionary<string, string>();

        protected void SetLogFilePlaceholderValue(string placeholderName, string value) => LogFilePlaceholders[placeholderName] = value;

        protected void ClearLogMessages() => LogMessages.Clear();

        /// <summary>The messages the task logged, with their kind.</summary>
        public List<KeyValuePair<LogMessageType, string>> LogMessages { get; } = new List<KeyValuePair<LogMessageType, string>>();

        public abstract TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status);

        protected void AddLogMessage(string message, LogMessageType messageType) =>
            LogMessages.Add(new KeyValuePair<LogMessageType, string>(messageType, message));
    }
}
