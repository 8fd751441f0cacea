/*
 * Alternate import action page. It loads the whole XML file into an XmlDocument and passes it,
 * together with the MdSettings feature table, to MetadataSettingsXmlController.SetSettings, which
 * reports through a logging callback. Afterwards it logs the outcome and marks the data object
 * closable without confirmation, then turns Cancel into Close unless cancellation was requested.
 */
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Xml;

using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;

using BELDERIX.IM.Metadata.Controllers;
using BELDERIX.IM.Metadata.Properties;

namespace BELDERIX.IM.Metadata.DocumentPlugIns.Configuration.Pages
{
    public partial class PerformActionPageImport : AutomaticWizardPage
    {
        public PerformActionPageImport()
        {
            InitializeComponent();
        }

        public override void InitUI()
        {
            IsCancelSupported = true;
            base.InitUI();
        }

        public override TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status)
        {
            // Control may be not fully initialized.
            Thread.Sleep(50);

            var dataObject = (WizardDataObject)dataContext;

            PerformSingleSettings(dataObject, status);

            if (status.IsCancelRequested())
            {
                AddLogMessage(Resources.CancelledLogMessage, LogMessageType.Information);
                return TaskResult.Cancel;
            }
            else
            {
                AddLogMessage(Resources.SuccessfulLogMessage, LogMessageType.Information);
            }

            dataObject.CanCloseSilently = true;
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new GenericDelegate(ConfigureButtons));

            return TaskResult.Ok;
        }

        private void PerformSingleSettings(WizardDataObject dataObject, IStatusDisplay status)
        {
            // A single progress step, because the work happens in one SetSettings call.
            status.Maximum = 1;
            status.Status = Resources.ImportMetadataSettingMessage;

            AddLogMessage(string.Format(Resources.CreateXmlFileMessage, dataObject.PathImp), LogMessageType.Information);

            // A missing file is only logged; execution still continues to Load below.
            if (!File.Exists(dataObject.PathImp))
            {
                AddLogMessage(Resources.FileNotExisting, LogMessageType.Information);
            }

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            xmlDoc.XmlResolver = null;

            xmlDoc.Load(dataObject.PathImp);
            // The callback formats each message with its arguments and writes it to the page log
            // as information.
            MetadataSettingsXmlController.SetSettings(dataObject.TbConnection, xmlDoc, dataObject.TbConnection.GetFeaturesNoGeometry(
            BELDERIX.IM.Metadata.DbTables.MdSettings.TABLENAME), (type, params_) => { AddLogMessage(string.Format(type, params_), LogMessageType.Information); });
        }

        private void ConfigureButtons()
        {
            Controller.RenameButton("CancelButton", Resources.ButtonClose);
            Controller.DisablePreviousNavigationLinks();
        }
    }
}
