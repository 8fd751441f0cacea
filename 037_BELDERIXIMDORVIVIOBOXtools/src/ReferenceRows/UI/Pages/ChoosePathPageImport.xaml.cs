/*
 * Import wizard page where the user picks the .rdc file to read. The path is stored on the shared
 * WizardDataObject from DataContext. Unlike the export page, it hides the Finish button and
 * accepts read-only files, and it rejects only existing files that are offline or system-flagged.
 * Both failures of that check and an empty path report the same no-file message.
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
	public partial class ChoosePathPageImport : BasePage
	{
		public ChoosePathPageImport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Hides Finish on this page, so the user must go forward through the wizard rather than
		/// finish here.
		/// </summary>
		public override void InitUI()
		{
			base.Controller.HideButton("FinishButton");
		}

		/// <summary>
		/// An empty path reports one error and stops. After that, only a missing parent folder or
		/// an offline or system flag on an existing file adds an error.
		/// </summary>
		protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
		{
			WizardDataObject wizardDataObject = (WizardDataObject)base.DataContext;
			if (string.IsNullOrEmpty(wizardDataObject.Path))
			{
				validationErrors.Add(Properties.Resources.ErrorNoFileSelected);
				return;
			}
			FileInfo fileInfo = new FileInfo(wizardDataObject.Path);
			// Directory is null when the path has no parent folder, such as a bare root.
			if (fileInfo.Directory == null || !fileInfo.Directory.Exists)
			{
				validationErrors.Add(Properties.Resources.ErrorDirectoryDoesNotExist);
			}
			else if (fileInfo.Exists && ((fileInfo.Attributes & FileAttributes.Offline) == FileAttributes.Offline || (fileInfo.Attributes & FileAttributes.System) == FileAttributes.System))
			{
				validationErrors.Add(Properties.Resources.ErrorNoFileSelected);
			}
		}

		private void BrowseBtnImp_Click(object sender, EventArgs eventArgs)
		{
			using (WinForms.OpenFileDialog openFileDialog = new WinForms.OpenFileDialog())
			{
				openFileDialog.Title = Properties.Resources.BrowseReportFileTitle;
				openFileDialog.Multiselect = false;
				// The dialog itself requires the folder to exist but not the file.
				openFileDialog.CheckFileExists = false;
				openFileDialog.CheckPathExists = true;
				openFileDialog.Filter = "Referencerows File (*.rdc)|*.rdc";
				openFileDialog.FileName = "Referencerows.rdc";
				openFileDialog.InitialDirectory = "C:\\Temp";
				openFileDialog.AutoUpgradeEnabled = true;
				// Only OK writes Path, so cancelling keeps the previous choice.
				if (openFileDialog.ShowDialog() == WinForms.DialogResult.OK)
				{
					((WizardDataObject)base.DataContext).Path = openFileDialog.FileName;
				}
			}
		}
	}
}
