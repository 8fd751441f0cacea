/*
 * Runs the automatic step of an import wizard, which reads an export configuration file and writes
 * its model into the database. It also collects log messages for the wizard view and for a log
 * file. PerformAutomaticTask takes the page's ConfigImportDataObject and uses runningWorkerThread
 * to block a second run while one is in progress. CreateIEConfig then deserializes the file, and
 * CreateIEConfigInDB deletes any matching model and inserts the new one. Messages pass through the
 * AddLogMessage overloads into log4net, the base wizard log and three lists, which
 * SetLogFilePlaceholders joins into the log file template. The finally block clears
 * runningWorkerThread and marks the task finished on the UI dispatcher; Document_Unload polls for
 * that reset after aborting a run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Tools;
using Autodesk.Map.IM.Tools.Localization;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.ExceptionDialog;
using log4net;
using BELDERIX.IM.CH.InterlisExport.API;
using BELDERIX.IM.CH.InterlisExport.Properties;

namespace BELDERIX.IM.CH.InterlisExport.Configuration.Import
{
  /// <summary>
  /// Interaction logic for ConfigImportAutoPage.xaml
  /// </summary>
  public partial class ConfigImportAutoPage : AutomaticWizardPage
  {
    #region Fields

    /// <summary>
    /// Details, errors and warnings gathered during one run. ClearLogMessages empties them at the
    /// start of each run, and each list becomes one log-file placeholder.
    /// </summary>
    private readonly ICollection<string> m_LogDetails = new List<string>();
    private readonly ICollection<string> m_LogErrors = new List<string>();
    private readonly ICollection<string> m_LogWarnings = new List<string>();

    /// <summary>
    /// Localized texts copied from resources in the constructor and used as log lines and status
    /// text.
    /// </summary>
    private string m_ErrorIEConfigurationCreationFailed = "";
    private string m_Interlis_Export_Configuration_Successfully = "";
    private string m_creating_IEConfiguration = "";
    private string m_NavigationPanel_InterlisExportConfiguration = "";
    private string m_NavigationPanel_Action = "";
    private string m_NavigationPanel_Action_Import = "";
    private string m_DataPage_IEConfigFiles_FileBrowsePrompt = "";
    private string m_NavigationPanel_IliModel = "";
    private string m_DataPageIliModelCaption = "";
    private string m_DataPageIliModelIecFile = "";

    /// <summary>
    /// Thread currently inside PerformAutomaticTask, or null when no run is active. It is claimed
    /// atomically with Interlocked.CompareExchange and reset in the finally block.
    /// </summary>
    private Thread runningWorkerThread;

    #endregion Fields

    #region Constructors

    /// <summary>
    ///	 Initializes a new instance of the ConfigImportAutoPage class.
    /// </summary>
    public ConfigImportAutoPage()
    {
      m_ErrorIEConfigurationCreationFailed = Properties.Resources.ErrorIEConfigurationCreationFailed;
      m_Interlis_Export_Configuration_Successfully = Properties.Resources.Interlis_Export_Configuration_Successfully;
      m_creating_IEConfiguration = Properties.Resources.creating_IEConfiguration;
      m_NavigationPanel_InterlisExportConfiguration = Properties.Resources.NavigationPanel_InterlisExportConfiguration;
      m_NavigationPanel_Action = Properties.Resources.NavigationPanel_Action;
      m_NavigationPanel_Action_Import = Properties.Resources.NavigationPanel_Action_Import;
      m_DataPage_IEConfigFiles_FileBrowsePrompt = Properties.Resources.DataPage_IEConfigFiles_FileBrowsePrompt;
      m_NavigationPanel_IliModel = Properties.Resources.NavigationPanel_IliModel;
      m_DataPageIliModelCaption = Properties.Resources.DataPageIliModelCaption;
      m_DataPageIliModelIecFile = Properties.Resources.DataPageIliModelIecFile;
    }

    #endregion Constructors

    /// <summary>
    /// Maps an update message type to a wizard log type: Error stays Error, and every other type is
    /// logged as Detail.
    /// </summary>
    private void AddLogMessage(string text, UpdateMessageType type)
    {
      if (type == UpdateMessageType.Error)
      {
        this.AddLogMessage(text, LogMessageType.Error);
        return;
      }
      this.AddLogMessage(text, LogMessageType.Detail);
    }

    #region Logging to Wizard

    /// <summary>
    /// Adds a message to the log and to Log4Net
    /// </summary>
    protected void AddLogMessage(string text, LogMessageType type)
    {
      ILog log = LogManager.GetLogger(this.GetType());

      // Only errors and information go to log4net, and details and warnings are kept only in the
      // lists. Information is kept in no list, so it never appears in the DETAILS, WARNINGS or
      // ERRORS placeholders. Every type is still passed on to the base wizard log.
      switch (type)
      {
        case LogMessageType.Error:
          log.Error(text);
          this.m_LogErrors.Add(text);
          break;
        case LogMessageType.Information:
          log.Info(text);
          break;
        case LogMessageType.Detail:
          this.m_LogDetails.Add(text);
          break;
        case LogMessageType.Warning:
          this.m_LogWarnings.Add(text);
          break;
      }

      base.AddLogMessage(text, type);
    }

    /// <summary>
    /// Adds a message to the log and to Log4Net
    /// </summary>
    protected void AddLogMessage(string text)
    {
      // Like the Information case above, the text reaches log4net and the wizard view but none of
      // the log-file lists.
      LogManager.GetLogger(this.GetType()).Info(text);
      base.AddLogMessage(text, LogMessageType.Information);
    }

    /// <summary>
    /// Adds a <see cref="System.Exception"/> to the log
    /// </summary>
    protected void AddLogMessage(Exception ex)
    {
      // The full exception with its stack goes to log4net before any unwrapping.
      LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
      Exception exception = ex;
      // Walks down nested BackgroundThreadException wrappers until it reaches a different
      // exception type or a wrapper with no inner exception. The wizard view and the ERRORS list
      // therefore show the underlying message rather than the wrapper's.
      for(; exception is BackgroundThreadException && exception.InnerException != null; exception = exception.InnerException)
      {
      }
      this.AddLogMessage(exception.Message, LogMessageType.Error);
    }

    /// <summary>
    /// Removes all messages from the view. Errors, Warnings and Information will remain logged in the diagnosis file.
    /// </summary>
    protected void ClearLogMessages()
    {
      // The detail, error and warning lists are all cleared.
      this.m_LogDetails.Clear();
      this.m_LogErrors.Clear();
      this.m_LogWarnings.Clear();
      base.ClearLogMessages();
    }

    #endregion Logging to Wizard

    #region LogFile

    /// <summary>
    /// Gets the name of the file that stores all messages
    /// </summary>
    public override string LogFileName
    {
      get
      {
        return Properties.Resources.IEConfigLogFileName;
      }
    }

    /// <summary>
    /// Gets the path and file name of the template containing placeholders
    /// </summary>
    public override string LogFileTemplate
    {
      get
      {
        return Properties.Resources.IEConfigLogTemplate;
      }
    }

    /// <summary>
    /// Fills the log template's placeholders. It is called once on each exit path of
    /// PerformAutomaticTask, after the log lists are complete.
    /// </summary>
    private void SetLogFilePlaceholders(ConfigImportDataObject dataObject, TaskResult taskResult)
    {
      DateTime dt = DateTime.Now;

      base.SetLogFilePlaceholderValue("ACTION", Properties.Resources.NavigationPanel_Action_Import);
      base.SetLogFilePlaceholderValue("DOCUMENT", dataObject.Document.Name);
      // A missing model, or one with an empty name, gives "-".
      base.SetLogFilePlaceholderValue("ILIMODEL", CheckForNullOrEmpty(dataObject.IliModel == null ? null : dataObject.IliModel.ModelName));
      base.SetLogFilePlaceholderValue("MODELCAPTION", dataObject.IliModelCaption);
      base.SetLogFilePlaceholderValue("IECONFIGFILE", dataObject.IEConfigFilePath);
      base.SetLogFilePlaceholderValue("ILIMODEL_IECONFIGFILE", dataObject.IliModelNameIecFile);
      base.SetLogFilePlaceholderValue("RESULT", EnumLocalize.GetEnumDescription(taskResult));
      // The date is taken when the placeholders are set, that is at the end of the run, in the
      // current culture's long date format.
      base.SetLogFilePlaceholderValue("START_DATE", dt.ToLongDateString());
      this.SetLogFilePlaceholderValue("DETAILS", this.m_LogDetails);
      this.SetLogFilePlaceholderValue("WARNINGS", this.m_LogWarnings);
      this.SetLogFilePlaceholderValue("ERRORS", this.m_LogErrors);
    }

    /// <summary>
    /// Joins the lines with a newline between them and none at the end, so {"a","b"} becomes "a",
    /// newline, "b". An empty collection gives "", which CheckForNullOrEmpty turns into "-".
    /// </summary>
    private void SetLogFilePlaceholderValue(string placeholderName, ICollection<string> colString)
    {
      string sAllLines = string.Empty;

      bool firstLineAdded = true;
      foreach (string sLine in colString)
      {
        if (firstLineAdded)
        {
          firstLineAdded = false;
        }
        else
        {
          sAllLines += Environment.NewLine;
        }

        sAllLines += sLine;
      }

      base.SetLogFilePlaceholderValue(placeholderName, CheckForNullOrEmpty(sAllLines));
    }

    /// <summary>
    /// Substitutes "-" for null or empty text so that no placeholder is left blank.
    /// </summary>
    private static string CheckForNullOrEmpty(string value)
    {
      if (!String.IsNullOrEmpty(value))
      {
        return value;
      }
      return "-";
    }

    #endregion LogFile

    #region Worker thread

    /// <summary>
    /// Aborts the thread running PerformAutomaticTask. It then polls up to 100 times at 100 ms
    /// intervals, roughly 10 seconds, until that run's finally block resets runningWorkerThread.
    /// The local copy gives the loop a fixed value to compare against.
    /// </summary>
    private void Document_Unload(object sender, EventArgs e)
    {
      Thread wt = this.runningWorkerThread;
      if (wt != null)
      {
        wt.Abort();

        for (int i = 0; i < 100; i++)
        {
          // The barrier forces a fresh read of the field, which the worker thread resets.
          Thread.MemoryBarrier();
          if (wt != this.runningWorkerThread)
          {
            break;
          }
          Thread.Sleep(100);
        }
      }
    }

    #endregion Worker thread

    #region Properties

    /// <summary>
    /// Gets the current data object.
    /// </summary>
    public ConfigImportDataObject DataObject
    {
      get
      {
        // The page's DataContext must be a ConfigImportDataObject, otherwise the cast throws.
        return (ConfigImportDataObject)this.DataContext;
      }
    }

    #endregion Properties

    #region Initialisation

    /// <summary>
    /// Initializes the UI data and layout.
    /// </summary>
    public override void InitUI()
    {
      // Disables cancelling and resets TaskFinished from its constructor value null to false. Help
      // and Next are hidden and Cancel becomes a close button, so closing is the only way out
      // afterwards.
      this.IsCancelSupported = false;
      this.DataObject.TaskFinished = false;
      this.Controller.HideButton("HelpButton");
      this.Controller.HideButton("NextButton");
      this.Controller.RenameButton("CancelButton", Properties.Resources.ButtonClose);
      base.InitUI();
    }

    #endregion Initialisation

    #region Perform automatic task

    /// <summary>
    /// <para>This function performes a task that is executed automatically without any user interaction.</para>
    /// <para>It is called from within a <b>BackgroundWorker</b> if the page is a <see cref="AutomaticWizardPage"/>.
    /// Otherwise, it is executed in the UI thread, if the value of the <see cref="AutomaticWizardPage.IsManualTaskAsyncRunAllowed"/>
    /// property of the current <see cref="AutomaticWizardPage"/> is set to <b>false</b>.</para>
    /// </summary>
    /// <param name="dataContext">The data source.</param>
    /// <param name="status">The status bar of the wizard.</param>
    /// <returns>A value that represents the <b>Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages.TaskResult</b> enumeration. The default is <see cref="TaskResult.Next">Next</see>. </returns>
    public override TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status)
    {
      // Claims the page for the current thread. A concurrent second call finds a non-null value
      // and throws before the try block, so it leaves the first run's claim in place.
      if (Interlocked.CompareExchange(ref this.runningWorkerThread, Thread.CurrentThread, null) != null)
      {
        throw new InvalidOperationException();
      }

      ConfigImportDataObject dataObject = (ConfigImportDataObject)dataContext;

      try
      {
        // Empties the lists so the log file covers only this run.
        this.ClearLogMessages();
        status.Minimum = 0;
        status.Maximum = 1;
        status.Value = 0;
        new StatusDisplaySequence(status);

        bool success = this.CreateIEConfig(status, dataObject);
        // Goes straight to the base log, so the separator shows in the wizard view but is not
        // added to the details list.
        base.AddLogMessage("...", LogMessageType.Detail);

        if (!success)
        {
          // Logged as Information, so it does not land in the ERRORS placeholder; the specific
          // cause was already logged as an error by CreateIEConfig or CreateIEConfigInDB.
          this.AddLogMessage(this.m_ErrorIEConfigurationCreationFailed, LogMessageType.Information);

          SetLogFilePlaceholders(dataObject, TaskResult.Back);

          // A requested cancel ends with Cancel; otherwise Back returns the wizard to the data
          // page.
          if (status.CancelRequested)
          {
            return TaskResult.Cancel;
          }
          return TaskResult.Back;
        }

        // After a successful import the wizard may close without asking for confirmation.
        dataObject.CanCloseSilently = true;
        dataObject.ConfirmClose = false;

        status.Status = this.m_Interlis_Export_Configuration_Successfully;
        base.AddLogMessage(this.m_Interlis_Export_Configuration_Successfully, LogMessageType.Information);

        SetLogFilePlaceholders(dataObject, TaskResult.Next);
      }
      catch (Exception ex)
      {
        string sError = String.Empty;
        // Concatenates the message of the exception and of every inner exception, each followed by
        // a newline. An outer "A" with inner "B" gives "A", newline, "B", newline.
        for (; ex != null; ex = ex.InnerException)
        {
          sError += ex.Message + Environment.NewLine;
        }
        this.AddLogMessage(sError, LogMessageType.Error);

        SetLogFilePlaceholders(dataObject, TaskResult.Back);

        if (status.CancelRequested)
        {
          return TaskResult.Cancel;
        }
        return TaskResult.Back;
      }
      finally
      {
        // Cleared before TaskFinished is posted. The barrier publishes the null to the polling
        // loop in Document_Unload.
        this.runningWorkerThread = null;
        Thread.MemoryBarrier();

        // TaskFinished is set on the UI thread because this method may run on a background worker.
        // The set is queued asynchronously, so it can happen after the method has returned.
        this.Dispatcher.BeginInvoke(DispatcherPriority.Render,
                                    (GenericDelegate)delegate { this.DataObject.TaskFinished = true; });
      }

      // Reached only when creation succeeded and no exception was thrown.
      return TaskResult.Next;
    }

    /// <summary>
    /// Writes the run's header as Information lines: action, file path, model name, caption and the
    /// model name read from the file. Each path through CreateIEConfig and CreateIEConfigInDB
    /// writes it once, before any error text.
    /// </summary>
    private void AddLogTitle(ConfigImportDataObject dataObject)
    {
      this.AddLogMessage(this.m_NavigationPanel_InterlisExportConfiguration);
      this.AddLogMessage(this.m_NavigationPanel_Action);
      this.AddLogMessage(this.m_NavigationPanel_Action_Import);

      this.AddLogMessage(this.m_DataPage_IEConfigFiles_FileBrowsePrompt);
      this.AddLogMessage(dataObject.IEConfigFilePath);

      this.AddLogMessage(this.m_NavigationPanel_IliModel);
      this.AddLogMessage(dataObject.IliModelName);
      this.AddLogMessage(this.m_DataPageIliModelCaption);
      this.AddLogMessage(dataObject.IliModelCaption);
      this.AddLogMessage(this.m_DataPageIliModelIecFile);
      this.AddLogMessage(dataObject.IliModelNameIecFile);
    }

    #endregion Perform automatic task

    #region CreateIEConfig

    /// <summary>
    /// Sets the status text, then deserializes the chosen file. If that yields null, the header and
    /// the messages gathered during deserialization are logged as one error and false is returned.
    /// </summary>
    private bool CreateIEConfig(IStatusDisplay status, ConfigImportDataObject dataObject)
    {
      status.Minimum = 0;
      status.Value = 0;
      status.Status = Properties.Resources.creating_IEConfiguration;

      string iecMessages = string.Empty;
      // Relies on IEConfigFile being set, which the data page ensures before this page runs.
      var exportConfig = ExportConfig.Deserialize(dataObject.Document, dataObject.IEConfigFile.FullName, ref iecMessages);
      if (exportConfig == null)
      {
        this.AddLogTitle(dataObject);
        this.AddLogMessage(iecMessages, LogMessageType.Error);
        return false;
      }

      return this.CreateIEConfigInDB(ref exportConfig, dataObject, status);
    }

    /// <summary>
    /// If a model with the same caption exists, it is deleted first, and any delete failure or
    /// non-empty message stops the run before the insert. The insert uses the caption entered by
    /// the user. Its messages are logged as errors even when it succeeds, and success moves the
    /// progress bar to its maximum of 100.
    /// </summary>
    private bool CreateIEConfigInDB(ref ExportConfig ieConfig, ConfigImportDataObject dataObject, IStatusDisplay status)
    {
      status.Minimum = 0;
      status.Maximum = 100;
      status.Value = 0;

      TableFactory factory = TableFactory.GetFactory(dataObject.Document.Connection);

      string message = string.Empty;

      bool hasMessage = false;
      if (dataObject.ModelExists)
      {
        // A non-empty message counts as a failure even when the delete returned true.
        if (!ieConfig.DeleteModelInDatabase(ref message, status) || !String.IsNullOrEmpty(message))
        {
          hasMessage = true;
          this.AddLogTitle(dataObject);
          this.AddLogMessage(message, LogMessageType.Error);
          return false;
        }
      }

      message = string.Empty;
      bool success = ieConfig.InsertModelIntoDatabase(dataObject.IliModelCaption, ref message, status);

      // Writes the header ahead of the insert messages; the delete-failure path has already
      // written it and returned.
      if (!hasMessage)
      {
        this.AddLogTitle(dataObject);
      }

      if (!String.IsNullOrEmpty(message))
      {
        this.AddLogMessage(message, LogMessageType.Error);
      }

      if (!success)
      {
        return false;
      }

      status.Value = status.Maximum;
      return true;
    }

    #endregion CreateIEConfig
  }
}
