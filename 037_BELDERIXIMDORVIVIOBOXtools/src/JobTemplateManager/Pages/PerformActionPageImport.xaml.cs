/*
 * Automatic wizard page that reads a job template XML file from the data object's PathImp and
 * creates each listed template the connection lacks. The root Version attribute must equal
 * jtmXMLFielVersion. Each Template element supplies a Name and a FeatureClasses list, and those
 * names are looked up in the connection. A template that already exists by name is skipped with a
 * warning, and a feature class missing from the connection is left out with a warning. Errors
 * while loading or walking the file are logged instead of thrown. The page then finishes like the
 * export page: closable without a prompt, with a Close button.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using Autodesk.Map.IM.Data;

using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using System.Xml;
using Autodesk.Map.IM.Data.Access;
using Autodesk.Map.IM.Config;
using System.IO;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;

namespace BELDERIX.IM.DORVIVIO.BOXtools.JobTemplateManager.Pages
{
    /// <summary>
    /// Interaction logic for PerformActionPageImport.xaml
    /// </summary>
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
            #region Statuswindow

            System.Threading.Thread.Sleep(50);
            WizardDataObject dataObject = (WizardDataObject)dataContext;

            // Progress advances once after the file is parsed and once after the import section.
            int statusMax = 3;

            status.Maximum = statusMax;

            status.Status = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ImportTemplatesProfileMessage;
            #endregion

            if (File.Exists(dataObject.PathImp))
            {
                //open xml-file
                XmlTextReader tr = new XmlTextReader(dataObject.PathImp);
                tr.DtdProcessing = DtdProcessing.Ignore;

                try
                {
                    //create xml-document from the xmlfile
                    XmlDocument xmldoc = new XmlDocument();
                    // A malformed file throws here and is logged by the handlers below.
                    try
                    {
                        xmldoc.Load(tr);
                    }
                    finally
                    {
                        // Closing in finally releases the file whether Load succeeds or throws.
                        tr.Close();
                    }

                    //get all templates in the xmlfile
                    XmlNodeList xlsvariablenodes = xmldoc.GetElementsByTagName("Template");
                    status.Value += 1;

                    //check if XML-Version is correct
                    if (xmldoc.GetElementsByTagName("JobTemplateConfigFile")[0].Attributes["Version"].Value != BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.jtmXMLFielVersion)
                    {
                        // The InvalidOperationException handler logs this message as a warning;
                        // nothing has been imported at this point.
                        throw new InvalidOperationException("Kein Import möglich: Version ist nicht Korrekt!");
                    }
                    //loop through templates
                    foreach (XmlNode templatenode in xlsvariablenodes)
                    {
                        // A Template lacking a Name or FeatureClasses child throws
                        // NullReferenceException, which the no-version handler reports. Templates
                        // handled before it stay saved.
                        string templatename = templatenode["Name"].InnerText;
                        //the template name
                        this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ImportSingleTemplateMessage + templatename, LogMessageType.Information);
                        //check if the template exists in the current module
                        if (dataObject.Document.Connection.JobTemplates.Contains(templatename))
                        {
                            this.AddLogMessage(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.TemplateExistsInModuleMessage, templatename), LogMessageType.Warning);
                        }
                        else
                        {
                            //create a new jobtemplate object
                            JobTemplate jt = new JobTemplate(dataObject.Document.Connection);
                            // The new template is added to the connection before its feature
                            // classes are attached and before Update saves it.
                            jt.Name = templatename; //set name for the new jobtemplate
                            dataObject.Document.Connection.JobTemplates.Add(jt);//add template to connection

                            //add all featureclasses build in module to the template
                            foreach (XmlNode featureclasses in templatenode["FeatureClasses"].ChildNodes)
                            {
                                string featurename = featureclasses.InnerText;
                                // A null result means the connection has no feature class of that
                                // name, and the template is kept without it.
                                if (dataObject.Document.Connection.FeatureClasses[featurename] != null)
                                {
                                    FeatureClass fc = dataObject.Document.Connection.FeatureClasses[featurename];
                                    jt.AddFeatureClass(fc);
                                    this.AddLogMessage(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.AddFeatureClassToModuleMessage, featurename), LogMessageType.Information);
                                }
                                else
                                {
                                    this.AddLogMessage(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.NotFoundFeatureClassInModuleMessage, featurename), LogMessageType.Warning);
                                }
                            }

                            //save Template in database
                            dataObject.Document.Connection.JobTemplates.Update(jt);

                        }
                    }
                }
                    #region Catchblok new 25.01.19
                catch (NullReferenceException e)
                {
                    // Raised when the root element or its Version attribute is missing, for
                    // example, and also by a Template lacking Name or FeatureClasses.
                    this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.NoVersionFoundInXmlMessage, LogMessageType.Warning);
                    this.AddLogMessage(e.Message, LogMessageType.Information);
                }
                catch (InvalidOperationException e)
                {
                    this.AddLogMessage(e.Message, LogMessageType.Warning);
                }
                catch 
                {
                    // Any other exception ends the loop with a generic warning; templates updated
                    // earlier stay in the database.
                    this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ErrorImportMessage, LogMessageType.Warning);
                } 
                #endregion

            }
            else
            {
                // A missing file is logged as an error, yet the task still continues to the
                // success path below.
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.DoNotCanOpenConfigFileMessage, LogMessageType.Error);
            }
           status.Value += 1;
            // Errors caught above are only logged, so unless cancel was requested the task returns
            // Success.
            if (status.IsCancelRequested())
            {
                //user has cancelled operation
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.CancelledLogMessage, LogMessageType.Message);
                return TaskResult.Cancel;
            }

            this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.SuccessfulLogMessageImport, LogMessageType.Message);
            this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ReopenModuleInformationMessage, LogMessageType.Information);
            // Lets the window's Closing handler skip the confirmation prompt.
            dataObject.CanCloseSilently = true;
            // ConfigureButtons is queued on the page's Dispatcher because it changes wizard
            // controls.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (GenericDelegate)ConfigureButtons);
            return TaskResult.Success;
        }

        /// <summary>
        /// Relabels the cancel button as Close and disables the links back to earlier pages.
        /// </summary>
        private void ConfigureButtons()
        {
            this.Controller.RenameButton("CancelButton", BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ButtonClose);
            this.Controller.DisablePreviousNavigationLinks();
        }


    }
}
