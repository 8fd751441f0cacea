/*
 * Runs the import step of the reference rows wizard: it passes the connection, file path and the
 * NewOnly and DeleteExisting choices from the wizard data to ReferenceRowsController.Import and
 * writes the outcome to the page log. A WizardLogConverter forwards controller messages to the
 * same AddLogMessage. Progress advances in two steps around the import. Unless cancelled, the page
 * then marks the wizard as closable without prompting and turns Cancel into Close on the
 * dispatcher thread.
 */
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.Controller;
using System.IO;
using System.Threading;
using System.Windows.Threading;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.UI.Pages
{
  /// <summary>
  /// </summary>
  public partial class PerformActionPageImport : AutomaticWizardPage
  {
    /// <summary>
    /// </summary>
    public PerformActionPageImport()
    {
      InitializeComponent();
    }

    /// <summary>
    /// See <see cref="BasePage.InitUI"/>
    /// </summary>
    public override void InitUI()
    {
      IsCancelSupported = true;
      base.InitUI();
    }

    /// <summary>
    /// See <see cref="AutomaticWizardPage.PerformAutomaticTask"/>
    /// </summary>
    /// <param name="dataContext">
    /// </param>
    /// <param name="status">
    /// </param>
    /// <returns></returns>
    public override TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status)
    {
      Thread.Sleep(50);
      var wizardData = (WizardDataObject)dataContext;
      const int totalProgress = 2;

      status.Maximum = totalProgress;
      status.Status = Properties.Resources.ReferenceRowsWizardMessageImporting;
      // Value is raised once before the import and once after it, matching the Maximum of two.
      status.Value++;

      var wizLogConverter = new WizardLogConverter();
      wizLogConverter.AddLogMessage = new WizardLogConverter.AddLogMge(AddLogMessage);

      try
      {
        var referenceRowsController = new ReferenceRowsController(wizardData.TbConnection, wizLogConverter);
        // The second argument is the inverse of NewOnly: with NewOnly set, false is passed;
        // DeleteExisting is passed unchanged.
        if (referenceRowsController.Import(wizardData.Path, !wizardData.NewOnly, wizardData.DeleteExisting))
        {
          AddLogMessage(Properties.Resources.ReferenceRowsWizardMessageImportSuccess, LogMessageType.Success);
        }
        else
        {
          AddLogMessage(Properties.Resources.ReferenceRowsWizardMessageImportFail, LogMessageType.Error);
        }
      }
      catch (FileNotFoundException)
      {
        // A FileNotFoundException is logged as a warning that the file could not be read; any
        // other exception counts as a failed import.
        AddLogMessage(Properties.Resources.ReferenceRowsWizardMessageUnableToReadFile, LogMessageType.Warning);
      }
      catch
      {
        AddLogMessage(Properties.Resources.ReferenceRowsWizardMessageImportFail, LogMessageType.Error);
      }

      status.Value++;

      // cancel?
      if (status.IsCancelRequested())
      {
        // Cancellation is checked only after the import has finished, so rows already written stay
        // in the database.
        AddLogMessage(Properties.Resources.CancelledLogMessage, LogMessageType.Message);
        return TaskResult.Cancelled;
      }

      // A failed import is reported only in the log above; reaching this point still yields
      // Success.
      AddLogMessage(Properties.Resources.SuccessfulLogMessageImport, LogMessageType.Message);
      wizardData.CanCloseSilently = true;
      Dispatcher.BeginInvoke(DispatcherPriority.Normal, new GenericDelegate(ConfigureButtons));
      return TaskResult.Success;
    }

    private void ConfigureButtons()
    {
      Controller.RenameButton("CancelButton", Properties.Resources.ButtonClose);
      Controller.DisablePreviousNavigationLinks();
    }
  }
}
