/*
 * Adds building geometry, an insurance record and a house entrance to a building that already
 * exists. Execute builds a workflow panel with one checkbox per element, a details group for each
 * and a "show form" checkbox. Change handlers enable or disable each details group to match its
 * checkbox, and a hidden data object reports completion once at least one element is checked.
 * StartInteraction reads the checkbox properties that Execute stored and validates the details,
 * returning early on any missing input. Inside a draw burst it then lets the user pick the
 * building on the map and digitizes each checked element onto that building. Execute must run
 * before StartInteraction, because StartInteraction returns at once while those properties are
 * null.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Windows.Forms;

using Autodesk.Map.IM.API;
using Autodesk.Map.IM.Collections;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Edit;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

using Autodesk.Map.IM.Forms.BatchPlug;

using Autodesk.Map.IM.Forms.Windows.TreeView;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

using Autodesk.Map.IM.Workflows.Steps;
using BELDERIX.IM.CH.LandCH.Workflows.Base;

using Autodesk.Map.IM.API.Batch;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.Windows;

using BELDERIX.IM.CH.LandCH.Properties;



using BaseAcquisitionBuildingWorkflow = BELDERIX.IM.CH.LandCH.Workflows.Base.BaseAcquisitionBuildingWorkflow;

namespace BELDERIX.IM.CH.LandCH.Workflows
{
#pragma warning disable 618

    /// <summary>
    /// Builds on BaseAcquisitionBuildingWorkflow, which supplies the data object factories, the
    /// group box state helpers and the Digitize methods used below.
    /// </summary>
    internal class AddBuildingElement : BaseAcquisitionBuildingWorkflow
    {
        #region Nested Class

        /// <summary>
        /// A workflowdata wich is only used as a trigger for the next step.
        /// </summary>
        [Autodesk.Map.IM.Workflows.Forms.WorkflowUserControl(null, null)]
        private class DummyWorkflowData : WorkflowData
        {
            #region Fields

            /// <summary>
            /// These hold the same CheckBoxData instances that the panel shows, so DataComplete
            /// reads the live check state rather than a copy taken at construction.
            /// </summary>
            private CheckBoxData addBuildingGeometryData;
            private CheckBoxData addBuildingInsuranceData;
            private CheckBoxData addHouseEntranceData;

            #endregion

            #region Ctor

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="workflowSupport">basis informations for the <see cref="Autodesk.Map.IM.Workflows.WorkflowContainer"/></param>
            /// <param name="key">id of this data object</param>
            /// <param name="settingsThema">settings thema of this data object</param>
            /// <param name="settingsKey">settings key of this data object</param>
            /// <param name="addBuildingGeometryData">AddBuildingGeometry <see cref="CheckBoxData" /></param>
            /// <param name="addBuildingInsuranceData">AddBuildingInsurance <see cref="CheckBoxData" /></param>
            /// <param name="addHouseEntranceData">AddHouseEntrance <see cref="CheckBoxData" /></param>
            /// <exception cref="System.ArgumentNullException">
            /// addBuildingGeometryData has a null value.
            /// or
            /// addBuildingInsuranceData has a null value.
            /// or
            /// addHouseEntranceData has a null value.
            /// </exception>
            internal DummyWorkflowData(WorkflowSupport workflowSupport, string key, string settingsThema, string settingsKey, CheckBoxData addBuildingGeometryData,
                CheckBoxData addBuildingInsuranceData, CheckBoxData addHouseEntranceData) : base(workflowSupport, key, settingsThema, settingsKey)
            {
                // Rejecting nulls here lets DataComplete dereference the three fields without
                // checks of its own.
                if (addBuildingGeometryData == null)
                {
                    throw new ArgumentNullException("addBuildingGeometryData");
                }
                if (addBuildingInsuranceData == null)
                {
                    throw new ArgumentNullException("addBuildingInsuranceData");
                }
                if (addHouseEntranceData == null)
                {
                    throw new ArgumentNullException("addHouseEntranceData");
                }

                this.addBuildingGeometryData = addBuildingGeometryData;
                this.addBuildingInsuranceData = addBuildingInsuranceData;
                this.addHouseEntranceData = addHouseEntranceData;
            }

            #endregion

            #region OverrideMethods

            /// <summary>
            /// Each checkbox has a single item, so CheckedItems.Length == 1 means it is ticked. The
            /// result is true when at least one of the three is ticked: with only insurance ticked
            /// the count is 1 and the result is true; with none ticked it is 0, so the next step is
            /// not triggered. The show form checkbox is not counted.
            /// </summary>
            public override bool DataComplete
            {
                get
                {
                    // Despite its name, this counter totals all three element checkboxes, not only
                    // the geometry one.
                    int geometryCheckCount = 0;

                    if (addBuildingGeometryData.CheckedItems != null && addBuildingGeometryData.CheckedItems.Length == 1)
                    {
                        geometryCheckCount++;
                    }


                    if (addBuildingInsuranceData.CheckedItems != null && addBuildingInsuranceData.CheckedItems.Length == 1)
                    {
                        geometryCheckCount++;
                    }

                    if (addHouseEntranceData.CheckedItems != null && addHouseEntranceData.CheckedItems.Length == 1)
                    {
                        geometryCheckCount++;
                    }
                    if(geometryCheckCount > 0)
                        return true;
                    return false;
                }
            }

            /// <summary>
            /// The hidden object is created with null settings thema and key, so it has nothing to
            /// load or store and both overrides are left empty.
            /// </summary>
            public override void RetrieveSettings()
            {
            }

            public override void SaveSettings()
            {
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// The settings keys name where each control's state is stored between sessions; they are
        /// kept apart from the data object keys below.
        /// </summary>
        private const string AddBuildingGeometrySettingsKey = "AddBuildingGeometry";
        private const string BuildingGeometrySettingsKey = "BuildingGeometry";
        private const string AddBuildingInsuranceSettingsKey = "AddBuildingInsurance";
        private const string InsuranceInformationSettingsKey = "InsuranceInformation";
        private const string AddHouseEntranceSettingsKey = "AddHouseEntrance";
        private const string HouseEntranceInformationSettingsKey = "HouseEntranceInformation";
        private const string ShowFormSettingsKey = "AddBuildingShowForm";

        /// <summary>
        /// These keys identify the data objects inside the container's DataList, and the group box
        /// helpers look controls up by them, for example AddBuildingGeometryKey in
        /// SetBuildingGeometryGroupBoxState.
        /// </summary>
        private const string DummyDataObjectKey = "DummyDataObjectKey";
        private const string AddBuildingGeometryKey = "AddBuildingGeometryKey";
        private const string BuildingGeometryKey = "BuildingGeometryKey";
        private const string AddBuildingInsuranceKey = "AddBuildingInsuranceKey";
        private const string InsuranceInformationKey = "InsuranceInformationKey";
        private const string AddHouseEntranceKey = "AddHouseEntranceKey";
        private const string HouseEntranceInformationKey = "HouseEntranceInformationKey";
        private const string ShowFormKey = "AddBuildingShowFormKey";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workflowSupport">
        /// basis information for the <see cref="Autodesk.Map.IM.Workflows.WorkflowContainer"/>
        /// </param>
        internal AddBuildingElement(WorkflowSupport workflowSupport) : base(workflowSupport) { }

        /// <summary>
        /// Execute the logic
        /// </summary>
        protected override void Execute()
        {
            // A new container is built on every run, so all controls below belong to this run
            // only.
            var workflowContainer = BuildWorkflowContainer();

            #region Building Geometry

            // Add checkbox for adding Building Geometry
            var addBuildingGeometryCheckBoxData = new CheckBoxData.DataItem[1];
            // The single item starts in the Checked state with the value 1.
            addBuildingGeometryCheckBoxData[0] = new CheckBoxData.DataItem(Resources.AddBuildingGeometry, 1, true, CheckState.Checked);
            var addBuildingGeometryData = CreateCheckBoxDataObject(AddBuildingGeometryKey, string.Empty, false, AddBuildingGeometrySettingsKey,
                addBuildingGeometryCheckBoxData, OnAddBuildingGeometry_DataChanged);
            workflowContainer.AddUserControl(addBuildingGeometryData);
            // The inherited property keeps the checkbox data for StartInteraction. If Data were
            // not a CheckBoxData, the as-cast would leave it null and StartInteraction would
            // return without doing anything.
            CheckBoxGeometryDataObject = addBuildingGeometryData.Data as CheckBoxData;

            // Checkbox to add building geometry with selected building type
            var buildingTypeDataObject = CreateBuildingTypeDataObject(BuildingGeometryKey, Resources.BuildingGeometry, BuildingGeometrySettingsKey, GetBuildingTypes(true), true);
            workflowContainer.AddUserControl(buildingTypeDataObject);

            #endregion

            #region Insurance

            // Checkbox to add insurance
            var addInsuranceCheckBoxData = new CheckBoxData.DataItem[1];
            addInsuranceCheckBoxData[0] = new CheckBoxData.DataItem(Resources.BuildingAddInsurance, 1, true, CheckState.Checked);
            var addInsuranceData = CreateCheckBoxDataObject(AddBuildingInsuranceKey, string.Empty, false, AddBuildingInsuranceSettingsKey,
                addInsuranceCheckBoxData, OnAddBuildingInsurance_DataChanged);
            workflowContainer.AddUserControl(addInsuranceData);
            CheckBoxInsuranceDataObject = addInsuranceData.Data as CheckBoxData;

            // Insurance information with organisation
            var insuranceInformationDataObject = CreateInsuranceInformationDataObject(InsuranceInformationKey, InsuranceInformationSettingsKey, null);
            workflowContainer.AddUserControl(insuranceInformationDataObject);

            #endregion

            #region Entrance

            var addHouseEntranceCheckBoxData = new CheckBoxData.DataItem[1];
            addHouseEntranceCheckBoxData[0] = new CheckBoxData.DataItem(Resources.AddHouseEntrance, 1, true, CheckState.Checked);
            var addHouseEntranceData = CreateCheckBoxDataObject(AddHouseEntranceKey, string.Empty, false, AddHouseEntranceSettingsKey,
                addHouseEntranceCheckBoxData, OnAddHouseEntrance_DataChanged);
            workflowContainer.AddUserControl(addHouseEntranceData);
            CheckBoxEntranceDataObject = addHouseEntranceData.Data as CheckBoxData;

            // StartInteraction reads this group's Content1 as the entrance number, Content2 as the
            // EDID and the selected item's Tag as the location.
            var houseEntranceInformationDataObject = CreateHouseEntranceInformationDataObject(HouseEntranceInformationKey, HouseEntranceInformationSettingsKey);
            workflowContainer.AddUserControl(houseEntranceInformationDataObject);

            #endregion

            #region Show Form

            // Checkbox to show form
            var showFormCheckBoxData = new CheckBoxData.DataItem[1];
            showFormCheckBoxData[0] = new CheckBoxData.DataItem(Resources.ShowForm, 1, true, CheckState.Checked);
            // The show form checkbox has no change handler and no field of its own; its state
            // reaches the Digitize calls through the inherited ShowForm property.
            var showFormData = CreateShowFormDataObject(ShowFormKey, string.Empty, false, ShowFormSettingsKey, showFormCheckBoxData);
            workflowContainer.AddUserControl(showFormData);

            #endregion

            // Use the dummy data object to trigger the next step and identify that user has to select a foreign feature on the map.
            var dummyData = new DummyWorkflowData(WorkflowSupport, DummyDataObjectKey, null, null, (CheckBoxData)addBuildingGeometryData.Data, 
                (CheckBoxData)addInsuranceData.Data, (CheckBoxData)addHouseEntranceData.Data);
            // The object is added as workflow data rather than as a user control, which matches
            // its WorkflowUserControl(null, null) attribute, so it takes part in completion
            // without adding anything to the panel.
            workflowContainer.AddWorkflowData(dummyData);

            // Show the workflow container
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(workflowContainer);

            // Set the enabled state of the groupBox
            SetBuildingGeometryGroupBoxState(workflowContainer.DataList);
            // The group states are set after the container is shown, so the details groups match
            // the initial checkbox states before any DataChanged event fires.
            SetInsuranceInformationGroupBoxState(workflowContainer.DataList, AddBuildingInsuranceKey);
            SetHouseEntranceInformationGroupBoxState(workflowContainer.DataList, AddHouseEntranceKey);
        }

        /// <summary>
        /// Reads the three sections in order: geometry, insurance, entrance. Any missing required
        /// input ends the method silently before the map selection. For example, with insurance
        /// ticked and an empty organisation name, it returns even when the geometry input is valid.
        /// </summary>
        protected override void StartInteraction(object sender, InteractionEventArgs e)
        {
            #region Geometry

            // A null checkbox object or null CheckedItems ends the interaction here, because
            // Execute has not set up the panel in that case.
            bool checkGeometryCreation = false;
            if (CheckBoxGeometryDataObject != null && CheckBoxGeometryDataObject.CheckedItems != null)
            {
                checkGeometryCreation = CheckBoxGeometryDataObject.CheckedItems.Length == 1;
            }
            else
            {
                return;
            }

            var buildingTypeDataObject = BuildingTypeDataObject;
            DomainEntry selectedBuildingType = null;
            // The SingleObject default and the null type are only replaced when geometry is
            // requested; when it is not, neither value is used later.
            BuildingTopic buildingTopic = BuildingTopic.SingleObject;

            if (checkGeometryCreation)
            {
                if (buildingTypeDataObject != null)
                {
                    if (buildingTypeDataObject.SelectedItem != null)
                    {
                        // The cast assumes the Tag format set through GetBuildingTypes; a Tag of
                        // another type throws InvalidCastException here.
                        var buildingTopicTyp = (KeyValuePair<BuildingTopic, DomainEntry>)buildingTypeDataObject.SelectedItem.Tag;
                        buildingTopic = buildingTopicTyp.Key;
                        selectedBuildingType = buildingTopicTyp.Value;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            #endregion

            #region Building Insurance

            bool checkInsuranceCreation = false;
            if (CheckBoxInsuranceDataObject != null && CheckBoxInsuranceDataObject.CheckedItems != null)
            {
                checkInsuranceCreation = CheckBoxInsuranceDataObject.CheckedItems.Length == 1;
            }
            else
            {
                return;
            }

            var insuranceInformationDataObject = InsuranceInformationDataObject;
            string organisationName = null;
            if (checkInsuranceCreation)
            {
                if (insuranceInformationDataObject != null)
                {
                    // The first item of the insurance group holds the organisation name; an empty
                    // or null name stops the interaction.
                    if (!string.IsNullOrEmpty(insuranceInformationDataObject.Items[0].Value))
                    {
                        organisationName = insuranceInformationDataObject.Items[0].Value;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            #endregion

            #region Building Entrance

            bool checkEntranceCreation = false;
            if (CheckBoxEntranceDataObject != null && CheckBoxEntranceDataObject.CheckedItems != null)
            {
                checkEntranceCreation = CheckBoxEntranceDataObject.CheckedItems.Length == 1;
            }
            else
            {
                return;
            }

            string entranceNumber = null;
            // The EDID stays null when Content2 is empty, so the entrance is digitized without an
            // EDID.
            long? edid = null;
            // -1 means no location. It is passed on only when the entrance is not requested.
            long locationFID = -1;
            var houseEntranceInformationDataObject = HouseEntranceInformationDataObject;

            if (checkEntranceCreation)
            {
                if (houseEntranceInformationDataObject != null)
                {
                    // The entrance number and EDID are optional; only the location is
                    // required.
                    if (!string.IsNullOrEmpty(houseEntranceInformationDataObject.Content1))
                    {
                        entranceNumber = houseEntranceInformationDataObject.Content1;
                    }
                    if (!string.IsNullOrEmpty(houseEntranceInformationDataObject.Content2))
                    {
                        // Content2 is the EDID; text that is not a number within the Int64
                        // range ends the interaction, as a missing location does.
                        long parsedEdid;
                        if (!long.TryParse(houseEntranceInformationDataObject.Content2, out parsedEdid))
                        {
                            return;
                        }
                        edid = parsedEdid;
                    }
                    if (houseEntranceInformationDataObject.SelectedItem != null)
                    {
                        // The Tag is a pair of longs; only its Key, the location feature id, is
                        // used, and the Value is ignored.
                        locationFID = ((KeyValuePair<long, long>)houseEntranceInformationDataObject.SelectedItem.Tag).Key;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            #endregion

            // Disposing the burst ends it on every exit path, including a cancelled selection and
            // an exception thrown by a Digitize call.
            using (HelperInstance.InitiateDrawBurst())
            {
                // Map selection happens only after all inputs are validated, so the user is never
                // asked to pick a building for input that would be rejected.
                BELDERIX.IM.CH.LandCH.API.BuBuilding building = SelectExistingBuilding();
                if (building == null)
                {
                    return;
                }

                // Draw building geometry
                if (checkGeometryCreation)
                {
                    // The elements are added in a fixed order (geometry, insurance, entrance), all
                    // to the same selected building.
                    DigitizeBuildingGeometry(building, buildingTopic, selectedBuildingType, ShowForm);
                }

                // Digitize insurance
                if (checkInsuranceCreation)
                {
                    // Insurance is digitized only when its checkbox is ticked; organisationName is
                    // not null here because that was checked above.
                    DigitizeBuildingInsurance(building, organisationName, ShowForm);
                }

                // Digitize entrance
                if (checkEntranceCreation)
                {
                    // locationFID still holds -1 only when the entrance is not requested, so this
                    // call always receives a selected location.
                    DigitizeBuildingEntrance(building, entranceNumber, edid, locationFID, ShowForm);
                }
            }
        }

        /// <summary>
        /// Called when the interaction ends, so an organisation filled in during the interaction is
        /// taken into the insurance data.
        /// </summary>
        protected override void EndInteraction(object sender, InteractionEventArgs e)
        {
            // Update the insurance information data if inserted by "Search organisation" button
            InsuranceInformationDataChanged();
        }

        #region Event Handlers

        /// <summary>
        /// Re-reads the geometry checkbox from the data list each time it changes and enables or
        /// disables the building type group.
        /// </summary>
        private void OnAddBuildingGeometry_DataChanged(WorkflowData data, EventArgs e)
        {
            SetBuildingGeometryGroupBoxState(data.DataList);
        }

        /// <summary>
        /// Passes the insurance checkbox key so the base helper can find that checkbox in the same
        /// data list.
        /// </summary>
        private void OnAddBuildingInsurance_DataChanged(WorkflowData data, EventArgs e)
        {
            SetInsuranceInformationGroupBoxState(data.DataList, AddBuildingInsuranceKey);
        }

        /// <summary>
        /// Does the same for the house entrance group, using AddHouseEntranceKey.
        /// </summary>
        private void OnAddHouseEntrance_DataChanged(WorkflowData data, EventArgs e)
        {
            SetHouseEntranceInformationGroupBoxState(data.DataList, AddHouseEntranceKey);
        }

        #endregion

        /// <summary>
        /// Set the enabled state of the BuildingGeometryGroupBox.
        /// </summary>
        /// <param name="dataList">
        /// <see cref="WorkflowDataList"/> to get the data from.
        /// </param>
        private void SetBuildingGeometryGroupBoxState(WorkflowDataList dataList)
        {
            // With a null list, a missing key, no building type object or null CheckedItems, the
            // enabled state is left unchanged.
            if (dataList != null)
            {
                if (dataList.ContainsKey(AddBuildingGeometryKey) && BuildingTypeDataObject != null)
                {
                    CheckBoxData geometryCheckBoxData = dataList[AddBuildingGeometryKey] as CheckBoxData;
                    if (geometryCheckBoxData != null && geometryCheckBoxData.CheckedItems != null)
                    {
                        // The type selection is enabled exactly when the single geometry item is
                        // ticked.
                        BuildingTypeDataObject.ControlEnabled = geometryCheckBoxData.CheckedItems.Length == 1;
                    }
                }
            }
        }

        /// <summary>
        /// Select the existing building.
        /// </summary>
        /// <returns>the selected building or null if the selection was cancelled</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private BELDERIX.IM.CH.LandCH.API.BuBuilding SelectExistingBuilding()
        {
            // Stays null when the user cancels the selection, which tells StartInteraction to
            // stop.
            BELDERIX.IM.CH.LandCH.API.BuBuilding building = null;

            #region Create Necessary API Objects and FeatureClasses to select and fill Building

            // Create FeatureClass objects to allow selecting existing building
            FeatureClass buildingInsuranceFC = Document.Connection.FeatureClasses["LM_BU_BUILD_INSURANCE_TBL"];
            // Each table is looked up before any map interaction, so a missing table throws
            // InvalidDataModelException naming it, and the user is not asked to select anything.
            if (buildingInsuranceFC == null)
            {
                throw new InvalidDataModelException("LM_BU_BUILD_INSURANCE_TBL");
            }

            FeatureClass buildingEntranceFC = Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"];
            if (buildingEntranceFC == null)
            {
                throw new InvalidDataModelException("LM_BU_HOUSE_ENTRANCE");
            }

            FeatureClass buildingEntranceTableFC = Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE_TBL"];
            if (buildingEntranceTableFC == null)
            {
                throw new InvalidDataModelException("LM_BU_HOUSE_ENTRANCE_TBL");
            }

            FeatureClass landCoverFC = Document.Connection.FeatureClasses["LM_LC_SURFACE"];
            if (landCoverFC == null)
            {
                throw new InvalidDataModelException("LM_LC_SURFACE");
            }

            FeatureClass singleObjectFC = Document.Connection.FeatureClasses["LM_SO_SINGLE_OBJECT"];
            if (singleObjectFC == null)
            {
                throw new InvalidDataModelException("LM_SO_SINGLE_OBJECT");
            }

            FeatureClass geometrySchemaPointFC = Document.Connection.FeatureClasses["LM_SO_POINT_ELEMENT"];
            if (geometrySchemaPointFC == null)
            {
                throw new InvalidDataModelException("LM_SO_POINT_ELEMENT");
            }

            FeatureClass geometrySchemaLineFC = Document.Connection.FeatureClasses["LM_SO_LINE_ELEMENT"];
            if (geometrySchemaLineFC == null)
            {
                throw new InvalidDataModelException("LM_SO_LINE_ELEMENT");
            }

            FeatureClass geometrySchemaSurfaceFC = Document.Connection.FeatureClasses["LM_SO_SURFACE_ELEMENT"];
            if (geometrySchemaSurfaceFC == null)
            {
                throw new InvalidDataModelException("LM_SO_SURFACE_ELEMENT");
            }

            FeatureClass geometrySchemaSurfaceLFC = Document.Connection.FeatureClasses["LM_SO_SURFACE_ELEMENT_L"];
            if (geometrySchemaSurfaceLFC == null)
            {
                throw new InvalidDataModelException("LM_SO_SURFACE_ELEMENT_L");
            }

            // These are the classes whose features count as a direct pick of the building,
            // including its label, insurance, entrance and geometry element tables.
            List<FeatureClass> parentFeatureClasses = new List<FeatureClass>();
            parentFeatureClasses.Add(MainFeatureClass);
            parentFeatureClasses.Add(MainLabelFeatureClass);
            parentFeatureClasses.Add(buildingInsuranceFC);
            parentFeatureClasses.Add(buildingEntranceFC);
            parentFeatureClasses.Add(buildingEntranceTableFC);
            parentFeatureClasses.Add(landCoverFC);
            parentFeatureClasses.Add(geometrySchemaPointFC);
            parentFeatureClasses.Add(geometrySchemaLineFC);
            parentFeatureClasses.Add(geometrySchemaSurfaceFC);
            parentFeatureClasses.Add(geometrySchemaSurfaceLFC);

            // Single objects are accepted as a pick as well, but they are resolved to their parent
            // building in the loop below.
            List<FeatureClass> foreignFeatureClasses = new List<FeatureClass>();
            foreignFeatureClasses.Add(MainFeatureClass);
            foreignFeatureClasses.Add(singleObjectFC);

            #endregion

            Feature parentFeature;
            // The loop repeats until the user picks a usable feature or cancels.
            while (true)
            {
                parentFeature = HelperInstance.SelectParentFeatureFromMap(parentFeatureClasses, foreignFeatureClasses, LandCoverTopology, Resources.CommandMessageSelectExistingBuilding);
                // A null result means the user cancelled the selection.
                if (parentFeature == null)
                {
                    return null;
                }
                // If user selected a single object, reselect one of the parentfeatures specified in the list above.
                if (parentFeature.FeatureClass == singleObjectFC)
                {
                    Feature resultFeature;
                    string message;

                    List<FeatureClass> previousSelectableFC = new List<FeatureClass>();
                    previousSelectableFC.Add(MainFeatureClass);

                    // For a single object, GetParentFeature searches only MainFeatureClass. If no
                    // parent is found, it returns null and fills message with the reason.
                    resultFeature = LandCHHelper.GetParentFeature(parentFeature, previousSelectableFC, out message);
                    if (resultFeature != null)
                    {
                        parentFeature = resultFeature;
                        break;
                    }
                    else
                    {
                        // The reason is shown on the command line and the loop asks for a new
                        // selection instead of failing.
                        HelperInstance.ShowMessageCommandlineToUser(message);
                    }
                }
                else
                {
                    break;
                }
            }

            // The building wrapper is built from whichever feature was finally accepted, either a
            // direct pick or the resolved parent of a single object.
            building = new BELDERIX.IM.CH.LandCH.API.BuBuilding(parentFeature);
            return building;
        }
    }
}
