/*
 * Wizard page where the user picks the job template config file to import; the choice is stored in
 * the data object's PathImp, separate from the export Path. Validation mirrors the export page,
 * but it reports missing paths with ErrorNoFileSelected and does not reject read-only files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace BELDERIX.IM.DORVIVIO.BOXtools.JobTemplateManager.Pages
{
    /// <summary>
    /// Interaction logic for ChoosePathPageImport.xaml
    /// </summary>
    public partial class ChoosePathPageImport : BasePage
    {
        /// <summary>
        /// Creates a new ChoosePathPage.
        /// </summary>
        public ChoosePathPageImport()
        {
            InitializeComponent();
        }

        public override void InitUI()
        {
        }

        protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
            WizardDataObject dataObject = (WizardDataObject)DataContext;

            // check if folder exists
            if (String.IsNullOrEmpty(dataObject.PathImp))
            {
                // An empty or null PathImp stops validation with this single error.
                validationErrors.Add(Properties.Resources.ErrorNoFileSelected);
                return;
            }

            // Only the containing folder is required to exist here, so a path to a file that is
            // not there still passes. For example, C:\Temp\missing.jtc with C:\Temp present adds
            // no error.
            FileInfo fileInfo = new FileInfo(dataObject.PathImp);
            if (fileInfo.Directory == null || !fileInfo.Directory.Exists)
            {
                validationErrors.Add(Properties.Resources.ErrorDirectoryDoesNotExist);
                return;
            }

            // check if file exists
            if (fileInfo.Exists)
            {
                // Both attribute failures report the same error, and only the first match is
                // added.
                if ((fileInfo.Attributes & FileAttributes.Offline) == FileAttributes.Offline)
                {
                    validationErrors.Add(Properties.Resources.ErrorNoFileSelected);
                    return;
                }
                if ((fileInfo.Attributes & FileAttributes.System) == FileAttributes.System)
                {
                    validationErrors.Add(Properties.Resources.ErrorNoFileSelected);
                    return;
                }
            }
        }

        private void BrowseBtnImp_Click(object sender, EventArgs eventArgs)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = Properties.Resources.BrowseReportFileTitle;
                dialog.Multiselect = false;
                // The dialog accepts names of files that do not exist, matching the validation
                // above; only the folder must exist.
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = true;
                dialog.Filter = "JobTemplate Config File (*.jtc)|*.jtc";
                dialog.FileName = "JobTemplatesConfig.jtc";
                dialog.InitialDirectory = "C:\\Temp";
                dialog.AutoUpgradeEnabled = true;
                // Only an OK result changes PathImp; cancelling leaves the previous value.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ((WizardDataObject)DataContext).PathImp = dialog.FileName;
                }
            }
        }
    }
}
