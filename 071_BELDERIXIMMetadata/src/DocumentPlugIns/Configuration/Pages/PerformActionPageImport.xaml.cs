/*
 * Wizard page that imports metadata settings. MetadataSettingsXmlController reads the chosen XML
 * file, and a settings row is added for each feature class name listed there, unless that feature
 * class is unknown in the connection or already has settings. Each name advances the progress
 * display by one step and gets a log entry. Exceptions are caught and logged. The page then logs
 * success, marks the data object closable without confirmation and turns Cancel into Close, unless
 * cancellation was requested.
 */
namespace BELDERIX.IM.Metadata.DocumentPlugIns.Configuration.Pages
{
    using BELDERIX.IM.Metadata.Controllers;
    using BELDERIX.IM.Metadata.DbTables;
    using BELDERIX.IM.Metadata.Properties;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.Util;
    using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Threading;

    public partial class PerformActionPageImport : AutomaticWizardPage
    {
        public PerformActionPageImport()
        {
            this.InitializeComponent();
        }

        public override void InitUI()
        {
            this.IsCancelSupported = true;
            base.InitUI();
        }

        public override TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status)
        {
            // Short pause before any work; the other action pages note the control may not be
            // fully initialised yet.
            Thread.Sleep(50);

            WizardDataObject wizardDataObject = (WizardDataObject)dataContext;
            status.Maximum = 1;
            status.Status = Properties.Resources.ImportMetadataSettingsMessage;

            try
            {
                // Existing settings are loaded once and extended with each newly added row, so a
                // name that appears twice in the file is added only the first time. Example: the
                // file lists A, B, A, where A is known without settings and B is unknown. A is
                // added, B is warned as not found, and the second A is logged as existing; Maximum
                // is 3 and three steps are taken.
                List<MdSettings> mdSettings = MdSettings.GetAll(wizardDataObject.TbConnection);
                MetadataSettingsXmlController metadataSettingsXmlController = new MetadataSettingsXmlController(wizardDataObject.TbConnection);
                metadataSettingsXmlController.ReadXml(wizardDataObject.PathImp);

                if (metadataSettingsXmlController.IsInit == true)
                {
                    int featureClassToImport = metadataSettingsXmlController.FeatureClassNamesInXml.Count;
                    // At least 1, so an empty name list still gives a valid range.
                    status.Maximum = featureClassToImport > 0 ? featureClassToImport : 1;

                    foreach (string featureClassName in metadataSettingsXmlController.FeatureClassNamesInXml)
                    {
                        FeatureClass featureClass = wizardDataObject.TbConnection.FeatureClasses[featureClassName];
                        // A null result means the name has no feature class in this connection, so
                        // it is warned about and skipped.
                        if (featureClass == null)
                        {
                            this.AddLogMessage(string.Format(Properties.Resources.MdSettingImportedFeatureClassNameNotFoundInIM, featureClassName), LogMessageType.Warning);
                            status.PerformStep();
                            continue;
                        }

                        // Existing settings are matched by feature class ID, not by name.
                        if (mdSettings.Any(elem => elem.FeatureClassId == featureClass.ID))
                        {
                            this.AddLogMessage(string.Format(Properties.Resources.MdSettingImportedFeatureClassNameExists, featureClassName), LogMessageType.Information);
                            status.PerformStep();
                            continue;
                        }

                        MdSettings mdSettingsNew = MdSettings.Add(featureClass.ID, wizardDataObject.TbConnection);
                        // When Add returns null, an error is logged and nothing is added to the
                        // list, so a later repeat of the same name tries again.
                        if (mdSettingsNew == null)
                        {
                            this.AddLogMessage(string.Format(Properties.Resources.MdSettingsFeatureClassNameSettingNotImported, featureClassName), LogMessageType.Error);
                        }
                        else
                        {
                            mdSettings.Add(mdSettingsNew);
                            this.AddLogMessage(string.Format(Properties.Resources.MdSettingsFeatureClassNameSettingImported, featureClassName), LogMessageType.Information);
                        }

                        status.PerformStep();
                    }
                }
                else
                {
                    // A file the controller refuses (missing, unreadable, of another version or
                    // with no settings) is reported as a file that fails to load.
                    this.AddLogMessage(Properties.Resources.ErrorImportMessage, LogMessageType.Error);
                }

                // Fills the bar however many names were skipped; it is not reached when an
                // exception is thrown.
                status.Value = status.Maximum;
            }
            catch (System.IO.FileNotFoundException)
            {
                // A missing file is only a warning; any other exception becomes the generic import
                // error below.
                this.AddLogMessage(Properties.Resources.DoNotCanOpenConfigFileMessage, LogMessageType.Warning);
            }
            catch
            {
                this.AddLogMessage(Properties.Resources.ErrorImportMessage, LogMessageType.Error);
            }

            // Also reached after a caught exception, because both catch blocks only log.
            // Cancellation is checked only once the loop is over.
            if (status.IsCancelRequested())
            {
                this.AddLogMessage(Properties.Resources.CancelledLogMessage, LogMessageType.Default);
                return TaskResult.Cancel;
            }

            this.AddLogMessage(Properties.Resources.SuccessfulLogMessageImport, LogMessageType.Default);
            this.AddLogMessage(Properties.Resources.ReopenModuleInformationMessage, LogMessageType.Information);

            // The wizard closes silently when all tasks were successful.
            wizardDataObject.CanCloseSilently = true;
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new GenericDelegate(this.ConfigureButtons));

            return TaskResult.Ok;
        }

        private void ConfigureButtons()
        {
            this.Controller.RenameButton("CancelButton", Properties.Resources.ButtonClose);
            this.Controller.DisablePreviousNavigationLinks();
        }
    }
}
