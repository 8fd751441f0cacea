/*
 * Wizard page where the user picks the target file for the job template export. The chosen name is
 * written to the shared data object's Path, and the validation override reports at most one error
 * for that value. A file that does not yet exist passes, as long as its directory exists.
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
    /// Interaction logic for ChoosePathPageExport.xaml
    /// </summary>
    public partial class ChoosePathPageExport : BasePage
    {
        /// <summary>
        /// Creates a new ChoosePathPage.
        /// </summary>
        public ChoosePathPageExport()
        {
            InitializeComponent();
        }

        public override void InitUI()
        {
        }

        protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
            // DataContext is expected to be the plug-in's WizardDataObject; the cast throws
            // otherwise.
            WizardDataObject dataObject = (WizardDataObject)DataContext;

            // check if folder exists
            if (String.IsNullOrEmpty(dataObject.Path))
            {
                validationErrors.Add(Properties.Resources.ErrorNoPathSelected);
                return;
            }

            FileInfo fileInfo = new FileInfo(dataObject.Path);
            // Directory is null for a root path such as C:\, and the check also fails for a file
            // whose folder was never created.
            if (fileInfo.Directory == null || !fileInfo.Directory.Exists)
            {
                validationErrors.Add(Properties.Resources.ErrorDirectoryDoesNotExist);
                return;
            }

            // check if file exists
            if (fileInfo.Exists)
            {
                // An existing file is rejected if it is offline, read-only or a system file. For
                // example, an existing read-only JobTemplatesConfig.jtc fails here, while a new
                // name in an existing C:\Temp passes.
                if ((fileInfo.Attributes & FileAttributes.Offline) == FileAttributes.Offline)
                {
                    validationErrors.Add(Properties.Resources.ErrorFileNotValid);
                    return;
                }
                if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    validationErrors.Add(Properties.Resources.ErrorFileNotValid);
                    return;
                }
                if ((fileInfo.Attributes & FileAttributes.System) == FileAttributes.System)
                {
                    validationErrors.Add(Properties.Resources.ErrorFileNotValid);
                    return;
                }
            }
        }

        private void BrowseBtn_Click(object sender, EventArgs eventArgs)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = Properties.Resources.BrowseReportFileTitle;
                dialog.Multiselect = false;
                // CheckFileExists is off so that a new file name can be typed; only the folder
                // must exist. The result lands in Path through its setter, which raises
                // PropertyChanged.
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = true;
                dialog.Filter = "JobTemplate Config File (*.jtc)|*.jtc";
                dialog.FileName = "JobTemplatesConfig.jtc";
                dialog.InitialDirectory = "C:\\Temp";
                dialog.AutoUpgradeEnabled = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ((WizardDataObject)DataContext).Path = dialog.FileName;
                }
            }
        }
    }
}
