/*
 * Imports an IE configuration file into the database as the automatic step of the import wizard.
 * PerformAutomaticTask records the thread that calls it, then CreateIEConfig reads the file and
 * checks its version. CreateIEConfigInDB deletes an existing model with the same caption and
 * inserts the file's model. Every message passes through the AddLogMessage overloads, which fill
 * the detail, error and warning lists and the base log. SetLogFilePlaceholders then joins those
 * lists into the log template. runningWorkerThread is shared with Document_Unload, which aborts a
 * run that is still in progress.
 */
using System;
using System.Threading;
using System.Windows;
using System.Collections.Generic;
using Autodesk.Map.IM.Collections;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Tools.Localization;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Interlis2.DbTables;
using CH_Resources = BELDERIX.IM.CH.Interlis2.Properties.Resources;

namespace BELDERIX.IM.CH.Interlis2.Configuration.Import
{
  /// <summary>
  /// Interaction logic for ConfigImportAutoPage.xaml
  /// </summary>
  public partial class ConfigImportAutoPage : AutomaticWizardPage
  {
    /// <summary>
    /// Messages collected during one run. ClearLogMessages empties them at the start of each run,
    /// and SetLogFilePlaceholders joins them into the DETAILS, ERRORS and WARNINGS placeholders.
    /// </summary>
    private readonly ICollection<string> logDetails  = new List<string>();
    private readonly ICollection<string> logErrors   = new List<string>();
    private readonly ICollection<string> logWarnings = new List<string>();

    #region Constructors
    /// <summary>
    /// Default Constructor
    /// </summary>
    public ConfigImportAutoPage()
    { }
    #endregion

    #region Properties

    /// <summary>
    /// Gets the page's data object.
    /// </summary>
    /// <value>
    /// The page's data object.
    /// </value>
    public ConfigImportDataObject DataObject
    {
      get
      {
        // Cast of the wizard's DataContext; an invalid cast exception is thrown if the page is
        // bound to any other type.
        return (ConfigImportDataObject)DataContext;
      }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Turns cancelling off and leaves only the renamed Close button. TaskFinished is reset to
    /// false here and set to true again from the finally block of PerformAutomaticTask.
    /// </summary>
    public override void InitUI()
    {
      IsCancelSupported = false;
      DataObject.TaskFinished = false;

      Controller.HideButton("HelpButton");
      Controller.HideButton("NextButton");

      Controller.RenameButton("CancelButton", CH_Resources.ConfigPanelsButtonClose);
      base.InitUI();
    }

    #region Automatic Task
    /// <summary>
    /// Thread currently inside PerformAutomaticTask, or null when none is running. It is set
    /// atomically on entry, cleared in finally, and read by Document_Unload.
    /// </summary>
    private Thread runningWorkerThread;

    public override TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status)
    {
      // Stores the current thread only if no thread is recorded yet. A second call made while a
      // run is active finds a non-null value and throws, so at most one import runs at a time.
      if (Interlocked.CompareExchange(ref runningWorkerThread, Thread.CurrentThread, null) != null)
        throw new InvalidOperationException();
      ConfigImportDataObject dataObject = (ConfigImportDataObject)dataContext;

      try
      {
        // The detail, error and warning lists and the base log are cleared here.
        ClearLogMessages();

        // Initial progress range; CreateIEConfigInDB later widens it to 0..100 on the same
        // display.
        status.Minimum = 0;
        status.Maximum = 1;
        status.Value   = 0;
        IStatusDisplay subStatus = new StatusDisplaySequence(status);

        bool bOk = CreateIEConfig(status, dataObject);
        base.AddLogMessage("...", LogMessageType.Detail);

        // On failure, a pending cancel request takes precedence, so the result is Canceled rather
        // than Errors.
        if (!bOk)
        {
          AddLogMessage(CH_Resources.I2C_ErrorIEConfigurationCreationFailed, LogMessageType.Error);
          SetLogFilePlaceholders(dataObject, TaskResult.Errors);
          return status.CancelRequested ? TaskResult.Canceled : TaskResult.Errors;
        }

        // After a successful import, the wizard may close without asking for confirmation.
        dataObject.CanCloseSilently = true;
        dataObject.ConfirmClose     = false;

        status.Status = CH_Resources.I2C_InterlisExportConfigurationSuccessfully;
        AddLogMessage(CH_Resources.I2C_InterlisExportConfigurationSuccessfully, LogMessageType.Info);
        SetLogFilePlaceholders(dataObject, TaskResult.Successful);
        return TaskResult.Successful;
      }
      catch (Exception ex)
      {
      
        // Concatenates the message of the exception and each inner exception, one per line. For
        // example, outer "A" with inner "B" gives "A\nB\n".
        string sErrMsg = string.Empty;
        while (ex != null)
        {
          sErrMsg += ex.Message + Environment.NewLine;
          ex = ex.InnerException;
        }

        AddLogMessage(sErrMsg, LogMessageType.Error);
        SetLogFilePlaceholders(dataObject, TaskResult.Errors);
        return status.CancelRequested ? TaskResult.Canceled : TaskResult.Errors;
      }
      finally
      {
        // Clearing the field before the barrier lets the polling loop in Document_Unload see that
        // the run has ended. TaskFinished is then set on the UI thread through the dispatcher,
        // asynchronously and at Render priority.
        runningWorkerThread = null;
        Thread.MemoryBarrier();
        Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new GenericDelegate(
          delegate
          {
            DataObject.TaskFinished = true;
          }));
      }
    }

