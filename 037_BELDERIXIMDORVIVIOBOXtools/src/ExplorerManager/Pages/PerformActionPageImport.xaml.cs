/*
 * Imports an .emc file chosen at PathImp into the document's connection. The file is read with
 * EmcController and then imported with the MANDT import type. Progress has two steps, one before
 * and one after the import. Only an unexpected exception makes the task fail. A file that cannot
 * be initialised, a false import result or a missing file is logged, and the page then continues
 * to the success path.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.DORVIVIO.BOXtools.ExplorerManager;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using BELDERIX.IM.API.ExplorerManager;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ExplorerManager.Pages
{
    /// <summary>PerformActionPage for Explorer-Manager profile transfer.</summary>
    /// <remarks>
    /// This wizard page controls the import of Excplorer-Manager profiles .</remarks>
    public partial class PerformActionPageImport : AutomaticWizardPage
    {
        /// <summary>Creates an instance of the PerformActionPageImport class.</summary>
        public PerformActionPageImport()
        {
            this.InitializeComponent();
        }

        /// <summary>Initializes the UI according to the users selections. Overrides the WizardPage InitUI method.</summary>
        public override void InitUI()
        {
            base.IsCancelSupported = true;
            base.InitUI();
        }

        /// <summary>Performs the import of Explorer-Manager profiles.
        /// </summary>
        /// <param name="dataContext">The DataContext object, containing all users selections made in previous wizard steps.</param>
        /// <param name="status">An instance of IStatusDisplay, this can be used to report the progress.</param>
        public override TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status)
        {
            Thread.Sleep(50);
            WizardDataObject dataObject = (WizardDataObject)dataContext;

            // Maximum is 2: one step is counted before the import starts and the other after it
            // returns.
            status.Maximum = 2;
            status.Status = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ImportExplorerProfileMessage;
            status.Value++;
            try
            {
                EmcController emcController = new EmcController(dataObject.Document.Connection);
                emcController.ReadEmc(dataObject.PathImp);
                // An uninitialised controller is only logged as an error. ImportEmc is still
                // called on the next line.
                if (!emcController.IsInit)
                {
                    this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.DoNotCanInitializeFileMessage, LogMessageType.Error);
                }
                // A false result is logged as an error, but it does not change the task result
                // that is returned.
                if (emcController.ImportEmc(EmcEnum.ImportType.MANDT))
                {
                    this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ImportExplorerManagerSuccessMessage, LogMessageType.Success);
                }
                else
                {
                    this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ErrorImportExplorerManagerMessage, LogMessageType.Error);
                }
            }
            catch (FileNotFoundException)
            {
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.DoNotCanOpenConfigFileMessage, LogMessageType.Warning);
            }
            catch
            {
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ErrorImportMessage, LogMessageType.Error);
                return TaskResult.FailureAllowRetry;
            }
            status.Value++;
            // Cancellation is checked only after the import has already run.
            if (status.IsCancelRequested())
            {
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.CancelledLogMessage, LogMessageType.Info);
                return TaskResult.FailureAllowRetry;
            }
            this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.SuccessfulLogMessageImport, LogMessageType.Info);

            this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ReopenModuleInformationMessage, LogMessageType.Success);
            dataObject.CanCloseSilently = true;
            // BeginInvoke queues the button changes onto the page's dispatcher, so they run on the
            // page's thread.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new GenericDelegate(this.ConfigureButtons));
            return TaskResult.SuccessAllowNext;
        }

        /// <summary>
        /// This renames the cancel button to the close caption and disables the links back to
        /// earlier pages, in the same way as the export page.
        /// </summary>
        private void ConfigureButtons()
        {
            base.Controller.RenameButton("CancelButton", BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ButtonClose);
            base.Controller.DisablePreviousNavigationLinks();
        }
    }
}
