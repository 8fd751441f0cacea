using System;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Controls;

using Autodesk.Map.IM.Config;
using Microsoft.Win32;

using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;

using BELDERIX.IM.CH.InterlisExport.Properties;
using BELDERIX.IM.CH.InterlisExport.API;

namespace BELDERIX.IM.CH.InterlisExport.Configuration.Export
{
	/// <summary>
	/// Represents a wizard page for data input into the 'Interlis model definitions/configuration' wizard.
	/// It is a standard wizard page and contains a userform created in WPF xaml.
	/// </summary>
	public partial class ConfigExportDataPage : BasePage
	{
		#region Declarations

		private bool m_taskValidated;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigExportDataPage"/> class.
		/// </summary>
		public ConfigExportDataPage()
		{
			InitializeComponent();
			m_taskValidated		= false;

		}

		#endregion

		#region Properties

		/// <summary>
		/// The dataObject of type ConfigExportDataObject.
		/// </summary>
		public ConfigExportDataObject DataObject
		{
			get
			{
				return (ConfigExportDataObject)DataContext;
			}
		}

		#endregion

		/// <summary>
		/// Hides the other navigation panel buttons and hooks the event for the
		/// data binding.
		/// </summary>
		public override void InitUI()
		{
			// Hide not supported buttons
			Controller.HideButton("HelpButton");
			Controller.HideButton("NextButton");
			m_taskValidated = false;

			DataObject.PropertyChanged += DataObject_PropertyChanged;

			if (IliModels.Items.CanSort)
			{
				IliModels.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("ModelName", System.ComponentModel.ListSortDirection.Ascending));
			}
		}


		/// <summary>
		/// Unregister event handlers.
		/// </summary>
		public override void CleanUpUI()
		{
			DataObject.PropertyChanged -= DataObject_PropertyChanged;

			base.CleanUpUI();

			base.CleanUpUI();
		}

		#region Validate

		/// <summary>
		/// Validates the semantical errors and warnings.
		/// If everything is ok validationErrors gets an empty item.
		/// </summary>
		/// <param name="validationErrors">"Error" returns in case that something failed!</param>
		/// <param name="validationWarnings">not used</param>
		protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
		{
			// Once validated, the page skips checks until it is shown again or the data object
			// changes.
			if (m_taskValidated)
			{
				return;
			}

			if (DataObject.IliModel is null)
			{
				validationErrors.Add(BELDERIX.IM.CH.InterlisExport.Properties.Resources.InterlisModelNotSelectedOrNotExists);
				return;
			}

			if (string.IsNullOrEmpty(DataObject.IliModelName))
			{
				validationErrors.Add(BELDERIX.IM.CH.InterlisExport.Properties.Resources.InterlisModelNotSelectedOrNotExists);
				return;
			}

			// Export needs a target file; if none is set yet, the browse dialog is opened during
			// validation.
			if (!DataObject.DeleteIliModelInDatabase)
			{
				// IE-Konfiguration soll neu angelegt werden
				if (DataObject.IEConfigFile == null)
				{
					System.IO.FileInfo? file = BrowseForConfigFile();
					if (file == null)
					{
						validationErrors.Add(BELDERIX.IM.CH.InterlisExport.Properties.Resources.NoIEConfigFileSelected);
						return;
					}

					DataObject.IEConfigFile = file;
				}
			}
			else
			{
				// IE-Konfiguration soll gelöscht/entfernt werden
				String frageIEKonfLoeschenAt = Properties.Resources.DeleteIiliModelInDatabaseReally;

				// Deleting needs an explicit Yes; any other answer blocks navigation with a
				// validation error.
				MessageBoxResult casheResult = System.Windows.MessageBox.Show(string.Format("{0}\n\n{1}", frageIEKonfLoeschenAt, DataObject.IliModelName), "", MessageBoxButton.YesNo, MessageBoxImage.Question);

				if (casheResult != MessageBoxResult.Yes)
				{
					validationErrors.Add(Properties.Resources.IliConfigurationAlreadyExisting);
					return;

				}
			}

			m_taskValidated = true;
		}

		#endregion

		#region Auxillary Methods

		/// <summary>
		/// Displays an open file dialog for the IE-Configuration
		/// creation/replacement.
		/// </summary>
		/// <returns>The selected file or null if the user canceled the browse request.</returns>
		private FileInfo? BrowseForConfigFile()
		{
			System.IO.FileInfo? selectedFile = null;
			try
			{
				using (System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog())
				{
					openFileDialog.Title = Properties.Resources.TitleOpenIECFile;
					// CheckFileExists is false so a new file name can be entered for a
					// configuration that does not exist yet.
					openFileDialog.ReadOnlyChecked = true;
					openFileDialog.CheckFileExists = false;
					openFileDialog.CheckPathExists = true;
					openFileDialog.Filter = Properties.Resources.AllConfigurationFilesDescription;

					if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					{
						return null;
					}

					selectedFile = new System.IO.FileInfo(openFileDialog.FileName);
				}
			}
			catch (System.SystemException e)
			{
				System.Windows.MessageBox.Show(e.Message, ProductInfo.CurrentProductName, MessageBoxButton.OK, MessageBoxImage.Error);
			}
			return selectedFile;
		}

		/// <summary>
		/// Event handler for data binding changes.
		/// </summary>
		/// <param name="sender">Event sender, either the data object or list for mapping.</param>
		/// <param name="e">Event arguments.</param>
		private void DataObject_PropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			m_taskValidated = false;
			// This is read before the links are disabled, so the warning shows only if the later
			// pages were already reachable.
			bool followingEnabled = Controller.AreFollowingLinksEnabled();

			// When the data changes disable the Following links.
			if (followingEnabled || string.Equals("IEConfigFile", e.PropertyName, StringComparison.Ordinal))
			{
				// A new target file invalidates earlier results, so only the next link stays
				// active.
				Controller.DisableFollowingNavigationLinks();
				Controller.EnableNextLink();
			}

			if (followingEnabled)
			{
				Properties.TaskDialogs.GetTaskDialog(Properties.TaskDialogs.Data_DataHasChanged).Show();
			}
		}

		#endregion

	}
}
