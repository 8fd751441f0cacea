/*
 * Runs the export step of the reference rows wizard: it reads the connection and target path from
 * the wizard data, calls ReferenceRowsController.Export and writes the outcome to the page log.
 * Controller messages reach the same log through a WizardLogConverter whose delegate points at
 * AddLogMessage. Progress has two steps, one before and one after the export. Unless cancelled,
 * the page then lets the wizard close silently and relabels Cancel to Close.
 */
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.Controller;
using System.Security;
using System.Threading;
using System.Windows.Threading;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.UI.Pages
{
  /// <summary>
  /// </summary>
  public partial class PerformActionPageExport : AutomaticWizardPage
  {
    /// <summary>
    /// </summary>
    public PerformActionPageExport()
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
      status.Status = Properties.Resources.ReferenceRowsWizardMessageExporting;
      // Value is raised once before the export and once after it, matching the Maximum of two.
      status.Value++;

      var wizLogConverter = new WizardLogConverter();
      wizLogConverter.AddLogMessage = new WizardLogConverter.AddLogMge(AddLogMessage);

      try
      {
        var referenceRowsController = new ReferenceRowsController(wizardData.TbConnection, wizLogConverter);
        // A failed export is only logged; the method still goes on to return Success unless
        // cancellation was requested.
        if (referenceRowsController.Export(wizardData.Path))
        {
          AddLogMessage(Properties.Resources.ReferenceRowsWizardMessageExportSuccess, LogMessageType.Success);
        }
        else
        {
          AddLogMessage(Properties.Resources.ReferenceRowsWizardMessageExportFail, LogMessageType.Error);
        }
      }
      catch (SecurityException)
      {
        // A SecurityException is logged as a warning to check file permissions; any other
        // exception counts as a failed export.
        AddLogMessage(Properties.Resources.ReferenceRowsWizardMessageCheckFilePermission, LogMessageType.Warning);
      }
      catch
      {
        AddLogMessage(Properties.Resources.ReferenceRowsWizardMessageExportFail, LogMessageType.Error);
      }

      status.Value++;

      // cancel?
      if (status.IsCancelRequested())
      {
        // Cancellation is checked only after the export has finished, so it cannot stop an export
        // already under way.
        AddLogMessage(Properties.Resources.CancelledLogMessage, LogMessageType.Message);
        return TaskResult.Cancelled;
      }

      AddLogMessage(Properties.Resources.SuccessfulLogMessage, LogMessageType.Message);
      wizardData.CanCloseSilently = true;
      // BeginInvoke queues ConfigureButtons on the page's dispatcher thread, the thread that owns
      // the buttons.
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
