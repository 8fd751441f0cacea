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

        /// <summary>The display of the page's progress while its task runs.</summary>
        public WizardStatusDisplay StatusDisplay { get; } = new WizardStatusDisplay();

        /// <summary>When the page's task started (when the page was made, until a run sets it).</summary>
        public System.DateTime StartTime { get; protected set; } = System.DateTime.Now;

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

        /// <summary>Raised when the page's task has ended.</summary>
        public event System.EventHandler<AutomaticTaskFinishedEventArgs> AutomaticTaskFinished;

        /// <summary>Runs the page's task on the data object with the status display, as the wizard does when it shows the page; its result.</summary>
        public TaskResult RunAutomaticTask(IStatusDisplay status)
        {
            var result = PerformAutomaticTask(DataContext, status);
            AutomaticTaskFinished?.Invoke(this, new AutomaticTaskFinishedEventArgs(result));
            return result;
        }

        protected void AddLogMessage(string message, LogMessageType messageType) =>
            LogMessages.Add(new KeyValuePair<LogMessageType, string>(messageType, message));
    }
}
