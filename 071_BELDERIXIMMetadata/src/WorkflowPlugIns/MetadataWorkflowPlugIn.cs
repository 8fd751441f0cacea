/*
 * Provides an "assign metadata" workflow that runs on the client. It first checks the licence, a
 * connected map and that at least one feature class is metadata-enabled. It then shows a container
 * holding a metadata combo box and a feature selection limited to those classes. Nothing is
 * written while the container is open: WorkflowContainer_Closed finds both controls by their
 * string keys in DataList and links each qualifying selected feature to the chosen metadata
 * record. The key constants must therefore match between creation and lookup.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.Metadata.Controllers;
using BELDERIX.IM.Metadata.Properties;
using BELDERIX.IM.Metadata.WorkflowPlugIns.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BELDERIX.IM.Metadata.WorkflowPlugIns
{
    public class MetadataWorkflowPlugIn:WorkflowPlugIn
    {

        /// <summary>
        /// DataList key for the combo control; WorkflowContainer_Closed uses the same constant to
        /// find it again.
        /// </summary>
        private const string CONTROLCHOOSEMETADATA = "chooseMetadata";
        private const string CONTROLFEATURESELECTION = "selectFeature";
        internal const string WORKFLOWNAMEPARENTNODEMD = "GBBT_METADATA";

        [WorkflowMethodDescription(nameof(Resources.mdAssignMetadata), nameof(Resources.wfAssignMetadata), "WorkflowNORLAVANGeneral_16.png", 15L, ParentWorkflowName = WORKFLOWNAMEPARENTNODEMD, IsSystem = true, Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Client)]
        public void wfAssignMetadata()
        {
            // If licence activation fails, the workflow ends without opening any UI.
            if (!this.LicenseAvailable()) return;
            var metadataEnabledFeatureClasses = GetMetadataEnabledFeatureClasses();

            // Passing true also requires the map to be connected; an empty class list shows a
            // message and aborts.
            if (!CheckWorkflowStartConditions(Document, true, metadataEnabledFeatureClasses))
                return;

            IWorkflowContainer workflowContainer = WorkflowContainerFactory.Create(
                WorkflowSupport,
                ContainerButtons.None,
                Resources.genModulName,
                autoFocus: false);

            var controlChooseMetadata = new WorkflowControlChooseMetadata(
                WorkflowSupport,
                CONTROLCHOOSEMETADATA,
                Resources.WorkflowsChooseMetadata,
                Resources.genSettingsThema,
                "wfSPchooseMetadata");
            // All database writes happen in this handler when the container closes, not in this
            // method.
            workflowContainer.Closed += WorkflowContainer_Closed;

            // The same metadata-enabled class list is passed for both class-list parameters of the
            // selection control.
            FeatureSelectionData featureSelectionData = new FeatureSelectionData(
                WorkflowSupport,
                metadataEnabledFeatureClasses,
                metadataEnabledFeatureClasses,
                CONTROLFEATURESELECTION,
                Resources.genSettingsThema);

            // The combo box is added first, so it appears above the feature selection.
            workflowContainer.AddUserControl(WorkflowUserControlFactory.Create(controlChooseMetadata));

            workflowContainer.AddUserControl(WorkflowUserControlFactory.Create(featureSelectionData));

            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(workflowContainer);
               
        }

        private List<Autodesk.Map.IM.Data.FeatureClass> GetMetadataEnabledFeatureClasses()
        {
            var metadataController = new MetadataController(Document.Connection);
            return metadataController.GetMetadataEnabledFeatureClasses();
        }

        private bool UserCancelledDialog(IWorkflowContainer workflowContainer)
        {
			// Any result other than OK, including Cancel or closing the window, hides the controls
			// and counts as cancelled.
			if (workflowContainer.DialogResult != DialogResult.OK)
			{
				WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
				return true;
			}
			return false;
        }

        private void WorkflowContainer_Closed(object sender, EventArgs e)
        {
			var workflowContainer = (IWorkflowContainer)sender;

			if (UserCancelledDialog(workflowContainer))
				return;

			// The hard cast expects the entry under this key to be the combo control. When nothing
			// is selected, the null-conditional gives null and the check below ends the handler.
			var selectedMetadataInfoDefinition = ((WorkflowControlChooseMetadata)workflowContainer.DataList[CONTROLCHOOSEMETADATA]).SelectedItem?.Tag as Models.MetadataInfoDefinition;

			var featureSelectionData = workflowContainer.DataList[CONTROLFEATURESELECTION] as FeatureSelectionData;

            if (selectedMetadataInfoDefinition == null || featureSelectionData == null)
                return;

            var controller = new MetadataController(Document.Connection);
            // Enabled class IDs are read again at close time. Features whose class is no longer
            // enabled are skipped, even though they were selectable at start.
            var metadataEnabledIdentifiers = controller.GetMetadataEnabledFeatureClasses().Select(elem => elem.ID);

            // SelectedFeatures is grouped, so each group's feature list is flattened and every
            // feature is checked on its own.
            foreach (var feature in featureSelectionData.SelectedFeatures.SelectMany(elem => elem.Value))
            {
                if (metadataEnabledIdentifiers.Contains(feature.FeatureClass.ID))
                {
                    controller.AddObjectToMetadata(feature.FID, selectedMetadataInfoDefinition.FID);
                }
            }

            // A utility feature may have an attribute part and a geometry part. Each non-null part
            // whose class is enabled is linked separately, so one utility feature can create zero,
            // one or two links. For example, an enabled attribute class with a non-enabled
            // geometry class gives exactly one AddObjectToMetadata call.
            foreach (var feature in featureSelectionData.SelectedUtilityFeatures.SelectMany(elem => elem.Value))
            {
                if (feature.AttrFeature != null && metadataEnabledIdentifiers.Contains(feature.AttrFeature.FeatureClass.ID))
                    controller.AddObjectToMetadata(feature.AttrFeature.FID, selectedMetadataInfoDefinition.FID);
                if (feature.GeomFeature != null && metadataEnabledIdentifiers.Contains(feature.GeomFeature.FeatureClass.ID))
                    controller.AddObjectToMetadata(feature.GeomFeature.FID, selectedMetadataInfoDefinition.FID);
            }

            WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();

        }

        /// <summary>
        /// A shared start check that needs no instance. It returns false before any container is
        /// created, so callers can simply return.
        /// </summary>
        internal static bool CheckWorkflowStartConditions(Document document, bool checkGraphic, List<Autodesk.Map.IM.Data.FeatureClass> metadataEnabledFeatureClasses)
        {
            if (checkGraphic && !document.Map.IsConnected(true))
                return false;

            // With no enabled classes, the user gets an information box instead of an empty
            // selection control.
            if (!metadataEnabledFeatureClasses.Any())
            {
                MessageBox.Show(Resources.WorkflowsNoFeatureClassesEnabledText, Resources.WorkflowsNoFeatureClassesEnabledTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        private bool LicenseAvailable()
		{
            var assembly = this.GetType().Assembly;
            // The product name comes from the plug-in assembly's AssemblyProduct attribute. The
            // title is null when ProductManager has no product under that name.
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

    }
}
