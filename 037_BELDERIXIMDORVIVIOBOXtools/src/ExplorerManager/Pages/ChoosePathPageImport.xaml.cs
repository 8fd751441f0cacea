using BELDERIX.IM.DORVIVIO.BOXtools.ExplorerManager;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ExplorerManager.Pages
{
    /// <summary>ChoosePathPage for Explorer-Manager profile transfer import.</summary>
    /// <remarks>
    /// In this wizard page the user is asked to select a valid .emc file
    /// for Explorer-Manager profile transfer import</remarks>
    public partial class ChoosePathPageImport : BasePage
    {
        /// <summary>Creates an instance of the ChoosePathPageImport class.</summary>
        public ChoosePathPageImport()
        {
            this.InitializeComponent();
        }

        /// <summary>Initializes the UI according to the users selections. Overrides the WizardPage InitUI method.</summary>
        public override void InitUI()
        {
        }

        /// <summary>Validates the users input e.g. no file selected.</summary>
        /// <param name="validationErrors">string list for items, which must fixed before the wizard can run</param>
        /// <param name="validationWarnings">string list for items, which should be revised</param>
        protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
            // Same check order as the export page, but every attribute failure reports the
            // no-file-selected message.
            WizardDataObject dataContext = (WizardDataObject)base.DataContext;
            if (string.IsNullOrEmpty(dataContext.PathImp))
            {
                validationErrors.Add(Properties.Resources.ErrorNoFileSelected);
                return;
            }
            FileInfo fileInfo = new FileInfo(dataContext.PathImp);
            if (fileInfo.Directory == null ||
                !fileInfo.Directory.Exists)
            {
                validationErrors.Add(Properties.Resources.ErrorDirectoryDoesNotExist);
                return;
            }

            // A path to a missing file passes this page. The import page logs a warning when
            // FileNotFoundException is raised.
            if (fileInfo.Exists)
            {
                if ((fileInfo.Attributes & FileAttributes.Offline) == FileAttributes.Offline)
                {
                    validationErrors.Add(Properties.Resources.ErrorNoFileSelected);
                    return;
                }
                if ((fileInfo.Attributes & FileAttributes.System) == FileAttributes.System)
                {
                    validationErrors.Add(Properties.Resources.ErrorNoFileSelected);
                }
            }
        }

        /// <summary>
        /// Same dialog settings as the export page, so names of files that do not exist are
        /// accepted here too.
        /// </summary>
        private void BrowseBtnImp_Click(object sender, EventArgs eventArgs)
        {
            using (System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog())
            {
                dlg.Title = Properties.Resources.BrowseReportFileTitle;
                dlg.Multiselect = false;
                dlg.CheckFileExists = false;
                dlg.CheckPathExists = true;
                dlg.Filter = "Explorer-Manager Config File (*.emc)|*.emc";
                dlg.FileName = "ExplorerManagerProfileConfig.emc";
                dlg.InitialDirectory = "C:\\Temp";
                dlg.AutoUpgradeEnabled = true;
                // On cancel, PathImp keeps its previous value.
                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                ((WizardDataObject)base.DataContext).PathImp = dlg.FileName;
            }
        }
    }
}
