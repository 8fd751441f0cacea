using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.DORVIVIO.BOXtools.ExplorerManager;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ExplorerManager.Pages
{
    /// <summary>ChoosePathPage for Explorer-Manager profile transfer export.</summary>
    /// <remarks>
    /// In this wizard page the user is asked to select a valid .emc file
    /// for Explorer-Manager profile transfer export</remarks>
    public partial class ChoosePathPageExport : BasePage
    {
        /// <summary>Creates an instance of the ChoosePathPageExport class.</summary>
        public ChoosePathPageExport()
        {
            this.InitializeComponent();
        }

        /// <summary>Initializes the UI according to the users selections. Overrides the WizardPage InitUI method.</summary>
        public override void InitUI()
        {
        }

        /// <summary>Validates the users input e.g. no file path.</summary>
        /// <param name="validationErrors">string list for items, which must fixed before the wizard can run</param>
        /// <param name="validationWarnings">string list for items, which should be revised</param>
        protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
            // Checks run in order: empty path, then parent directory, then attributes of an
            // existing file. Each failure adds one error and stops, so at most one error is
            // reported.
            WizardDataObject dataContext = (WizardDataObject)base.DataContext;
            if (string.IsNullOrEmpty(dataContext.Path))
            {
                validationErrors.Add(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ErrorNoPathSelected);
                return;
            }
            FileInfo fileInfo = new FileInfo(dataContext.Path);
            // Directory is null when the path has no parent directory.
            if (fileInfo.Directory == null ||
                !fileInfo.Directory.Exists)
            {
                validationErrors.Add(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ErrorDirectoryDoesNotExist);
                return;
            }

            // A file that does not exist yet is accepted, because the export creates it. An
            // existing file is rejected only if it is offline, read-only or a system file, all
            // with the same message.
            if (fileInfo.Exists)
            {
                if ((fileInfo.Attributes & FileAttributes.Offline) == FileAttributes.Offline)
                {
                    validationErrors.Add(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ErrorFileNotValid);
                    return;
                }
                if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    validationErrors.Add(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ErrorFileNotValid);
                    return;
                }
                if ((fileInfo.Attributes & FileAttributes.System) == FileAttributes.System)
                {
                    validationErrors.Add(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ErrorFileNotValid);
                }
            }
        }

        private void BrowseBtn_Click(object sender, EventArgs eventArgs)
        {
            // CheckFileExists is off so the user can type a new file name; CheckPathExists still
            // requires the folder to exist.
            using (System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog())
            {
                dlg.Title = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.BrowseReportFileTitle;
                dlg.Multiselect = false;
                dlg.CheckFileExists = false;
                dlg.CheckPathExists = true;
                dlg.Filter = "Explorer-Manager Config File (*.emc)|*.emc";
                dlg.FileName = "ExplorerManagerProfileConfig.emc";
                dlg.InitialDirectory = "C:\\Temp";
                dlg.AutoUpgradeEnabled = true;
                // On cancel, Path keeps its previous value.
                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                ((WizardDataObject)base.DataContext).Path = dlg.FileName;
            }
        }
    }
}
