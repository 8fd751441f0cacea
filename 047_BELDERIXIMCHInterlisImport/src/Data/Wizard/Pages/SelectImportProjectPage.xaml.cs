/*
 * Code-behind of the page where the user names a new import project or picks a stored one. On
 * validation a new name must be non-empty, at most 255 characters and absent from the NAME column
 * of the ILI_IMPORT feature class on the intermediate connection. Existing mode requires a
 * selection, whose stored settings are then loaded into the data object.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.CH.InterlisImport.Properties;

namespace BELDERIX.IM.CH.InterlisImport.Data.Wizard.Pages
{
    public partial class SelectImportProjectPage : BasePage
    {
        public InterlisDataImportDataObject DataObject => (InterlisDataImportDataObject)DataContext;

        public override void InitUI()
        {
            Controller.HideButton("HelpButton");
            Controller.HideButton("FinishButton");

            if (ImportProjects.Items.CanSort)
            {
                ImportProjects.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            }

            // The radio buttons follow the data object, so returning to the page shows the mode
            // chosen before.
            rbCreateNew.IsChecked = !DataObject.UseExistingImportProject;
            rbUseExisting.IsChecked = DataObject.UseExistingImportProject;
        }

        protected override void OnValidateSemanticalErrorsAndWarnings(
            ref System.Collections.Generic.IList<string> validationErrors,
            ref System.Collections.Generic.IList<string> validationWarnings)
        {
            if (!DataObject.UseExistingImportProject)
            {
                if (string.IsNullOrEmpty(DataObject.NewImportProjectName))
                {
                    validationErrors.Add(Properties.Resources.NoNewImportProjectNameEntered);
                }
                else
                {
                    if (DataObject.NewImportProjectName.Length > 255)
                    {
                        validationErrors.Add(Properties.Resources.NewImportProjectNameTooLong);
                    }
                    else
                    {
                        var iliImportClass = DataObject.IntermediateDocumentConnection.FeatureClasses["ILI_IMPORT"];
                        // Single quotes are doubled to keep the quoted literal intact; example:
                        // Nord'Ost gives the filter NAME='Nord''Ost'. Any returned feature ID
                        // means the name is taken.
                        var ff = $"{"NAME"}='{DataObject.NewImportProjectName.Replace("'", "''")}'";
                        var fids = iliImportClass.GetFeatureIDs(ff);
                        if (fids.Length != 0)
                        {
                            validationErrors.Add(Properties.Resources.NewImportProjectNameAlreadyUsed);
                        }
                    }
                }
            }
            else
            {
                if (DataObject.ImportProject == null)
                {
                    validationErrors.Add(Properties.Resources.NoImportProjectSelected);
                }
                else
                {
                    // The chosen project's settings are copied into the data object during
                    // validation, replacing earlier values.
                    DataObject.LoadImportProjectSettings();
                }
            }
        }

        private void CreateNewImportProject_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            DataObject.UseExistingImportProject = false;
        }

        private void UseExistingImportProject_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            DataObject.UseExistingImportProject = true;
        }
    }
}
