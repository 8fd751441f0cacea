/*
 * Export wizard page where the user picks a target .rdc file. The path is stored on the shared
 * WizardDataObject taken from DataContext and is checked before the wizard moves on. An existing
 * folder is required, and an existing file there must not be offline, read-only or system-flagged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using WinForms = System.Windows.Forms;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.UI.Pages
{
	public partial class ChoosePathPageExport : BasePage
	{
		public ChoosePathPageExport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// An empty path reports one error and stops. Otherwise a new file in an existing folder
		/// passes, for example a not-yet-created Referencerows.rdc in an existing folder.
		/// </summary>
		protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
		{
			WizardDataObject wizardDataObject = (WizardDataObject)base.DataContext;
			if (string.IsNullOrEmpty(wizardDataObject.Path))
			{
				validationErrors.Add(Properties.Resources.ErrorNoPathSelected);
				return;
			}
			FileInfo fileInfo = new FileInfo(wizardDataObject.Path);
			// Directory is null when the path has no parent folder, such as a bare root.
			if (fileInfo.Directory == null || !fileInfo.Directory.Exists)
			{
				validationErrors.Add(Properties.Resources.ErrorDirectoryDoesNotExist);
			}
			else if (fileInfo.Exists && ((fileInfo.Attributes & FileAttributes.Offline) == FileAttributes.Offline || (fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly || (fileInfo.Attributes & FileAttributes.System) == FileAttributes.System))
			{
				validationErrors.Add(Properties.Resources.ErrorFileNotValid);
			}
		}

		private void BrowseBtn_Click(object sender, EventArgs eventArgs)
		{
			using (WinForms.OpenFileDialog openFileDialog = new WinForms.OpenFileDialog())
			{
				openFileDialog.Title = Properties.Resources.BrowseReportFileTitle;
				openFileDialog.Multiselect = false;
				// Letting the file not exist allows naming a new export file, while its folder
				// must exist.
				openFileDialog.CheckFileExists = false;
				openFileDialog.CheckPathExists = true;
				openFileDialog.Filter = "Referencerows File (*.rdc)|*.rdc";
				openFileDialog.FileName = "Referencerows.rdc";
				openFileDialog.InitialDirectory = "C:\\Temp";
				openFileDialog.AutoUpgradeEnabled = true;
				// Only OK writes Path, so cancelling keeps the previous choice. The Path setter
				// raises the change notification for bound controls.
				if (openFileDialog.ShowDialog() == WinForms.DialogResult.OK)
				{
					((WizardDataObject)base.DataContext).Path = openFileDialog.FileName;
				}
			}
		}
	}
}
