/*
 * Code-behind for the wizard page where the user picks the INTERLIS model and either a target
 * configuration file or deletion of the model in the database.
 * OnValidateSemanticalErrorsAndWarnings checks these choices, opens a file dialog when no file is
 * set, and asks for confirmation before a deletion. A passing validation sets taskValidated so
 * later calls are skipped. Between InitUI and CleanUpUI the page listens to the shared data
 * object's PropertyChanged, and any change clears taskValidated.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using System.IO;
using BELDERIX.IM.CH.Interlis2.Properties;
using System.Windows.Forms;
using Autodesk.Map.IM.Config;

namespace BELDERIX.IM.CH.Interlis2.Configuration.Export
{
    /// ****************************************************************
    ///  <summary>
    ///  Summary description for ConfigDataPage.
    ///  </summary>
    /// ****************************************************************
    public partial class ConfigExportDataPage : BasePage
    {
        /// ------------------------------------------------------------
        /// 
        /// ConfigDataPage
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public ConfigExportDataPage()
        {
            // After one successful pass, validation is skipped until the page is shown again or
            // the data object changes.
            taskValidated = false;
        }

        /// ------------------------------------------------------------
        /// 
        /// DataObject
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public ConfigExportDataObject DataObject
        {
            get { return (ConfigExportDataObject)DataContext; }
        }

        /// ------------------------------------------------------------
        /// 
        /// InitUI
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public override void InitUI()
        {
            Controller.HideButton("HelpButton");
            Controller.HideButton("NextButton");
            // Each showing of the page starts unvalidated. This subscription is undone in
            // CleanUpUI, and the two must stay paired or the handler runs more than once.
            taskValidated = false;

            DataObject.PropertyChanged += DataObject_PropertyChanged;

            if (IliModels.Items.CanSort)
            {
                IliModels.Items.SortDescriptions.Add(new SortDescription("ModelName", ListSortDirection.Ascending));
            }
        }

        /// ------------------------------------------------------------
        /// 
        /// CleanUpUI
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public override void CleanUpUI()
        {
            DataObject.PropertyChanged -= DataObject_PropertyChanged;
            base.CleanUpUI();
        }

        /// ------------------------------------------------------------
        /// 
        /// OnValidateSemanticalErrorsAndWarnings
        /// 
        /// <summary>
        /// </summary>
        /// <param name="validationErrors"></param>
        /// <param name="validationWarnings"></param>
        /// ------------------------------------------------------------
        bool taskValidated;

        protected override void OnValidateSemanticalErrorsAndWarnings(
            ref System.Collections.Generic.IList<string> validationErrors, 
            ref System.Collections.Generic.IList<string> validationWarnings)
        {
            // Once validated, later calls add nothing, so the dialog and confirmation do not
            // reappear until a property change or a new InitUI clears the flag.
            if (taskValidated) return;

            // A null model and a model with an empty name both produce the same "not selected"
            // error.
            if (DataObject.IliModel == null)
            {
                validationErrors.Add(Properties.Resources.I2C_InterlisModelNotSelectedOrNotExists);
            }
            else
            {
                if (string.IsNullOrEmpty(DataObject.IliModelName))
                {
                    validationErrors.Add(Properties.Resources.I2C_InterlisModelNotSelectedOrNotExists);
                }
                else
                {
                    // Without deletion a file is required. If none is set, the user is asked to
                    // browse, and cancelling adds an error and returns without marking the page
                    // validated. An already set file is accepted without asking.
                    if (!DataObject.DeleteIliModelInDatabase)
                    {
                        if (DataObject.IEConfigFile == null)
                        {
                            FileInfo f = BrowseForConfigFile();
                            if (f == null)
                            {
                                validationErrors.Add(Properties.Resources.I2C_NoIEConfigFileSelected);
                                return;
                            }
                            else
                            {
                                // Setting the file raises PropertyChanged, whose handler clears
                                // taskValidated. The assignment at the end of this method then
                                // sets it again, so this order keeps the result.
                                DataObject.IEConfigFile = new FileInfo(f.FullName);
                            }
                        }
                    }
                    else
                    {
                        // With deletion no file is needed, but the user must answer Yes to a
                        // message made of the warning text, a blank line and the model name. Any
                        // other answer adds an error and leaves the page unvalidated.
                        if (System.Windows.MessageBox.Show(String.Format("{0}" + "\n" + "\n" + "{1}", Properties.Resources.I2C_DeleteIiliModelInDatabaseReally, DataObject.IliModelName),
                                                           "",
                                                           MessageBoxButton.YesNo,
                                                           MessageBoxImage.Question) !=  MessageBoxResult.Yes)
                        {
                            validationErrors.Add(Properties.Resources.I2C_IliConfigurationAlreadyExisting);
                            return;
                        }
                        
                    }
                    taskValidated = true;
                }
            }
        }

        /// ------------------------------------------------------------
        /// 
        /// BrowseForConfigFile
        /// 
        /// <summary>
        /// </summary>
        /// <returns></returns>
        /// ------------------------------------------------------------
        private System.IO.FileInfo BrowseForConfigFile()
        {
            try
            {
                // Uses the Windows Forms dialog with CheckFileExists off, so a new file name can
                // be typed, but its folder must exist. A SystemException is shown in a message box
                // and gives null, which the caller treats like a cancelled dialog.
                using (OpenFileDialog dlg = new OpenFileDialog())
                {

                    dlg.Title = Properties.Resources.I2C_TitleOpenIECFile;
                    dlg.ReadOnlyChecked = true;
                    dlg.CheckFileExists = false;
                    dlg.CheckPathExists = true;
                    dlg.Filter = Properties.Resources.I2C_AllConfigurationFilesDescription;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        return new FileInfo(dlg.FileName);
                    }
                    else
                    {
                        return null;
                    } 
                }
            }
            catch (SystemException ex)
            {
                System.Windows.MessageBox.Show(ex.Message, ProductInfo.CurrentProductName,
                                               MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
        }

        /// ------------------------------------------------------------
        /// 
        /// DataObject_PropertyChanged
        /// 
        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// ------------------------------------------------------------
        private void DataObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change invalidates the page. A changed file also disables the
            // navigation links after this page and enables the Next link.
            taskValidated = false;
            if (String.Equals("IEConfigFile", e.PropertyName, StringComparison.Ordinal))
            {
                Controller.DisableFollowingNavigationLinks();
                Controller.EnableNextLink();
            }
        }
    }
}
