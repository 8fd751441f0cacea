/*
 * Wizard page where the user picks the XML target file for the export, validated before the wizard
 * moves on. The browse button writes the chosen name into the shared WizardDataObject.Path, and
 * validation reads that same property. Whatever value the property holds is therefore what gets
 * checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;

using BELDERIX.IM.Metadata.Properties;

namespace BELDERIX.IM.Metadata.DocumentPlugIns.Configuration.Pages
{
    public partial class ChoosePathPageExport : BasePage
    {
        public ChoosePathPageExport()
        {
            InitializeComponent();
        }

        public override void InitUI()
        {
        }

        /// <summary>
        /// Collects blocking errors only; no warnings are ever added. The checks are nested, and
        /// only the first failing level adds an error: empty path, then missing directory, then
        /// flags of an existing file. A file that does not exist yet is accepted, since the export
        /// creates it. For example, an existing folder with no file of that name adds no error.
        /// </summary>
        protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
            var dataObject = (WizardDataObject)DataContext;

            if (String.IsNullOrEmpty(dataObject.Path))
            {
                validationErrors.Add(Properties.Resources.ErrorNoPathSelected);
            }
            else
            {
                var fileInfo = new FileInfo(dataObject.Path);

                // A null parent directory and a directory that does not exist get the same error.
                if (fileInfo.Directory == null || !fileInfo.Directory.Exists)
                {
                    validationErrors.Add(Properties.Resources.ErrorDirectoryDoesNotExist);
                }
                else
                {
                    //existiert die Datei im Verzeichnis schon mit Systemrechten
                    if (fileInfo.Exists)
                    {
                        // Offline, read-only and system flags each give the same error. Because of
                        // the else-if chain, only one error is added even when several flags are
                        // set.
                        if ((fileInfo.Attributes & FileAttributes.Offline) == FileAttributes.Offline)
                        {
                            validationErrors.Add(Properties.Resources.ErrorFileNotValid);
                        }
                        else if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            validationErrors.Add(Properties.Resources.ErrorFileNotValid);
                        }
                        else if ((fileInfo.Attributes & FileAttributes.System) == FileAttributes.System)
                        {
                            validationErrors.Add(Properties.Resources.ErrorFileNotValid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CheckFileExists is off so a new file name can be entered, while CheckPathExists requires
        /// an existing folder. Only an OK result updates Path, so cancelling the dialog keeps the
        /// previous value.
        /// </summary>
        private void BrowseBtn_Click(object sender, System.EventArgs eventArgs)
        {
            using (var fileDialog = new OpenFileDialog())
            {
                fileDialog.Title = Properties.Resources.BrowseFileTitle;
                fileDialog.Multiselect = false;
                fileDialog.CheckFileExists = false;
                fileDialog.CheckPathExists = true;
                fileDialog.Filter = @"XML Dateien (*.xml)|*.xml";
                fileDialog.FileName = "MetadataSettings.xml";
                fileDialog.InitialDirectory = @"C:\Temp";
                fileDialog.AutoUpgradeEnabled = true;

                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ((WizardDataObject)DataContext).Path = fileDialog.FileName;
                }
            }
        }

    }
}
