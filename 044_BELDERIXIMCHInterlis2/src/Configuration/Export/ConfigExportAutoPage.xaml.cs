/*
 * Runs the export of an INTERLIS IE configuration as the wizard's automatic task and fills the log
 * file template with the outcome. PerformAutomaticTask claims the page for one run, clears the
 * message lists and calls CreateIEConfiguration. That method builds an ExportConfig from the
 * selected model, can delete that model in the database, and writes the configuration file. Every
 * message passes through the AddLogMessage overloads, which sort it into detail, warning and error
 * lists that SetLogFilePlaceholders joins into template values. The runningWorkerThread field is
 * shared between a running task and Document_Unload, which aborts the task and waits for the
 * task's finally block to clear the field.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Tools.Localization;
using Autodesk.Map.IM.Update;
using log4net;
using BELDERIX.IM.CH.Interlis2.Properties;

namespace BELDERIX.IM.CH.Interlis2.Configuration.Export
{
    /// ****************************************************************
    ///  <summary>
    ///  Description of ConfigAutoPage.
    ///  </summary>
    /// ****************************************************************
    public partial class ConfigExportAutoPage : AutomaticWizardPage
    {
        /// ------------------------------------------------------------
        /// 
        /// LogFileName
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public override string LogFileName
        {
            get { return Properties.Resources.I2C_ConfigLogFileName; }
        }

        /// ------------------------------------------------------------
        /// 
        /// LogFileTemplate
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public override string LogFileTemplate
        {
            get { return Properties.Resources.I2C_ConfigLogTemplate; }
        }

        /// ------------------------------------------------------------
        /// 
        /// AddLogMessage
        /// 
        /// <summary>
        /// </summary>
        /// <param name="text"></param>
        /// <param name="type"></param>
        /// ------------------------------------------------------------
        private void AddLogMessage(String text, UpdateMessageType type)
        {
            // Maps an update message type onto the log types: only UpdateMessageType.Error stays
            // an error, and every other value is recorded as a Detail line, so it ends up in the
            // DETAILS placeholder.
            switch (type)
            {
                case UpdateMessageType.Error:
                    AddLogMessage(text, LogMessageType.Error);
                    break;
                default:
                    AddLogMessage(text, LogMessageType.Detail);
                    break;
            }
        }

        /// ------------------------------------------------------------
        /// 
        /// AddLogMessage
        /// 
        /// <summary>
        /// </summary>
        /// <param name="text"></param>
        /// <param name="type"></param>
        /// ------------------------------------------------------------
        protected void AddLogMessage(String text, LogMessageType type)
        {
            // Errors go to log4net and the error list, Info only to log4net, and Detail and
            // Warning only to their lists. A type without a case here is only forwarded to the
            // base page. Because Info is kept in no list, Info text never appears in the DETAILS,
            // WARNINGS or ERRORS placeholders.
            ILog log = LogManager.GetLogger(GetType());
            switch (type)
            {
                case LogMessageType.Error:
                    log.Error(text);
                    logErrors.Add(text);
                    break;
                case LogMessageType.Info:
                    log.Info(text);
                    break;
                case LogMessageType.Detail:
                    logDetails.Add(text);
                    break;
                case LogMessageType.Warning:
                    logWarnings.Add(text);
                    break;
            }
            base.AddLogMessage(text, type);
        }


        /// ------------------------------------------------------------
        /// 
        /// AddLogMessage [not used here] - no specified type for given log message text
        /// 
        /// <summary>
        /// </summary>
        /// <param name="text"></param>
        /// ------------------------------------------------------------
        protected void AddLogMessage(String text)
        {
            // Untyped text is treated as Info: it is logged through log4net and passed to the base
            // page, but it is stored in no placeholder list.
            ILog log = LogManager.GetLogger(GetType());
            log.Info(text);
            base.AddLogMessage(text, LogMessageType.Info);
        }

        /// ------------------------------------------------------------
        /// 
        /// AddLogMessage [not used here] - show a given exception
        /// 
        /// <summary>
        /// </summary>
        /// <param name="ex"></param>
        /// ------------------------------------------------------------
        protected void AddLogMessage(Exception ex)
        {
            ILog log = LogManager.GetLogger(GetType());
            log.Error(ex.Message, ex);

            // Walks down nested BackgroundThreadException wrappers to the first exception that is
            // not one, or that has no inner exception, so the reported error is the underlying
            // cause. The full chain was already written to log4net above. Example: a
            // BackgroundThreadException wrapping an IOException reports the IOException's message.
            Exception e = ex;
            while (e is BackgroundThreadException && e.InnerException != null)
                e = e.InnerException;

            AddLogMessage(e.Message, LogMessageType.Error);
        }

        /// ------------------------------------------------------------
        /// 
        /// ClearLogMessages
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        protected void ClearLogMessages()
        {
            // The details, error and warning lists are all emptied here.
            logDetails.Clear();
            logErrors.Clear();
            logWarnings.Clear();
            base.ClearLogMessages();
        }

        /// <summary>
        /// These lists back the DETAILS, ERRORS and WARNINGS placeholders. They are filled only by
        /// AddLogMessage and emptied only by ClearLogMessages, which each run calls first.
        /// </summary>
        readonly ICollection<string> logDetails = new List<string>();
        readonly ICollection<string> logErrors = new List<string>();
        readonly ICollection<string> logWarnings = new List<string>();

        /// ------------------------------------------------------------
        /// 
        /// SetLogFilePlaceholders
        /// 
        /// <summary>
        /// </summary>
        /// <param name="dataObject"></param>
        /// <param name="taskResult"></param>
        /// ------------------------------------------------------------
        private void SetLogFilePlaceholders(ConfigExportDataObject dataObject, TaskResult taskResult)
        {
            // Sets the placeholders of the log template at the end of a run; taskResult only
            // selects the localized RESULT text. A missing model gives "-" for ILIMODEL, and an
            // empty list gives "-" through the collection overload. ILIMODEL_IECONFIGFILE reads
            // IliModelNameIecFile, which needs a selected model. START_DATE is the long date at
            // the moment of this call.
            DateTime now = DateTime.Now;
            SetLogFilePlaceholderValue("ACTION", Properties.Resources.I2C_NavigationPanel_Action_Export);
            SetLogFilePlaceholderValue("DOCUMENT", dataObject.Document.Name);
            SetLogFilePlaceholderValue("ILIMODEL", CheckForNullOrEmpty(dataObject.IliModel == null ? null : dataObject.IliModel.ModelName));
            SetLogFilePlaceholderValue("MODELCAPTION", dataObject.IliModelCaption);
            SetLogFilePlaceholderValue("IECONFIGFILE", dataObject.IEConfigFilePath);
            SetLogFilePlaceholderValue("ILIMODEL_IECONFIGFILE", dataObject.IliModelNameIecFile);
            SetLogFilePlaceholderValue("RESULT", EnumLocalize.GetEnumDescription(taskResult));
            SetLogFilePlaceholderValue("START_DATE", now.ToLongDateString());
            SetLogFilePlaceholderValue("DETAILS", logDetails);
            SetLogFilePlaceholderValue("WARNINGS", logWarnings);
            SetLogFilePlaceholderValue("ERRORS", logErrors);
        }

        /// ------------------------------------------------------------
        /// 
        /// SetLogFilePlaceholderValue
        /// 
        /// <summary>
        /// </summary>
        /// <param name="placeholderName"></param>
        /// <param name="colString"></param>
        /// ------------------------------------------------------------
        private void SetLogFilePlaceholderValue(string placeholderName, ICollection<string> colString)
        {
            // Joins the entries with a newline between each pair and none at the end. For example,
            // ["A", "B", "C"] becomes A, newline, B, newline, C. An empty list stays "", which
            // CheckForNullOrEmpty turns into "-".
            String S = String.Empty;
            bool first = true;

            foreach (String s in colString)
            {
                if (first) { first = false; }
                else S += Environment.NewLine;
                S += s;
            }


            SetLogFilePlaceholderValue(placeholderName, CheckForNullOrEmpty(S));
        }

        /// ------------------------------------------------------------
        /// 
        /// CheckForNullOrEmpty
        /// 
        /// <summary>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// ------------------------------------------------------------
        private static string CheckForNullOrEmpty(string value)
        {
            // Null or empty becomes a single dash, so no placeholder is left blank in the log
            // file.
            return string.IsNullOrEmpty(value) ? "-" : value;
        }

        /// ------------------------------------------------------------
        /// 
        /// Document_Unload
        /// 
        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// ------------------------------------------------------------
        void Document_Unload(object sender, EventArgs e)
        {
            // The field is copied once so the loop can check whether that same thread has released
            // the page. After Abort, the thread's finally block in PerformAutomaticTask sets
            // runningWorkerThread to null. The loop polls up to 100 times at 100 ms, about 10
            // seconds at most, and stops early once the field no longer holds t. With no running
            // task nothing happens.
            var t = runningWorkerThread;
            if (t != null)
            {
                t.Abort();
                for (int i = 0; i < 100; ++i)
                {
                    Thread.MemoryBarrier();
                    if (t != runningWorkerThread) break;
                    Thread.Sleep(100);
                }
            }
        }

        /// ------------------------------------------------------------
        /// 
        /// ConfigExportAutoPage
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public ConfigExportAutoPage()
        {
        }

        /// ------------------------------------------------------------
        /// 
        /// DataObject
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public ConfigExportDataObject DataObject
        {
            get { return (ConfigExportDataObject)DataContext; }
        }

        /// ------------------------------------------------------------
        /// 
        /// InitUI
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public override void InitUI()
        {
            // Cancelling is switched off for this page. TaskFinished moves from null, its
            // constructor value, to false until the task's finally block sets it to true. Next and
            // Help are hidden, and Cancel is relabelled as the close button.
            IsCancelSupported = false;
            DataObject.TaskFinished = false;

            Controller.HideButton("HelpButton");
            Controller.HideButton("NextButton");
            Controller.RenameButton("CancelButton", Properties.Resources.ConfigPanelsButtonClose);

            base.InitUI();
        }

        /// <summary>
        /// Holds the thread executing PerformAutomaticTask, or null. It is set atomically when a
        /// run starts and cleared in that run's finally block.
        /// </summary>
        Thread runningWorkerThread = null;

        /// ------------------------------------------------------------
        /// 
        /// PerformAutomaticTask
        /// 
        /// <summary>
        /// </summary>
        /// <param name="dataContext"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        /// ------------------------------------------------------------
        public override TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status)
        {
            // Atomically claims the page for the calling thread. If another run already holds the
            // field, the call throws InvalidOperationException before the try block, so the
            // finally block never clears the other run's claim.
            if (Interlocked.CompareExchange(ref runningWorkerThread,
                                            Thread.CurrentThread, null) != null)
            {
                throw new InvalidOperationException();
            }

            ConfigExportDataObject dataObject = (ConfigExportDataObject)dataContext;

            try
            {
                // Empties the lists so a rerun does not repeat them in the log file.
                ClearLogMessages();

                // Progress uses a 0 to 100 scale: the bar starts at 0, takes one step, and is set
                // to Maximum only on success.
                status.Minimum = 0;
                status.Maximum = 100;

                IStatusDisplay statussequence = new StatusDisplaySequence(status);
                status.Value = 0;
                status.Status = Properties.Resources.IEConfigExportTitle;
                status.PerformStep();

                // On failure the error is logged and the placeholders get the Error result. The
                // return value is Cancelled instead of Error when a cancel was requested during
                // the run.
                if (!CreateIEConfiguration(status, dataObject))
                {
                    AddLogMessage(Properties.Resources.I2C_ErrorIEConfigurationCreationFailed, LogMessageType.Error);
                    SetLogFilePlaceholders(dataObject, TaskResult.Error);
                    return (status.CancelRequested) ? TaskResult.Cancelled : TaskResult.Error;
                }

                dataObject.ConfirmClose = false;
                AddLogMessage(Properties.Resources.I2C_InterlisExportConfigurationSuccessfully, LogMessageType.Info);
                SetLogFilePlaceholders(dataObject, TaskResult.Ok);
                status.Value = status.Maximum;
                status.Status = Properties.Resources.I2C_InterlisExportConfigurationSuccessfully;

            }
            catch (Exception e)
            {
                // Concatenates the message of the caught exception and of each inner exception,
                // each followed by "\n". For example, an outer "Export failed" wrapping "Access
                // denied" gives "Export failed\nAccess denied\n", logged as one error.
                string allMessages = string.Empty;
                while (e != null)
                {
                    allMessages = allMessages + e.Message + "\n";
                    e = e.InnerException;
                }
                AddLogMessage(allMessages, LogMessageType.Error);
                SetLogFilePlaceholders(dataObject, TaskResult.Error);
                return (status.CancelRequested) ? TaskResult.Cancelled : TaskResult.Error;
            }
            finally
            {
                // Runs on every exit from the try block, including the returns above. It releases
                // the claim and publishes that write with a memory barrier for Document_Unload's
                // polling loop. It then queues TaskFinished = true to run asynchronously on the UI
                // dispatcher at Render priority.
                runningWorkerThread = null;
                Thread.MemoryBarrier();
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new GenericDelegate(
                                                                                                                () =>
                                                                                                                {
                                                                                                                    DataObject.TaskFinished = true;
                                                                                                                }));
            }

            return TaskResult.Ok;
        }

        /// ------------------------------------------------------------
        /// 
        /// AddLogTitle
        /// 
        /// <summary>
        /// </summary>
        /// <param name="dataObject"></param>
        /// ------------------------------------------------------------
        private void AddLogTitle(ConfigExportDataObject dataObject)
        {
            // Writes a header of label and value pairs. The labels and the closing "..." are
            // Detail lines and go into the DETAILS placeholder. The action, model name, caption
            // and file path are Info, so they reach only log4net and the base log.
            AddLogMessage(Properties.Resources.I2C_NavigationPanel_InterlisExportConfiguration, LogMessageType.Info);
            AddLogMessage(Properties.Resources.I2C_NavigationPanel_Action, LogMessageType.Detail);
            AddLogMessage(Properties.Resources.I2C_NavigationPanel_Action_Export, LogMessageType.Info);
            AddLogMessage(Properties.Resources.I2C_NavigationPanel_IliModel, LogMessageType.Detail);
            AddLogMessage(dataObject.IliModelName, LogMessageType.Info);
            AddLogMessage(Properties.Resources.I2C_NavigationPanel_IliModelCaption, LogMessageType.Detail);
            AddLogMessage(dataObject.IliModelCaption, LogMessageType.Info);
            AddLogMessage(Properties.Resources.I2C_DataPage_IEConfigFiles_FileBrowsePrompt, LogMessageType.Detail);
            AddLogMessage(dataObject.IEConfigFilePath, LogMessageType.Info);
            AddLogMessage("...", LogMessageType.Detail);
        }


        /// ------------------------------------------------------------
        /// 
        /// CreateIEConfiguration
        /// 
        /// <summary>
        /// </summary>
        /// <param name="status"></param>
        /// <param name="dataObject"></param>
        /// <returns></returns>
        /// ------------------------------------------------------------
        private bool CreateIEConfiguration(IStatusDisplay status, ConfigExportDataObject dataObject)
        {
            // Build, delete and write run in that order on one ExportConfig bound to the document.
            // The header is logged after the build, so a build error message follows the header.
            ExportConfig ieConfiguration = new ExportConfig(dataObject.Document);
            string errorMessage = string.Empty;
            bool ok = true;
            // configOk holds the result of building and ok the overall result. A delete overwrites ok,
            // but the file is written only if building succeeded.
            bool configOk = ieConfiguration.CreateFromModel(dataObject.IliModel, ref errorMessage, status);
            ok = configOk;
            AddLogTitle(dataObject);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                AddLogMessage(errorMessage, LogMessageType.Error);
                errorMessage = string.Empty;
            }
            if (dataObject.DeleteIliModelInDatabase)
            {
                errorMessage = string.Empty;
                // Deletion runs even when building failed. A failed delete, or a delete that still
                // returned a message, is logged as a warning. A failed delete then returns false
                // and skips writing the file.
                ok = ieConfiguration.DeleteModelInDatabase(ref errorMessage, status);
                if (!ok || !string.IsNullOrEmpty(errorMessage))
                {
                    AddLogMessage(errorMessage, LogMessageType.Warning);
                    errorMessage = string.Empty;
                }
                else
                {
                    AddLogMessage(Properties.Resources.I2C_IliModelWasDeletedInDatabase, LogMessageType.Detail);
                }
                if (!ok) return false;
            }
            // The file is written only if building succeeded and a target file with a name is set.
            // So when deletion was chosen without a file, a successful build and delete return
            // true with nothing written.
            if (configOk)
            {
                if (dataObject.IEConfigFile != null && !string.IsNullOrEmpty(dataObject.IEConfigFile.Name))
                {
                    configOk = ieConfiguration.Serialize(dataObject.IEConfigFile.FullName, ref errorMessage);
                }
            }
            // A failed build or write, or any remaining message, is logged as an error and makes
            // the result false, even if the deletion succeeded.
            if (!configOk || !string.IsNullOrEmpty(errorMessage))
            {
                AddLogMessage(errorMessage, LogMessageType.Error);
                ok = false;
            }
            return ok;
        }
    }
}
