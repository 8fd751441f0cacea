/*
 * Code-behind of a project selection page that starts in existing-project mode and checks the
 * choice when validated. Picking an existing project loads its stored settings into the shared
 * data object during validation; a new project only needs a non-empty name here.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.CH.InterlisImport.Properties;

namespace BELDERIX.IM.CH.InterlisImport.Data.Wizard.Pages
{
    public partial class SelectImportProjectContinuePage : BasePage
    {
        public InterlisDataImportDataObject DataObject => (InterlisDataImportDataObject)DataContext;

        public override void InitUI()
        {
            Controller.HideButton("HelpButton");

            // Forces existing-project mode each time the page is initialised, replacing the data
            // object's earlier choice.
            DataObject.UseExistingImportProject = true;

            if (ImportProjects.Items.CanSort)
            {
                ImportProjects.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            }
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
            }
            else
            {
                if (DataObject.ImportProject == null)
                {
                    validationErrors.Add(Properties.Resources.NoImportProjectSelected);
                }
                else
                {
                    // Loading happens within validation, so the chosen project's validation and
                    // batch file options replace whatever the data object held.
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
