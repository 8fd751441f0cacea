/*
 * Wizard page where the user picks the XML file to import and the choice is validated. The chosen
 * name is stored in WizardDataObject.PathImp, the property the import action page reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;

using BELDERIX.IM.Metadata.Properties;

namespace BELDERIX.IM.Metadata.DocumentPlugIns.Configuration.Pages
{
    public partial class ChoosePathPageImport : BasePage
    {
        public ChoosePathPageImport()
        {
            InitializeComponent();
        }

        public override void InitUI()
        {
        }

        /// <summary>
        /// Only errors are added. An empty path and a missing directory are errors. Unlike on the
        /// export page, read-only files are accepted. A path to a file that does not exist, inside
        /// an existing directory, passes these checks.
        /// </summary>
        protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
            var dataObject = (WizardDataObject)DataContext;

            if (String.IsNullOrEmpty(dataObject.PathImp))
            {
                validationErrors.Add(Properties.Resources.ErrorNoFileSelected);
            }
            else
            {
                var fileInfo = new FileInfo(dataObject.PathImp);

                if (fileInfo.Directory == null || !fileInfo.Directory.Exists)
                {
                    validationErrors.Add(Properties.Resources.ErrorDirectoryDoesNotExist);
                }
                else
                {
                    //existiert die Datei im Verzeichnis schon mit Systemrechten
                    if (fileInfo.Exists)
                    {
                        // An existing offline or system file is rejected with the same
                        // message as an empty selection.
                        if ((fileInfo.Attributes & FileAttributes.Offline) == FileAttributes.Offline)
                        {
                            validationErrors.Add(Properties.Resources.ErrorNoFileSelected);
                        }
                        else if ((fileInfo.Attributes & FileAttributes.System) == FileAttributes.System)
                        {
                            validationErrors.Add(Properties.Resources.ErrorNoFileSelected);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CheckFileExists is off and CheckPathExists is on, as on the export page. Only an OK
        /// result updates PathImp, so cancelling keeps the earlier choice.
        /// </summary>
        private void BrowseBtnImp_Click(object sender, System.EventArgs eventArgs)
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
                    ((WizardDataObject)DataContext).PathImp = fileDialog.FileName;
                }
            }
        }

    }
}