    /// <summary>
    /// Writes the run's context ahead of any outcome message: a title, then pairs of a Detail label
    /// followed by its Info value (file path, model name, caption, name read from the file).
    /// </summary>
    private void AddLogTitle(ConfigImportDataObject dataObject)
    {
      AddLogMessage(CH_Resources.I2C_NavigationPanel_InterlisExportConfiguration, LogMessageType.Info);
      AddLogMessage(CH_Resources.I2C_NavigationPanel_Action, LogMessageType.Detail);
      AddLogMessage(CH_Resources.I2C_NavigationPanel_Action_Import, LogMessageType.Info);
      AddLogMessage(CH_Resources.I2C_DataPage_IEConfigFiles_FileBrowsePrompt, LogMessageType.Detail);
      AddLogMessage(dataObject.IEConfigFilePath, LogMessageType.Info);
      AddLogMessage(CH_Resources.I2C_NavigationPanel_IliModel, LogMessageType.Detail);
      AddLogMessage(dataObject.IliModelName, LogMessageType.Info);
      AddLogMessage(CH_Resources.I2C_DataPageIliModelCaption, LogMessageType.Detail);
      AddLogMessage(dataObject.IliModelCaption, LogMessageType.Info);
      AddLogMessage(CH_Resources.I2C_DataPageIliModelIecFile, LogMessageType.Detail);
      AddLogMessage(dataObject.IliModelNameIecFile, LogMessageType.Info);
    }

    private bool CreateIEConfig(IStatusDisplay status, ConfigImportDataObject dataObject)
    {
      status.Minimum = 0;
      status.Value   = 0;
      status.Status  = CH_Resources.I2C_Creating_IEConfiguration;

      string sMessage = string.Empty;
      // Deserialize returns null on failure and puts the reason into sMessage, which is logged as
      // the error.
      ExportConfig ieConfig = ExportConfig.Deserialize(dataObject.Document, dataObject.IEConfigFile.FullName, ref sMessage);
      if (ieConfig == null)
      {
        AddLogTitle(dataObject);
        AddLogMessage(sMessage, LogMessageType.Error);
        return false;
      }
      // A file that fails the version check is rejected before the database is touched.
      if (!ieConfig.CheckFileVersion())
      {
        AddLogTitle(dataObject);
        AddLogMessage(CH_Resources.I2C_InterlisExportConfigurationWrongVersion, LogMessageType.Error);
        return false;
      }
      return CreateIEConfigInDB(ref ieConfig, dataObject, status);
    }

    private bool CreateIEConfigInDB(ref ExportConfig ieConfig, ConfigImportDataObject dataObject, IStatusDisplay status)
    {
      status.Minimum = 0;
      status.Maximum = 100;
      status.Value   = 0;
      DbTableFactory.GetFactory(dataObject.Document.Connection);

      string sMessage = string.Empty;
      // ModelExists matches by caption. The existing model is deleted first, and the run fails if
      // the delete returns false or reports any message at all.
      if (dataObject.ModelExists)
      {
        if (!ieConfig.DeleteModelInDatabase(ref sMessage, status) || !String.IsNullOrEmpty(sMessage))
        {
          AddLogTitle(dataObject);
          AddLogMessage(sMessage, LogMessageType.Error);
          return false;
        }
      }

      sMessage = string.Empty;
      // The title is logged whatever the outcome. A message returned by the insert is logged as an
      // error even when the insert succeeds; only bInserted decides the result.
      bool bInserted = ieConfig.InsertModelIntoDatabase(dataObject.IliModelCaption, ref sMessage, status);
      AddLogTitle(dataObject);
      if (!String.IsNullOrEmpty(sMessage))
      {
        AddLogMessage(sMessage, LogMessageType.Error);
      }
      if (!bInserted)
      {
        return false;
      }
      // Fills the progress bar to its maximum of 100 on success.
      status.Value = status.Maximum;
      return true;
    }
    #endregion

