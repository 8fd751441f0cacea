/*
 * Lets the user pick an INTERLIS model file, parses it into DataObject.InterlisStructure, and sets
 * which wizard pages can be reached. InitUI first checks table file storage. If the data model
 * version is at or above the base structure version and exactly one INTERLIS file and one mapping
 * file are stored, it loads and parses both and jumps to ImportStructurePage. Otherwise it resets
 * that storage, checks the angle unit, subscribes to DataObject changes and limits navigation.
 * Picking a file clears the structure and mapping through the change handler, and validation then
 * reads, parses and checks the new file.
 */
using Antlr.Runtime;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.Mapper;
using BELDERIX.IM.CH.InterlisImport.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using Encoding = System.Text.Encoding;
using Topic = BELDERIX.IM.CH.InterlisImport.ILI.Topic;

namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard.Pages
{
	/// <summary>
	/// Interaction logic for SelectInterlisFilePage.xaml
	/// </summary>
	public partial class SelectInterlisFilePage : BasePage
	{
		/// <summary>
		/// Set by InitUI when a mapping already exists; the change handler uses it to show the
		/// data-changed dialog once, then clears it.
		/// </summary>
		private bool nextPagesEnabled;

		public SelectInterlisFilePage()
		{
		}

		public InterlisStructureDataObject DataObject
		{
			// DataContext must hold an InterlisStructureDataObject, or the cast throws
			// InvalidCastException.
			get { return (InterlisStructureDataObject) DataContext; }
		}

		#region Overidden Methods

		/// <summary>
		/// Initializes the User Interface (UI) elements of the page.
		/// </summary>
		public override void InitUI()
		{
			Controller.HideButton("HelpButton");
			Controller.HideButton("FinishButton");

			var connection = DataObject.Document.Connection;
			// The lookup can return null, in which case the stored-file branch is skipped
			// entirely.
			Autodesk.Map.IM.Data.Version dmVersion = connection.Versions[CreateStructurePlugIn.DataModelCode];
			if (dmVersion != null && dmVersion.VersionNumber.CompareTo(CreateStructurePlugIn.BaseStructureVersion) >= 0)
			{
				var storedInterlisFiles = TableFileStorageStream.FindFiles(connection, FileType.InterlisStructure);
				// Zero or several stored INTERLIS files are not usable, so every INTERLIS and
				// mapping file is deleted and the version drops back to the base. Setup then
				// continues as for a new import.
				if (storedInterlisFiles.Count != 1)
				{
					foreach (var tempFile in storedInterlisFiles)
					{
						TableFileStorageStream.DeleteFile(tempFile);
					}
					var mappingFiles = TableFileStorageStream.FindFiles(connection, FileType.TopobaseMapping);
					foreach (var mappingFile in mappingFiles)
					{
						TableFileStorageStream.DeleteFile(mappingFile);
					}
					dmVersion.VersionNumber = CreateStructurePlugIn.BaseStructureVersion;
					dmVersion.Update();
				}
				else
				{
					// set interlis file properties
					var data = TableFileStorageStream.ReadFile(storedInterlisFiles[0]);
					DataObject.InterlisFileFullName = storedInterlisFiles[0].FileName;
					DataObject.InterlisFileContent = data;

					// parse interlis file
					var parser = new ILIParser(new LazyTokenStream(new ILILexer(new ANTLRStringStream(data)), 1));
					var trans = parser.transfer();
					// set interlis structure
					DataObject.InterlisStructure = trans;

					// set mapping file properties
					var storedMappingFiles = TableFileStorageStream.FindFiles(connection, FileType.TopobaseMapping);
					// With zero or several mapping files, all of them are deleted and the version
					// is reset. The return also skips the angle check, the PropertyChanged
					// subscription and the navigation setup below.
					if (storedMappingFiles.Count != 1)
					{
						foreach (var tempFile in storedMappingFiles)
						{
							TableFileStorageStream.DeleteFile(tempFile);
						}
						dmVersion.VersionNumber = CreateStructurePlugIn.BaseStructureVersion;
						dmVersion.Update();
						return;
					}
					else
					{
						DataObject.MappingFileFullName = storedMappingFiles[0].FileName;
						DataObject.UseExistingMappingFile = true;

						// mapping
						using (var mappingXmlStreamReader = new StringReader(TableFileStorageStream.ReadFile(storedMappingFiles[0])))
						{
							// All later links are disabled before ImportStructurePage is enabled,
							// so only that page is reachable when the wizard jumps to it.
							DataObject.Mapping = Mapper.Mapping.Load(mappingXmlStreamReader);

							DataObject.ImportFinished = false;
							Controller.DisableFollowingNavigationLinks();
							Controller.EnableLink("ImportStructurePage");
							Controller.NavigateToLink("ImportStructurePage");
							return;
						}
					}
				}
			}

			// AngleUnitChecked makes this prompt appear only once per wizard. Any answer other
			// than Yes closes the wizard without a close confirmation, and the flag is set either
			// way.
			if (!DataObject.AngleUnitChecked && connection.GetUnit(MeasuringUnitType.Angular) != MeasuringUnits.AngularGon)
			{
				var taskParameters = TaskDialogs.GetTaskDialog(TaskDialogs.Structure_AngularUnitNotGon);
				var result = taskParameters.Show();

				if (result != Autodesk.Map.IM.Forms.WpfControls.DialogButton.Yes)
				{
					DataObject.ConfirmClose = false;
					DataObject.CloseWizard();
				}

				DataObject.AngleUnitChecked = true;
			}

			// Paired with the unsubscription in CleanUpUI so the handler is not attached twice
			// when the page is shown again.
			DataObject.PropertyChanged += DataObject_PropertyChanged;

			// navigation
			if (DataObject.Mapping == null)
			{
				// With no mapping loaded, only the next page can be reached.
				Controller.DisableFollowingNavigationLinks();
				Controller.EnableNextLink();
			}
			else
			{
				nextPagesEnabled = true;
			}
		}

		/// <summary>
		/// Cleans up the User Interface (UI) elements of the page.
		/// </summary>
		public override void CleanUpUI()
		{
			DataObject.PropertyChanged -= DataObject_PropertyChanged;
			base.CleanUpUI();
		}

		/// <summary>
		/// Provides semantical validation. Is called when navigating to another page (e.g. next page, previous page) and when clicking the finish button.
		/// Add validation errors to the 'validationErrors' parameter and validation warnings to the 'validationWarnings' parameter.
		/// </summary>
		/// <param name="validationErrors"> The collection of validations errors.</param>
		/// <param name="validationWarnings"> The collection of validation warnings.</param>
		protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
		{
			// Parsing runs only when no structure is loaded yet, so revisiting the page does not
			// re-read the file; a file change clears the mapping and the structure.
			if (DataObject.InterlisStructure == null)
			{
				if (DataObject.InterlisFileFullName == null)
				{
					validationErrors.Add(Properties.Resources.NoInterlisStructureSelected);
					return;
				}
				else
				{
					try
					{
						// load file
						var fileInfo = new FileInfo(DataObject.InterlisFileFullName);
						// FileShare.Read lets other readers keep the file open. Encoding.Default
						// decodes the text with the system's default code page.
						using (var stream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
						using (var reader = new StreamReader(stream, Encoding.Default))
						{
							DataObject.InterlisFileContent = reader.ReadToEnd();
						}

						// parse file
						var parser = new ILIParser(new LazyTokenStream(new ILILexer(new ANTLRStringStream(DataObject.InterlisFileContent)), 1));
						var trans = parser.transfer();
						DataObject.InterlisStructure = trans;
					}
					catch (Exception ex)
					{
						var tempEx = ex;
						// Walks the InnerException chain, but the reported message is always the
						// outer exception's. For example, a wrapper around an IOException yields
						// UnableToLoadFile with the wrapper's message. If no exception in the
						// chain matches, the original is rethrown with its stack intact.
						while (true)
						{
							if (tempEx is IOException || tempEx is System.Security.SecurityException || tempEx is UnauthorizedAccessException
								|| tempEx is ArgumentException)
							{
								validationErrors.Add(string.Format(Properties.Resources.UnableToLoadFile, ex.Message));
								return;
							}
							if (tempEx is ParsingException)
							{
								validationErrors.Add(string.Format(Properties.Resources.UnableToParseFile, ex.Message));
								return;
							}

							if (tempEx.InnerException != null)
							{
								tempEx = tempEx.InnerException;
								continue;
							}

							throw;
						}
					}
				}

				// extended structure analysis (compound polygon)
				foreach (Topic topic in DataObject.InterlisStructure.Model.Topics)
				{
					foreach (ITable table in topic.Tables)
					{
						int numOfCompPolygon = 0;
						foreach (IAttribute attribute in table.Attributes)
						{
							if (attribute.Type == FeatureClassType.CompPolygon)
							{
								numOfCompPolygon++;
							}
						}
						if (numOfCompPolygon > 1)
						{
							validationErrors.Add(string.Format(Properties.Resources.MoreThanOneCompoundPolygon, table.Name));
							return;
						}
					}
				}
			}
		}

		#endregion

		private void SelectIliFileButton_Click(object sender, RoutedEventArgs e)
		{
			FileInfo selectedFile;
			using (var openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Title = Properties.Resources.TitleOpenIliFile;
				openFileDialog.ReadOnlyChecked = true;
				openFileDialog.CheckFileExists = true;
				openFileDialog.CheckPathExists = true;
				// Offers the .ili filter first, followed by an all-files filter.
				openFileDialog.Filter = string.Format("{0}|*.ili|{1}|*.*", Properties.Resources.ILIFilesDescription, Properties.Resources.AllFilesDescription);

				if (openFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				selectedFile = new FileInfo(openFileDialog.FileName);
			}

			// Null is assigned before the new path, so even picking the same file again is a
			// change of value and goes through the change handler.
			DataObject.InterlisFileFullName = null;
			DataObject.InterlisFileFullName = selectedFile.FullName;
		}

		private void DataObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any change of the file name invalidates everything derived from the previous file:
			// the mapping, its file name, the parsed structure and the later pages.
			if (string.Equals("InterlisFileFullName", e.PropertyName, StringComparison.Ordinal))
			{
				Controller.DisableFollowingNavigationLinks();
				Controller.EnableNextLink();
				DataObject.UseExistingMappingFile = false;
				DataObject.MappingFileFullName = null;
				DataObject.Mapping = null;
				DataObject.InterlisStructure = null;

				// The warning appears only the first time the file changes after the page opened
				// with an existing mapping.
				if (nextPagesEnabled)
				{
					nextPagesEnabled = false;
					var taskParameters = TaskDialogs.GetTaskDialog(TaskDialogs.Structure_DataHasChanged);
					taskParameters.Show();
				}
			}
		}
	}
}
