/*
 * View model for the map import window. It holds a source and a target connection, exposes each
 * connection's provider and short connection string as bindable text, and keeps a running log as a
 * Paragraph. A source is opened either through a login dialog plus an industry model choice, or
 * through a file dialog. Both paths first close any previous source and end in
 * SetSourceConnection, which disables the source button and enables import. RunImport and RunCheck
 * share a private RunImport that drives ImportController with a logger and a progress dialog. They
 * then append the result and a log link and show a message box. Only the import path closes the
 * source afterwards.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Navigation;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Sys;

using BELDERIX.IM.Data.Tools.Core.Database;
using BELDERIX.IM.Data.Tools.Import.Controllers;
using BELDERIX.IM.Data.Tools.Core.Logging;
using BELDERIX.IM.Data.Tools.Core.UI;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Tools.Core.Workflow;
using BELDERIX.IM.Data.Tools.Import.Data;
using BELDERIX.IM.Data.Tools.Import.Messages;
using BELDERIX.IM.Data.Tools.Import.Properties;
using System.Windows.Threading;
using Autodesk.Map.IM.Forms;
using log4net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace BELDERIX.IM.Data.Tools.Import.ViewModels
{
  public class MapImportViewModel : INotifyPropertyChanged
  {
    /// <summary>
    /// ShowInfo and ShowMethodResult change its inlines in place, which never goes through the
    /// setter, so they raise PropertyChanged for LogText themselves.
    /// </summary>
    private Paragraph logText = new Paragraph();
    /// <summary>
    /// A new controller is created by each open method and disposed in CloseSourceConnection.
    /// </summary>
    private ConnectionController sourceConnectionController;
    private string sourceConnectionProvider = string.Empty;
    private string sourceConnectionName = string.Empty;
    /// <summary>
    /// Starts true so a source can be chosen; it stays false while a source is open.
    /// </summary>
    private bool enableSourceConnectionButton = true;
    /// <summary>
    /// True only between SetSourceConnection and the next CloseSourceConnection.
    /// </summary>
    private bool readyForDataImport;
    private string targetConnectionProvider = string.Empty;
    private string targetConnectionName = string.Empty;
    private string version;

    public Paragraph LogText
    {
      get { return this.logText; }
      set
      {
        this.logText = value;
        this.OnPropertyChanged(nameof(this.LogText));
      }
    }

    public bool ReadyForDataImport
    {
      get { return this.readyForDataImport; }
      set
      {
        this.readyForDataImport = value;
        this.OnPropertyChanged(nameof(this.ReadyForDataImport));
      }
    }

    /// <summary>
    /// Changed only by SetSourceConnection and CloseSourceConnection, and neither raises
    /// PropertyChanged for it.
    /// </summary>
    public TBConnection SourceConnection { get; private set; }

    public string SourceConnectionProvider
    {
      get { return this.sourceConnectionProvider; }
      set
      {
        this.sourceConnectionProvider = value;
        this.OnPropertyChanged(nameof(this.SourceConnectionProvider));
      }
    }

    public string SourceConnectionName
    {
      get { return this.sourceConnectionName; }
      set
      {
        this.sourceConnectionName = value;
        this.OnPropertyChanged(nameof(this.SourceConnectionName));
      }
    }

    public bool EnabledSourceConnectionButton
    {
      get { return this.enableSourceConnectionButton; }
      set
      {
        this.enableSourceConnectionButton = value;
        this.OnPropertyChanged(nameof(this.EnabledSourceConnectionButton));
      }
    }

    /// <summary>
    /// Set only by SetTargetConnection; unlike the source, nothing in this class closes or disposes
    /// it.
    /// </summary>
    public TBConnection TargetConnection { get; private set; }

    public string TargetConnectionProvider
    {
      get { return this.targetConnectionProvider; }
      set
      {
        this.targetConnectionProvider = value;
        this.OnPropertyChanged(nameof(this.TargetConnectionProvider));
      }
    }

    public string TargetConnectionName
    {
      get { return this.targetConnectionName; }
      set
      {
        this.targetConnectionName = value;
        this.OnPropertyChanged(nameof(this.TargetConnectionName));
      }
    }

    public string Version
    {
      get { return this.version; }
      set
      {
        this.version = value;
        this.OnPropertyChanged(nameof(this.Version));
      }
    }

    /// <summary>
    /// A null connection is ignored and leaves the current source, button and ready state as they
    /// were.
    /// </summary>
    public void SetSourceConnection(TBConnection connection)
    {
      if (connection == null) return;

      this.SourceConnection = connection;
      this.SourceConnectionProvider = connection.Identifier.DatabaseType;
      this.SourceConnectionName = connection.Identifier.ShortConnectionString;

      this.EnabledSourceConnectionButton = false;
      this.ReadyForDataImport = true;

      this.ShowInfo(string.Format(Properties.Resources.DataImportWindowModel_OpenSuccess, this.SourceConnectionName));
    }

    /// <summary>
    /// Works when no source is open: the null-conditional calls skip Close and Dispose, and no
    /// message is logged because the name is empty. This is what lets each open method call it
    /// first without adding a log line.
    /// </summary>
    public void CloseSourceConnection()
    {
      // The name is read before the setters below empty it, because the closing message needs the
      // old value.
      string connectionName = this.SourceConnectionName;

      this.SourceConnection?.Close();
      this.SourceConnection?.Dispose();
      this.SourceConnection = null;
      this.sourceConnectionController?.Dispose();
      this.sourceConnectionController = null;
      this.SourceConnectionProvider = string.Empty;
      this.SourceConnectionName = string.Empty;

      this.EnabledSourceConnectionButton = true;
      this.ReadyForDataImport = false;

      if (!string.IsNullOrEmpty(connectionName))
      {
        this.ShowInfo(string.Format(Properties.Resources.DataImportWindowModel_Close, connectionName));
      }
    }

    /// <summary>
    /// Unlike the source setter, this neither changes the button nor ReadyForDataImport and logs
    /// nothing.
    /// </summary>
    public void SetTargetConnection(TBConnection connection)
    {
      if (connection == null) return;

      this.TargetConnection = connection;
      this.TargetConnectionProvider = connection.Identifier.DatabaseType;
      this.TargetConnectionName = connection.Identifier.ShortConnectionString;
    }

    /// <summary>
    /// Returns true only when the login dialog and the industry model choice are both confirmed and
    /// a SysConnection was created. A cancel or a null SysConnection logs a message and returns
    /// false, with the earlier source already closed.
    /// </summary>
    public bool OpenDbConnection()
    {
      this.CloseSourceConnection();
      this.sourceConnectionController = new ConnectionController();

      var dialog = new IndustryModelLoginDialog(true);

      if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        ConnectionIdentifier connectionIdentifier = dialog.ConnectionIdentifier;

        SysConnection sysConnection = this.sourceConnectionController.CreateDbSysConnection(connectionIdentifier,
          dialog.Username, dialog.Password);

        // A null SysConnection from the controller is treated as a failed login.
        if (sysConnection == null)
        {
          this.ShowInfo(Properties.Resources.DataImportWindowModel_OpenDbConnection_SysConnectionLoginError);
          return false;
        }

        // The document names fill the selection dialog, and the chosen name is used below to index
        // back into Documents.
        var industryModelList = sysConnection.Documents.Select(doc => doc.Name).ToList();
        var industryModelSelectionDialog = new SelectIndustyModel(industryModelList);

        if (industryModelSelectionDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          // The wait cursor covers fetching the chosen document's TBConnection and is reset to the
          // default right after.
          System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

          Document doc = sysConnection.Documents[industryModelSelectionDialog.SelectedIndustryModelName];

          this.SetSourceConnection(doc.TBConnection);

          System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        else
        {
          this.ShowInfo(Properties.Resources.DataImportWindowModel_OpenConnectionCancel);
          return false;
        }
      }
      else
      {
        this.ShowInfo(Properties.Resources.DataImportWindowModel_OpenConnectionCancel);
        return false;
      }

      return true;
    }

    /// <summary>
    /// A cancelled dialog returns false. An access-denied exception gets its own message, and any
    /// other exception logs a general error; both also return false.
    /// </summary>
    public bool OpenSQLiteConnection()
    {
      this.CloseSourceConnection();
      this.sourceConnectionController = new ConnectionController();

      try
      {
        System.Windows.Forms.OpenFileDialog fileDialog = OpenDwgFileDialog.GetDialog();

        if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          string path = fileDialog.FileName;

          TBConnection fileConnection = this.sourceConnectionController.CreateFileConnection(path);

          this.SetSourceConnection(fileConnection);
        }
        else
        {
          this.ShowInfo(Properties.Resources.DataImportWindowModel_OpenConnectionCancel);
          return false;
        }
      }
      catch (UnauthorizedAccessException)
      {
        this.ShowInfo(Properties.Resources.DataImportWindowModel_OpenSQLiteConnection_CannotOpen);
        return false;
      }
      catch
      {
        this.ShowInfo(Properties.Resources.DataImportWindowModel_OpenConnectionError);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Because the method is async void, the caller cannot await it. Exceptions from the import run
    /// are caught in the private RunImport. After the result is shown, the source is closed, so
    /// another run needs the source reopened.
    /// </summary>
    internal async void RunImport(Dispatcher dispatcher, bool extendedLog)
    {
      this.ShowInfoSpacerLine();
      this.ShowInfo(Properties.Resources.DataImportWindowModel_RunImport);

      var (resultStatus, loggerPath) =
        await this.RunImport(dispatcher, extendedLog, false);

      // An Abortion from a caught exception maps to the import abortion text.
      string resultText = ResultMessage.GetImportMessage(resultStatus);

      this.ShowMethodResult(resultText, loggerPath);

      this.CloseSourceConnection();

      System.Windows.Forms.MessageBox.Show(resultText, Properties.Resources.genModulName,
        System.Windows.Forms.MessageBoxButtons.OK, this.GetResultIcon(resultStatus));

      this.ShowInfoSpacerLine();
    }

    /// <summary>
    /// Same sequence as RunImport with checkOnly set. The source connection stays open, so an
    /// import can follow the check.
    /// </summary>
    internal async void RunCheck(Dispatcher dispatcher, bool extendedLog)
    {
      this.ShowInfoSpacerLine();
      this.ShowInfo(Properties.Resources.DataImportWindowModel_RunCheck);

      var (resultStatus, loggerPath) =
        await this.RunImport(dispatcher, extendedLog, true);

      string resultText = ResultMessage.GetCheckMessage(resultStatus);

      this.ShowMethodResult(resultText, loggerPath);

      System.Windows.Forms.MessageBox.Show(resultText, Properties.Resources.genModulName,
        System.Windows.Forms.MessageBoxButtons.OK, this.GetResultIcon(resultStatus));

      this.ShowInfoSpacerLine();
    }

    /// <summary>
    /// The Logger is disposed by the using block. The progress dialog gets a ProgressDataWpf bound
    /// to the UI dispatcher. Any exception from creating the logger, the dialog, the controller or
    /// the run is logged through log4net and shown in the window. It then yields Abortion together
    /// with whatever log path was recorded.
    /// </summary>
    private async Task<(ResultStatus Result, string LoggerPath)> RunImport(Dispatcher dispatcher, bool extendedLog, bool checkOnly)
    {
      string logfilePath = string.Empty;

      try
      {
        using (var logger = new Logger(WorkflowType.Export,
          Properties.Resources.genModulName, extendedLog))
        {
          // The path is recorded as soon as the logger exists, so the catch below can still return
          // it with an Abortion.
          logfilePath = logger.GetLogFilePath();

          var progressBar = new ProgressBarDialog();
          progressBar.StatusDisplay = new ProgressDataWpf(dispatcher, 2);
          progressBar.Show();
          progressBar.StatusDisplay.StartTimer();

          // checkOnly is passed through, and the controller's result is returned with the log
          // path.
          var importController = new ImportController(this.SourceConnection, this.TargetConnection, checkOnly);
          // The progress dialog is closed and its timer stopped even when the run throws.
          try
          {
            var importResult = await importController.Run(logger, progressBar.StatusDisplay);

            return (importResult, logfilePath);
          }
          finally
          {
            progressBar.StatusDisplay.StopTimer();
            progressBar.Close();
          }
        }        
      }
      catch (Exception e)
      {
        LogManager.GetLogger(this.GetType()).Error(e.ToString());

        // some unexpected error was catched during the import process
        this.ShowInfo(e.Message);
        // The path is empty if the Logger constructor threw, and ShowMethodResult then adds no
        // link.
        return (ResultStatus.Abortion, logfilePath);
      }
    }

    /// <summary>
    /// Error and Abortion get the error icon and Warning gets the exclamation icon. Success and any
    /// other value fall to the information icon.
    /// </summary>
    private MessageBoxIcon GetResultIcon(ResultStatus result)
    {
      switch (result)
      {
        case ResultStatus.Error:
        case ResultStatus.Abortion:
          return MessageBoxIcon.Error; // Hand;
        case ResultStatus.Warning:
          return MessageBoxIcon.Exclamation; // Warning;
        default:
          return MessageBoxIcon.Asterisk; // Information;
      }
    }

    protected void ShowInfoSpacerLine()
    {
      this.ShowInfo("------------------------------");
    }

    /// <summary>
    /// A newline is added only before entries that follow another. For example, an empty log gets
    /// "A", and a second call gives "A", newline, "B", so the log never starts with a blank line.
    /// </summary>
    protected void ShowInfo(string info)
    {
      if (this.LogText.Inlines.Any())
      {
        this.LogText.Inlines.Add(Environment.NewLine);
      }

      this.LogText.Inlines.Add(info);
      this.OnPropertyChanged(nameof(this.LogText));
    }

    /// <summary>
    /// The hyperlink is appended straight to LogText rather than through ShowInfo. The Run starts
    /// with a newline so the path sits on its own line under the preceding text.
    /// </summary>
    protected void ShowMethodResult(string message, string loggerPath)
    {
      this.ShowInfoSpacerLine();
      this.ShowInfo(message);
      if (string.IsNullOrEmpty(loggerPath)) return;
      this.ShowInfo(Properties.Resources.DataImportWindowModel_Log_LogfileGeneratedInPath);

      // Without a log (the logger could not be created) no link is shown; new Uri throws on an
      // empty path.
      var hyperlink = new Hyperlink
      {
        IsEnabled = true,
        NavigateUri = new Uri(loggerPath)
      };

      hyperlink.RequestNavigate += LinkOnRequestNavigate;

      var linkText = new Run { Text = Environment.NewLine + loggerPath };
      hyperlink.Inlines.Add(linkText);

      this.LogText.Inlines.Add(hyperlink);
      this.OnPropertyChanged(nameof(this.LogText));
    }

    /// <summary>
    /// Opens the log file's URI with the shell's default handler. Setting Handled stops any further
    /// navigation by the hosting element.
    /// </summary>
    private static void LinkOnRequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
      e.Handled = true;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName supplies the caller's name when none is passed, but every caller in this
    /// class passes nameof explicitly.
    /// </summary>
    protected virtual void OnPropertyChanged(
          [CallerMemberName] string propertyName = null)
    {
      this.PropertyChanged?.Invoke(
        this,
        new PropertyChangedEventArgs(propertyName));
    }
  }
}