    public override void CleanUpUI()
    {
      base.CleanUpUI();
    }
    #endregion

    #region Log Functions
    /// <summary>
    /// Maps UpdateMessageType onto the page's log types: Warning stays Warning, and every other
    /// value becomes Detail.
    /// </summary>
    private void  AddLogMessage(string text, UpdateMessageType type)
    {
      if (type == UpdateMessageType.Warning)
      {
        AddLogMessage(text, LogMessageType.Warning);
      }
      else
      {
        AddLogMessage(text, LogMessageType.Detail);
      }
    }

    /// <summary>
    /// Info goes to log4net only, Error goes to log4net and the error list, and Detail and Warning
    /// go only to their lists. Every type is also forwarded to the base log.
    /// </summary>
    protected void AddLogMessage(string text, LogMessageType type)
    {
      log4net.ILog log = log4net.LogManager.GetLogger(this.GetType());
      switch (type)
      {
        case LogMessageType.Info:
          log.Info(text);
          break;
        
         case LogMessageType.Error:
          log.Error(text);
          logErrors.Add(text);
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

    protected void AddLogMessage(string text)
    {
      log4net.LogManager.GetLogger(this.GetType()).Info(text);
      base.AddLogMessage(text, LogMessageType.Info);
    }

    /// <summary>
    /// Logs the full exception first. It then unwraps BackgroundThreadException layers that have an
    /// inner exception, so the reported message is the innermost non-wrapper one.
    /// </summary>
    protected void AddLogMessage(Exception ex)
    {
      log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);

      while (ex is BackgroundThreadException && ex.InnerException != null)
      {
        ex = ex.InnerException;
      }
      this.AddLogMessage(ex.Message, LogMessageType.Error);
    }

    /// <summary>
    /// Empties the local lists together with the base log, so placeholders from a previous run
    /// cannot leak into the next one.
    /// </summary>
    protected void ClearLogMessages()
    {
      logDetails.Clear();
      logErrors.Clear();
      logWarnings.Clear();
      base.ClearLogMessages();
    }

    public override string LogFileName
    {
      get { return CH_Resources.I2C_ConfigLogFileName; }
    }

    public override string LogFileTemplate
    {
      get { return CH_Resources.I2C_ConfigLogTemplate; }
    }

    /// <summary>
    /// Fills the log template. START_DATE is taken when this method runs, which is at the end of
    /// the task, and an absent model name becomes "-".
    /// </summary>
    private void SetLogFilePlaceholders(ConfigImportDataObject dataObject, TaskResult taskResult)
    {
      DateTime now = DateTime.Now;
      SetLogFilePlaceholderValue("ACTION", CH_Resources.I2C_NavigationPanel_Action_Import);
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

    /// <summary>
    /// Joins the entries with line breaks and no trailing break; for example, ["a","b"] gives
    /// "a\nb". An empty collection yields "-" through CheckForNullOrEmpty.
    /// </summary>
    private void SetLogFilePlaceholderValue(string placeholderName, ICollection<string> colString)
    {
      string sValue = string.Empty;
      bool bFirst = true;
      foreach (string s in colString)
      {
        if (bFirst)
        {
          bFirst = false;
        }
        else
        {
          sValue += Environment.NewLine;
        }
        sValue += s;
      }
      SetLogFilePlaceholderValue(placeholderName, CheckForNullOrEmpty(sValue));
    }
    /// <summary>
    /// Substitutes "-" for null or empty values so that no placeholder is left blank.
    /// </summary>
    private static string CheckForNullOrEmpty(string value)
    {
      if (!String.IsNullOrEmpty(value))
      {
        return value;
      }
      return "-";
    }
    #endregion

    #region Events
    /// <summary>
    /// If a run is still recorded when the document unloads, its thread is aborted. The loop then
    /// waits up to 100 × 100 ms, about 10 s, for the finally block to clear runningWorkerThread.
    /// </summary>
    private void Document_Unload(object sender, EventArgs e)
    {
      Thread worker = runningWorkerThread;
      if (worker != null)
      {
        // the worker thread is still running... => kill!!
        worker.Abort();
        for (int t = 0; t < 100; t++)
        {
          Thread.MemoryBarrier();
          // The thread counts as finished once the field no longer holds it, that is, once it has
          // been set to null in finally.
          if (worker != runningWorkerThread)
            break;
          Thread.Sleep(100);
        }
      }
    }
    #endregion
  }
}
