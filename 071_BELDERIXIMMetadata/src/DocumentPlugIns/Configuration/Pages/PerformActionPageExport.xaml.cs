/*
 * Wizard page that runs the export automatically. It writes every MdSettings row of the document's
 * connection to the chosen XML file while driving the progress display and the log. When the run
 * is not cancelled, it marks the data object as closable without confirmation and turns Cancel
 * into Close. PerformAutomaticTask checks for cancellation only after PerformSingleSettings
 * returns, so a cancelled run has still written the whole file.
 */
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Xml;

using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;

using BELDERIX.IM.Metadata.Controllers;
using BELDERIX.IM.Metadata.DbTables;
using BELDERIX.IM.Metadata.Properties;

namespace BELDERIX.IM.Metadata.DocumentPlugIns.Configuration.Pages
{
    public partial class PerformActionPageExport : AutomaticWizardPage
    {
        public PerformActionPageExport()
        {
            InitializeComponent();
        }

        public override void InitUI()
        {
            // Lets the wizard offer Cancel while the automatic task runs.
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
                AddLogMessage(Properties.Resources.CancelledLogMessage, LogMessageType.Information);
                return TaskResult.Cancel;
            }

            AddLogMessage(Properties.Resources.SuccessfulLogMessage, LogMessageType.Information);

            // Reached only when PerformSingleSettings returned normally. An exception while
            // writing leaves this method before the flag is set, so closing still asks for
            // confirmation.
            dataObject.CanCloseSilently = true;
            // Queued through the page's dispatcher, so the button changes run on the dispatcher's
            // thread rather than inside this call.
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new GenericDelegate(ConfigureButtons));

            return TaskResult.Ok;
        }

        private void PerformSingleSettings(WizardDataObject dataObject, IStatusDisplay status)
        {
            var count = (int)MdSettings.GetCount(dataObject.TbConnection);
            // Maximum is kept at least 1, so with no settings (GetCount gives 0) the bar still has
            // a valid range. With 3 settings it is 3, and each written setting advances it by one
            // step.
            status.Maximum = count > 0 ? count : 1;
            status.Status = Properties.Resources.ExportMetadataSettingMessage;

            AddLogMessage(string.Format(Properties.Resources.CreateXmlFileMessage, dataObject.Path), LogMessageType.Information);

            // An existing file only produces a warning; the writer below then replaces its
            // content.
            if (File.Exists(dataObject.Path))
            {
                AddLogMessage(
                    Properties.Resources.OverrideXmlFileMessage, LogMessageType.Warning);
            }

            XmlTextWriter xmlWriter = null;
            try
            {
                // Output shape: a MetadataSettingsFile root with a Version attribute from
                // MetadataSettingsXmlController, then an MdSettings element, then one MdSetting
                // per row holding only its FeatureClassName.
                xmlWriter = new XmlTextWriter(dataObject.Path, Encoding.UTF8) { Formatting = Formatting.Indented };
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("MetadataSettingsFile");
                xmlWriter.WriteAttributeString("Version", MetadataSettingsXmlController.MetadataConfigFileVersion);
                xmlWriter.WriteStartElement("MdSettings");

                foreach (var setting in MdSettings.GetAll(dataObject.TbConnection))
                {
                    AddLogMessage(Properties.Resources.ExportSingleSettingMessage + setting.FeatureClassName, LogMessageType.Debug);
                    xmlWriter.WriteStartElement("MdSetting");
                    xmlWriter.WriteElementString("FeatureClassName", setting.FeatureClassName);
                    xmlWriter.WriteEndElement();
                    status.PerformStep();
                }

                xmlWriter.WriteEndElement();

                status.Status = Properties.Resources.CompletingExportMessage;
                // Forces the bar to full even if the count read earlier differs from the number of
                // rows written.
                status.Value = status.Maximum;
            }
            finally
            {
                // Flushed and closed in finally, so the file handle is released even when a write
                // throws.
                xmlWriter?.Flush();
                xmlWriter?.Close();
            }
        }

        /// <summary>
        /// Renames Cancel to Close and blocks going back, since the task has finished.
        /// </summary>
        private void ConfigureButtons()
        {
            Controller.RenameButton("CancelButton", Properties.Resources.ButtonClose);
            Controller.DisablePreviousNavigationLinks();
        }
    }
}
