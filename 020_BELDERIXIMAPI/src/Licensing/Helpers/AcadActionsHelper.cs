using Autodesk.AutoCAD.ApplicationServices;
using BELDERIX.IM.API.Licensing.Enums;
using BELDERIX.IM.API.Properties;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using AcCoreApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace BELDERIX.IM.API.Licensing.Helpers
{
	/// <summary>
	/// Saves the open drawings and quits the host. For each drawing with unsaved changes the user
	/// chooses to save it, to leave it, or to save it under another name.
	/// </summary>
	internal static class AcadActionsHelper
	{
		/// <summary>
		/// Raised when the quit starts, so that repeated attempts stop.
		/// </summary>
		internal static event EventHandler OnQuitInitiated;

		/// <summary>
		/// Drawings can be saved and closed only in the host's command context, so the quit is
		/// handed to it.
		/// </summary>
		internal static void SaveDocumentsAndQuitAcadInCommandContext()
		{
			AcCoreApplication.DocumentManager.ExecuteInCommandContextAsync(data =>
			{
				SaveDocumentsAndQuitAcad();
				return Task.CompletedTask;
			}, null);
		}

		internal static void SaveDocumentsAndQuitAcad()
		{
			OnQuitInitiated?.Invoke(null, EventArgs.Empty);

			foreach (Document document in AcCoreApplication.DocumentManager)
			{
				// DBMOD tells the unsaved changes of the active drawing.
				AcCoreApplication.DocumentManager.MdiActiveDocument = document;
				if (Convert.ToInt32(AcCoreApplication.GetSystemVariable("DBMOD")) == 0)
				{
					continue;
				}

				switch (AskSave(document.Name))
				{
					case SaveMessageResult.Yes:
						DocumentExtension.CloseAndSave(document, document.Name);
						break;
					case SaveMessageResult.SaveAs:
						using (var saveFileDialog = new SaveFileDialog { FileName = document.Name })
						{
							// A cancelled file dialog leaves the drawing unsaved, as No does.
							if (saveFileDialog.ShowDialog() == DialogResult.OK)
							{
								DocumentExtension.CloseAndSave(document, saveFileDialog.FileName);
							}
						}
						break;
				}
			}

			// The drawings left open are closed without saving.
			AcCoreApplication.Quit();
		}

		/// <summary>
		/// Asks whether the drawing is saved; closing the window counts as No.
		/// </summary>
		private static SaveMessageResult AskSave(string documentName)
		{
			var result = SaveMessageResult.No;
			using (var form = new Form { Text = Resources.SaveMessageBoxWindowTitleLabel, FormBorderStyle = FormBorderStyle.FixedDialog, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, StartPosition = FormStartPosition.CenterScreen })
			{
				var panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
				panel.Controls.Add(new Label { AutoSize = true, Text = string.Format(Resources.SaveMessageBoxText, documentName) });
				var buttons = new FlowLayoutPanel { AutoSize = true };
				foreach (var (choice, text) in new[] { (SaveMessageResult.Yes, Resources.SaveMessageBoxButtonYes), (SaveMessageResult.No, Resources.SaveMessageBoxButtonNo), (SaveMessageResult.SaveAs, Resources.SaveMessageBoxButtonSaveAs) })
				{
					var button = new Button { AutoSize = true, Text = text, DialogResult = DialogResult.OK };
					button.Click += (sender, e) => result = choice;
					buttons.Controls.Add(button);
				}
				panel.Controls.Add(buttons);
				form.Controls.Add(panel);
				form.ShowDialog();
			}

			return result;
		}
	}
}
