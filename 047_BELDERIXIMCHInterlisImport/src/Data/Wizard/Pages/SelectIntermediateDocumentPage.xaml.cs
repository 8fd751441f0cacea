/*
 * A wizard page where the user picks an intermediate document and the wizard checks it before
 * moving on. InitUI hides the finish and help buttons, sorts the list by Name and subscribes to
 * the data object's PropertyChanged event, which CleanUpUI unsubscribes. Validation requires an
 * open connection with the intermediate data model at a sufficient version, the project document's
 * coordinate system, table privileges and no job support. Changing the selection clears the import
 * project, structure and filter that depended on the previous document.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.CH.InterlisImport.Structure;
using System.Collections.Generic;
using ComponentModel = System.ComponentModel;
using System;
using System.ComponentModel;

namespace BELDERIX.IM.CH.InterlisImport.Data.Wizard.Pages
{
    /// <summary>
    /// Interaction logic for SelectIntermediateDocumentPage.xaml
    /// </summary>
    public partial class SelectIntermediateDocumentPage : BasePage
    {
        /// <summary>
        /// Initializes a new instance of the SelectIntermediateDocumentPage class.
        /// </summary>
        public SelectIntermediateDocumentPage() { }

        /// <summary>
        /// Gets the UI data object.
        /// </summary>
        public InterlisDataImportDataObject DataObject
        {
            // Hard cast of the DataContext, so a DataContext of any other type throws here.
            get { return (InterlisDataImportDataObject)DataContext; }
        }

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        public override void InitUI()
        {
            Controller.HideButton("FinishButton");
            Controller.HideButton("HelpButton");

            // Removed again in CleanUpUI; without that pairing the data object would keep this
            // page alive and keep calling the handler.
            DataObject.PropertyChanged += DataObject_PropertyChanged;

            // The list is sorted ascending by Name only when its collection view supports sorting.
            if (IntermediateDocuments.Items.CanSort)
            {
                IntermediateDocuments.Items.SortDescriptions.Add(new ComponentModel.SortDescription("Name", ListSortDirection.Ascending));
            }           
        }

        /// <summary>
        /// Clean up this page's UI.
        /// </summary>
        public override void CleanUpUI()
        {
            DataObject.PropertyChanged -= DataObject_PropertyChanged;
            base.CleanUpUI();
        }

        /// <summary>
        /// Overrides the OnValidateSemanticalErrorsAndWarnings.
        /// </summary>
        /// <param name="validationErrors">The error message.</param>
        /// <param name="validationWarnings">The warning messages.</param>
        protected override void OnValidateSemanticalErrorsAndWarnings(
            ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
            // Declared outside the try so the finally block can close it.
            TBConnection intermediateDocumentConnection = null;
            try
            {
                if (DataObject.IntermediateDocument != null)
                {
                    DMCodeNumber dmCode = new DMCodeNumber(ImportInterlisPlugIn.INTERMEDIATE_DM_CODE);
                    bool valid = false;
                    intermediateDocumentConnection = DataObject.IntermediateDocumentConnection;
                    // A closed connection gets the same invalid-document error as one that lacks
                    // the data model.
                    if (intermediateDocumentConnection.IsOpen)
                    {
                        foreach (DMCode dm in intermediateDocumentConnection.DataModelCodes)
                        {
                            // The document is valid only if one of its data model codes equals the
                            // intermediate code and that model's version is at least the structure
                            // version; an equal version gives CompareTo 0 and passes.
                            if (dm.Code.Equals(dmCode) && intermediateDocumentConnection.Versions[dmCode].VersionNumber.CompareTo(CreateStructurePlugIn.InterlisStructureVersion) >= 0)
                            {
                                valid = true;
                                break;
                            }
                        }

                        if (valid)
                        {
                            // A coordinate system mismatch is reported alone; privileges and job
                            // support are then not checked.
                            if (!Autodesk.Map.IM.Collections.Generic.EqualityComparers.DefaultEqualityComparer<Autodesk.Map.IM.Graphic.ICsDescription>.Instance.Equals(DataObject.Document.Connection.DefaultCoordinateSystem, DataObject.IntermediateDocumentConnection.DefaultCoordinateSystem))
                            {
                                validationErrors.Add(Properties.Resources.SelectedIntermediateDocumentNotSameCoordinateSystem);
                            }
                            else
                            {
                                string message;
                                // On failure the method's out message is reported as the error
                                // text.
                                if (ImportInterlisPlugIn.CheckILITablesPrivileges(DataObject.IntermediateDocumentConnection, out message))
                                {
                                    if (intermediateDocumentConnection.IsJobEnabled)    //async jobs prevent the data model from being updated (e.g. class topology added)
                                    {
                                        validationErrors.Add(Properties.Resources.SelectedIntermediateDocumentIsJobEnabled);
                                    }
                                }
                                else
                                {
                                    validationErrors.Add(message);
                                }
                            }
                        }
                        else
                        {
                            validationErrors.Add(Properties.Resources.SelectedIntermediateDocumentIsInvalid);
                        }
                    }
                    else
                    {
                        validationErrors.Add(Properties.Resources.SelectedIntermediateDocumentIsInvalid);
                    }
                }
                else
                {
                    validationErrors.Add(Properties.Resources.NoIntermediateDocumentSelected);
                }
            }
            finally
            {
                // The connection is closed only when the error list is not empty, and that count
                // includes errors already in it when passed in. It stays open when there are no
                // errors, so later pages can use it. It is also left open when the intermediate
                // document has the same name as the project document.
                if ((validationErrors.Count > 0) && (DataObject.IntermediateDocument != null) && !string.Equals(DataObject.IntermediateDocument.Name, DataObject.Document.Name))
                {
                    // Closing here is only possible since the Intermediate Document only references the Project Document.
                    intermediateDocumentConnection.Close();
                }
            }
        }

        private void DataObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Read before the links are disabled below, so it reflects the state before this
            // change.
            bool wasFollowingLinksEnabled = Controller.AreFollowingLinksEnabled();

            if (string.Equals("IntermediateDocument", e.PropertyName, System.StringComparison.Ordinal))
            {
                Controller.DisableFollowingNavigationLinks();
                Controller.EnableNextLink();

                // Existing import project may not be available.
                DataObject.UseExistingImportProject = false;
                // The import project, structure and filter all depend on the chosen document, so
                // they are cleared to force the later pages to be redone.
                DataObject.NewImportProjectName = null;
                DataObject.ImportProject = null;

                DataObject.InterlisStructure = null;

                DataObject.Filter.Reset();
            }

            // The data-changed dialog appears for any property change, not only the document
            // selection, whenever later pages were already reachable.
            if (wasFollowingLinksEnabled)
            {
                Properties.TaskDialogs.GetTaskDialog(Properties.TaskDialogs.Data_DataHasChanged).Show();
            }
        }
    }
}
