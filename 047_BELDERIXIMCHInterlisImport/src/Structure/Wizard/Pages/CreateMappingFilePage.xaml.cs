using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Security;
using System.Windows;
using System.Windows.Controls;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.CH.InterlisImport.Mapper;

namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard.Pages
{
    public partial class CreateMappingFilePage
    {
        /// <summary>
        /// Set in InitUI when a mapping already exists, so the first later change of the mapping
        /// choice warns once that the following steps must be redone.
        /// </summary>
        private bool nextPagesEnabled;
        /// <summary>
        /// Set only when a loaded mapping file differs from the mapping created for this model;
        /// navigation away then asks the user to confirm.
        /// </summary>
        private bool mappingFileNotForDataModel;
        
        /// <summary>
        /// Creates the wizard page.
        /// </summary>
        public CreateMappingFilePage()
        {
        }

        /// <summary>
        /// Gets the data object.
        /// </summary>
        public InterlisStructureDataObject DataObject
        {
            get { return (InterlisStructureDataObject)DataContext; }
        }

        /// <summary>
        /// Gives the <see cref="BasePage"/> a chance to initialize itself.
        /// </summary>
        public override void InitUI()
        {
            // Both handlers are detached in CleanUpUI, so each InitUI call adds them only once per
            // page visit.
            DataObject.PropertyChanged += DataObject_PropertyChanged;
            Controller.PreviewNavigated += Controller_PreviewNavigated;

            // Check if the mapping page was already accessed (then disabling the next page controls on data object modification is necessary).
            this.nextPagesEnabled = DataObject.Mapping != null;

            // Make navigation links clickable if needed.
            Controller.EnableLink("ReviewLabelsAndPointsPage");
            Controller.EnableLink("ReviewRenamingPage");
            Controller.EnableLink("ReviewAttributeValuesPage");
            Controller.EnableLink("SelectLabelAttributesPage");

            // Hide the help button.
            Controller.HideButton("HelpButton");

            // Select the Radio button
            rbCreateNew.IsChecked = !DataObject.UseExistingMappingFile;
            rbUseExsiting.IsChecked = DataObject.UseExistingMappingFile;
        }

        /// <summary>
        /// Gives the <see cref="BasePage"/> a chance to clean up.
        /// </summary>
        public override void CleanUpUI()
        {
            Controller.PreviewNavigated -= Controller_PreviewNavigated;
            DataObject.PropertyChanged -= DataObject_PropertyChanged;
            base.CleanUpUI();
        }

        /// <summary>
        /// Can be overridden by pages to execute semantical checks.
        /// </summary>
        /// <param name="validationErrors">Error messages if any exist.</param>
        /// <param name="validationWarnings">Warnings if any exist.</param>
        protected override void OnValidateSemanticalErrorsAndWarnings(ref global::System.Collections.Generic.IList<string> validationErrors, ref global::System.Collections.Generic.IList<string> validationWarnings)
        {
            // A mapping is built only when none exists; changing the file choice resets Mapping to
            // null, which forces a rebuild on the next validation.
            if (DataObject.Mapping == null)
            {
                // Reset before rebuilding so a warning from an earlier file does not carry over to
                // the new choice.
                this.mappingFileNotForDataModel = false;

                // load default mapping
                Autodesk.Map.IM.Update.Xml.VersionGraph updates = Autodesk.Map.IM.Update.Xml.VersionGraph.Load(new MemoryStream(Properties.Resources.ImportBaseStructure));
                // The hints are based on the first update version of the base structure, the same
                // version that CreateBaseStructure installs first.
                Mapper.MappingHints hints = new IliStructureMappingHints(DataObject.Document, DataObject.InterlisStructure, updates.UpdateVersions[0]);
                Mapping existingMapping = null;

                if (DataObject.UseExistingMappingFile)
                {
                    // With "use existing" selected but no file chosen, validation fails and no
                    // mapping is built.
                    if (string.IsNullOrEmpty(DataObject.MappingFileFullName))
                    {
                        validationErrors.Add(Properties.Resources.NoMappingFileSelected);
                        return;
                    }

                    try
                    {
                        existingMapping = Mapping.Load(new FileInfo(DataObject.MappingFileFullName));
                        // The loaded mapping wraps the default hints, so entries missing from the
                        // file fall back to the defaults.
                        hints = new ExistingMappingHints(existingMapping, hints);
                    }
                    catch (Exception x)
                    {
                        // Walks the inner-exception chain until a known cause appears; the message
                        // always comes from the outermost exception. An unknown cause with no
                        // inner exception is rethrown unchanged.
                        for (Exception ix = x;;ix = ix.InnerException)
                        {
                            if (ix is System.IO.IOException || ix is System.Security.SecurityException || ix is System.UnauthorizedAccessException || ix is System.ArgumentException)
                            {
                                validationErrors.Add(string.Format(CultureInfo.InvariantCulture, Properties.Resources.UnableToLoadFile, x.Message));
                                return;
                            }
                            
                            if (ix is ParsingException)
                            {
                                validationErrors.Add(string.Format(CultureInfo.InvariantCulture, Properties.Resources.UnableToParseFile, x.Message));
                                return;
                            }

                            if (ix.InnerException == null)
                                throw;
                        }
                    }
                }

                MappingCreator creator = new MappingCreator(DataObject.InterlisStructure, hints);
                Mapping newMapping = creator.CreateDefaultMapping();
                if (DataObject.UseExistingMappingFile)
                {
                    // The mapping created from the file is compared with the file itself; when
                    // they match, the loaded instance is kept as it stands.
                    if (newMapping.Equals(existingMapping))
                    {
                        newMapping = existingMapping;
                    }
                    else
                    {
                        // mapping file is for a different data model
                        // this mistake was possible before - show a warning when data is about to overwrite in old file
                        this.mappingFileNotForDataModel = true;
                    }
                }

                // Stored before name validation; it is cleared again when invalid names are
                // reported, so the next validation rebuilds and rechecks it.
                DataObject.Mapping = newMapping;

                // Check the data model for invalid names.
                var invalidNames = DataObject.InterlisStructure.ValidateNames(newMapping);
                if (invalidNames != null && invalidNames.Count > 0)
                {
                    foreach (var x in invalidNames)
                    {
                        validationErrors.Add(x);
                    }
                    DataObject.Mapping = null;
                }
            }
        }
        
        private void CreateNewMappingFile_Checked(object sender, RoutedEventArgs e)
        {
            DataObject.UseExistingMappingFile = false;
        }

        private void UseExistingMappingFile_Checked(object sender, RoutedEventArgs e)
        {
            DataObject.UseExistingMappingFile = true;
        }

        private void SelectMappingFileButton_Click(object sender, RoutedEventArgs e)
        {
            FileInfo selectedFile;
            { // using
                using (global::System.Windows.Forms.OpenFileDialog af = new global::System.Windows.Forms.OpenFileDialog())
                {
                    af.Title = BELDERIX.IM.CH.InterlisImport.Properties.Resources.TitleOpenTbmFile;
                    af.ReadOnlyChecked = true;
                    af.CheckFileExists = true;
                    af.CheckPathExists = true;
                    af.Filter = string.Format(CultureInfo.CurrentCulture, "{0}|*.tbm|{1}|*.*",
                        BELDERIX.IM.CH.InterlisImport.Properties.Resources.TBMFilesDescription,
                        BELDERIX.IM.CH.InterlisImport.Properties.Resources.AllFilesDescription);

                    if (af.ShowDialog() != global::System.Windows.Forms.DialogResult.OK)
                        return;

                    selectedFile = new FileInfo(af.FileName);
                }
            }
            DataObject.MappingFileFullName = selectedFile.FullName;
        }

        private void SkipToStep4_Click(object sender, RoutedEventArgs e)
        {
            Controller.NavigateToLink("SelectLabelAttributesPage");
        }

        private void DataObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the two properties that decide the mapping source invalidate the mapping and
            // the later pages.
            if (string.Equals("UseExistingMappingFile", e.PropertyName, StringComparison.Ordinal) ||
                string.Equals("MappingFileFullName", e.PropertyName, StringComparison.Ordinal))
            {
                Controller.DisableFollowingNavigationLinks();
                Controller.EnableNextLink();
                // Clearing the mapping makes the next validation rebuild it from the current
                // choice.
                DataObject.Mapping = null;

                // Make navigation links clickable if needed.
                Controller.EnableLink("ReviewLabelsAndPointsPage");
                Controller.EnableLink("ReviewRenamingPage");
                Controller.EnableLink("ReviewAttributeValuesPage");
                Controller.EnableLink("SelectLabelAttributesPage");

                // Check if the mapping page was already accessed (then a modification is only relevant if it occured after that point).
                if (nextPagesEnabled)
                {
                    nextPagesEnabled = false;

                    // inform the user, that changing the data model info makes it necessary to redo the following steps
                    Properties.TaskDialogs.GetTaskDialog(Properties.TaskDialogs.Structure_DataHasChanged).Show();
                }
            }
        }

        /// <summary>
        /// Handles navigation away from this page.
        /// </summary>
        private void Controller_PreviewNavigated(object sender, Autodesk.Map.IM.Forms.WpfControls.Navigation.NavigationLink.NavigatedEventArgs e)
        {
            // importing a mapping file for another data model will show an error only after a mapping has been created (else there might be something to undo)
            if (mappingFileNotForDataModel)
            {
                // Any answer other than Yes cancels the navigation, so the user stays on this page
                // with the mismatching mapping.
                if (Properties.TaskDialogs.GetTaskDialog(Properties.TaskDialogs.Structure_DifferentDataModel).Show() != Autodesk.Map.IM.Forms.WpfControls.DialogButton.Yes)
                {
                    e.Handled = true; // Cancel navigation.
                }
            }
        }
    }
}
