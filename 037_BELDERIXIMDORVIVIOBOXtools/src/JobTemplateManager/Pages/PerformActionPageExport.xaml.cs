/*
 * Automatic wizard page that writes the job templates of the current connection to an XML file at
 * the data object's Path. PerformAutomaticTask either exports every template or exports the one
 * whose name equals Action. It then logs the outcome, marks the data object as closable without a
 * prompt and queues a button change on the UI thread. Both export paths write the same layout: a
 * JobTemplateConfigFile root with a Version attribute, and one Template element per template
 * holding its Name and a FeatureClasses list of feature class names.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

using Autodesk.Map.IM.Data;

using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using System.Xml;
using Autodesk.Map.IM.Data.Access;
using Autodesk.Map.IM.Config;
using System.IO;

namespace BELDERIX.IM.DORVIVIO.BOXtools.JobTemplateManager.Pages
{
    /// <summary>
    /// Interaction logic for PerformActionPageExport.xaml
    /// </summary>
    public partial class PerformActionPageExport :AutomaticWizardPage
    {
        public PerformActionPageExport()
        {
            InitializeComponent();
        }

        public override void InitUI()
        {
            // Marks the page as supporting cancel before the base InitUI runs.
            IsCancelSupported = true;
            base.InitUI();
        }


        public override TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status)
        {
            #region Statuswindow

            System.Threading.Thread.Sleep(50);
            WizardDataObject dataObject = (WizardDataObject)dataContext;
            // Action holds either the all-templates resource string or a single template name; the
            // select page adds a validation error when Action is empty.
            if (dataObject.Action.Equals(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.AllTemplatesActionString))
            {
                this.PerformAllTemplates(dataObject, status);
            }
            else
            {
                this.PerformSingleTemplates(dataObject, status);
            } 
            #endregion

            // Cancellation is checked only after the export has run, so the XML file is already
            // written when Cancel is returned.
            if (status.IsCancelRequested())
            {
                //handle cancel pressed
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.CancelledLogMessage, LogMessageType.Message);
                return TaskResult.Cancel;
            }

            this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.SuccessfulLogMessage, LogMessageType.Message);
            // Lets the window's Closing handler close without the confirmation prompt.
            dataObject.CanCloseSilently = true;
            // ConfigureButtons changes wizard controls, so it is queued on the page's Dispatcher
            // instead of being called directly.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (GenericDelegate)ConfigureButtons);
            return TaskResult.Success;
        }


        private void PerformAllTemplates(WizardDataObject dataObject, IStatusDisplay status)
        {
            #region Progressbar
            // Two steps cover the file header and the closing, plus one step per template. With 4
            // templates the maximum is 6, and the increments below reach it exactly: 1 + 4 + 1.
            int statusMax = 2;

            foreach (JobTemplate jt in dataObject.Document.Connection.JobTemplates)
            {
                statusMax += 1;
            }

            status.Maximum = statusMax;
            status.Status = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ExportTemplatesProfileMessage; 
            #endregion

            this.AddLogMessage(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.CreateXmlFileMessage, dataObject.Path), LogMessageType.Information);
            // An existing file is only reported; the XmlTextWriter below creates the file anew and
            // replaces its content.
            if (File.Exists(dataObject.Path))
            {
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.OverrideXmlFileMessage, LogMessageType.Error);
            }


            XmlTextWriter tw = new XmlTextWriter(dataObject.Path, System.Text.Encoding.UTF8);
            tw.Formatting = Formatting.Indented;
            tw.WriteStartDocument();
            // The import page rejects files whose root Version attribute differs from
            // jtmXMLFielVersion, so both sides must read the same resource value.
            tw.WriteStartElement("JobTemplateConfigFile");
            tw.WriteAttributeString("Version", BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.jtmXMLFielVersion);
            status.Value += 1;

            foreach (JobTemplate jt in dataObject.Document.Connection.JobTemplates)
            {
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ExportSingleTemplateMessage + jt.Name, LogMessageType.Message);

                tw.WriteStartElement("Template");
                tw.WriteElementString("Name", jt.Name);
                tw.WriteStartElement("FeatureClasses");
                foreach (FeatureClass fc in jt.FeatureClasses)
                {
                    tw.WriteElementString("FeatureClass", fc.Name);
                }
                // The first WriteEndElement closes FeatureClasses, and the second closes Template.
                tw.WriteEndElement();
                tw.WriteEndElement();
                status.Value += 1;
            }


            status.Status = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.CompletingExportMessage;
           
            tw.Flush();
            tw.Close();
            status.Value += 1;
        }

        private void PerformSingleTemplates(WizardDataObject dataObject, IStatusDisplay status)
        {
            // One step for the header, one for each template whose name equals Action, and one for
            // closing; a single match gives 1 + 1 + 1 = 3.
            int statusMax = 3;
            status.Maximum = statusMax;

            status.Status = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ExportSingleTemplateMessage;
            this.AddLogMessage(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.CreateXmlFileMessage, dataObject.Path), LogMessageType.Information);

            if (File.Exists(dataObject.Path))
            {
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.OverrideXmlFileMessage, LogMessageType.Error);

            }

            XmlTextWriter tw = new XmlTextWriter(dataObject.Path, System.Text.Encoding.UTF8);
            tw.Formatting = Formatting.Indented;
            tw.WriteStartDocument();
            tw.WriteStartElement("JobTemplateConfigFile");
            tw.WriteAttributeString("Version", BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.jtmXMLFielVersion);
            status.Value += 1;

            foreach (JobTemplate jt in dataObject.Document.Connection.JobTemplates)
            {
                // Exact, case-sensitive name comparison. If no template matches, the file holds
                // only the root element and progress stops at 2 of 3.
                if (jt.Name == dataObject.Action)
                {
                    this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ExportSingleTemplateMessage + jt.Name, LogMessageType.Message);
                    tw.WriteStartElement("Template");
                    tw.WriteElementString("Name", jt.Name);

                    tw.WriteStartElement("FeatureClasses");
                    foreach (FeatureClass fc in jt.FeatureClasses)
                    {
                        tw.WriteElementString("FeatureClass", fc.Name);
                    }
                    tw.WriteEndElement();
                    tw.WriteEndElement();
                    status.Value += 1;
                }
            }

            status.Status = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.CompletingExportMessage;
           
            tw.Flush();
            tw.Close();
            status.Value += 1;
        }

        /// <summary>
        /// Once the task is done, relabels the cancel button as Close and disables the links back
        /// to earlier pages.
        /// </summary>
        private void ConfigureButtons()
        {
            this.Controller.RenameButton("CancelButton", BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ButtonClose);
            this.Controller.DisablePreviousNavigationLinks();
        }



    }
}
