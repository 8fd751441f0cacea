/*
 * Splits a real estate parcel of an ownership property into two areas, each with its own property
 * record. Execute lets the user pick the property on the map and stores it, with its real estate
 * feature, in the owProperty and owRealEstate fields. It then builds a panel with a numbering
 * domain and a number for each of two new properties. StartInteraction reads the panel and passes
 * the values to DigitizeRealEstateAndCentroids. That method digitizes a split line and then calls
 * DigitizeRealEstatePropertyCentroid once per area, where the reuse checkbox decides whether the
 * first area keeps the old property record. DataChanged handlers keep the first new number in step
 * with that checkbox and set error messages for duplicate or non-unique numbers.
 */
using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.API;
using BELDERIX.IM.CH.LandCH.Properties;
using BELDERIX.IM.CH.LandCH.Workflows.Base;
using BELDERIX.IM.CH.LandCH.Workflows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows
{
    /// <summary>
    /// Document, HelperInstance, SettingsThema, ShowForm, HasNoOrMultipleCentroids,
    /// GetNumberingDomains and IsNumberingDomainAndPropertyNumberUnique are not declared here, so
    /// they come from BaseAcquisitionWorkflow or its bases.
    /// </summary>
    internal class RealEstateSplit : BaseAcquisitionWorkflow
    {
        #region Fields

        // SettingsKeys
        private const string PropertyToSplitSettingsKey = "PropertyToSplit";
        /// <summary>
        /// Passed with SettingsThema to the reuse checkbox's CheckBoxData. The information panels
        /// are created with a null settings key instead.
        /// </summary>
        private const string ReusePropertyNumberSettingsKey = "ReusePropertyNumber";
        private const string NewProperty1SettingsKey = "NewProperty1";
        private const string NewProperty2SettingsKey = "NewProperty2";
        private const string ShowFormSettingsKey = "PropertyShowFormSplit";

        // DataKeys
        private const string PropertyToSplitKey = "PropertyToSplitKey";
        /// <summary>
        /// Data keys name the panel controls in the WorkflowDataList. StartInteraction, the
        /// validators and SetNewProperty1GroupBoxState look values up by these keys, so they must
        /// match the keys given at creation in Execute.
        /// </summary>
        private const string ReusePropertyNumberKey = "ReusePropertyNumberKey";
        private const string NewProperty1Key = "NewProperty1Key";
        private const string NewProperty2Key = "NewProperty2Key";
        private const string ShowFormKey = "PropertyShowFormKey";

        /// <summary>
        /// The property picked in Execute. Its number, type and numbering domain feed the new
        /// properties, and during digitizing it is either deleted or reused.
        /// </summary>
        private OwProperty owProperty;
        /// <summary>
        /// Filled by HasNoOrMultipleCentroids for the picked property. Its FID is the real estate
        /// feature deleted when the first area reuses the old property.
        /// </summary>
        private OwRealEstate owRealEstate;

        /// <summary>
        /// Cache for RealEstateTopology, filled on first successful access.
        /// </summary>
        private AreaTopology realEstateTopology;
        /// <summary>
        /// Re-entry guards for the two validators. Each is set while its check runs, so a nested
        /// call for the same panel returns without doing anything.
        /// </summary>
        private bool newProperty1DataIsChanging;
        private bool newProperty2DataIsChanging;
        #endregion

        #region Constructor

        internal RealEstateSplit(WorkflowSupport workflowSupport) : base(workflowSupport)
        {
        }

        #endregion

        #region Properties

        private OwProperty OwProperty
        {
            get { return owProperty; }
        }

        private OwRealEstate OwRealEstate
        {
            get { return owRealEstate; }
        }

        /// <summary>
        /// Looked up on every access rather than cached. A class missing from the data model throws
        /// InvalidDataModelException instead of returning null.
        /// </summary>
        private FeatureClass MainFeatureClass
        {
            get
            {
                FeatureClass mainFeatureClass = Document.Connection.FeatureClasses["LM_OW_PROPERTY"];
                if (mainFeatureClass == null) throw new InvalidDataModelException("LM_OW_PROPERTY");
                return mainFeatureClass;
            }
        }

        /// <summary>
        /// Same lookup pattern as MainFeatureClass. Centroids are digitized into this class and the
        /// old real estate feature is deleted from it.
        /// </summary>
        private FeatureClass RealEstateFeatureClass
        {
            get
            {
                FeatureClass realEstateFeatureClass = Document.Connection.FeatureClasses["LM_OW_REAL_ESTATE"];
                if (realEstateFeatureClass == null) throw new InvalidDataModelException("LM_OW_REAL_ESTATE");
                return realEstateFeatureClass;
            }
        }

        private FeatureClass MainLabelFeatureClass
        {
            get
            {
                FeatureClass labelFeatureClass = Document.Connection.FeatureClasses["LM_OW_PROPERTY_TBL"];
                if (labelFeatureClass == null) throw new InvalidDataModelException("LM_OW_PROPERTY_TBL");
                return labelFeatureClass;
            }
        }

        /// <summary>
        /// The as-cast gives null if LM_REAL_ESTATE is missing or is not an AreaTopology. In that
        /// case the access throws, and the next access tries the lookup again.
        /// </summary>
        private AreaTopology RealEstateTopology
        {
            get
            {
                if (realEstateTopology == null) realEstateTopology = Document.Connection.Topologies["LM_REAL_ESTATE"] as AreaTopology;
                if (realEstateTopology == null) throw new InvalidDataModelException("LM_REAL_ESTATE", InvalidDataModelException.Types.Topology);
                return realEstateTopology;
            }
        }
 
        #endregion

        #region Methods

        protected override void Execute()
        {
            // Repeats the map pick until the property passes the centroid check. Cancelling the
            // pick gives a null feature, which hides the panel and ends Execute before anything is
            // built.
            while (true)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(Resources.WorkflowFlyinChooseRealEstate);
                Feature feature = HelperInstance.SelectParentTopologyFeatureFromMap(MainFeatureClass, RealEstateTopology, true, Resources.CommandMessageChooseRealEstate);
                if (feature == null)
                {
                    WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                    return;
                }

                owProperty = new OwProperty(feature);
                string key;
                // Also fills owRealEstate and a message key. On rejection the keyed message is
                // shown, temporary highlights are cleared and the user picks again.
                if (HasNoOrMultipleCentroids(owProperty, out owRealEstate, out key))
                {
                    HelperInstance.ShowMessageCommandlineToUser(key);
                    HelperInstance.UnhighlightTemporaryTopologySurfaces();
                    continue;
                }
                break;
            }

            // One list of numbering domains feeds all three combo boxes. The picked property's own
            // domain is preselected in each, and the PROPERTY_NUMBER column length caps every text
            // box.
            ComboBoxData.DataItem[] dataItems = GetNumberingDomains();
            ComboBoxData.DataItem ownershipNumberDomain = GetNumberingDomainOfOwnershipProperty(owProperty, dataItems);
            int maximumPropertyStringLength = HelperInstance.GetAttributeLength("LM_OW_PROPERTY", "PROPERTY_NUMBER");

            IWorkflowContainer workflowContainer = BuildWorkflowContainer();

            // Read-only panel for the property being split. It shows the old number, is disabled
            // and not mandatory, and has no change handler.
            IWorkflowUserControl informationDataObject = CreateInformationDataObject(PropertyToSplitKey, Resources.PropertyToSplitTitle, Resources.NumberingDomain, Resources.PropertyNumber, 
                null, dataItems, ownershipNumberDomain, OwProperty.PropertyNumber, false, maximumPropertyStringLength, false, null);
            workflowContainer.AddUserControl(informationDataObject);

            // The reuse checkbox starts checked, so by default the first area keeps the old
            // property record and number.
            var dataItemsReuse = new CheckBoxData.DataItem[1];
            var dataItemReuse = new CheckBoxData.DataItem(Resources.ReuseOldPropertyNumber, 1, true, CheckState.Checked);
            dataItemsReuse.SetValue(dataItemReuse, 0);
            // The handler is attached after creation because CreateReusePropertyNumberDataObject
            // takes no delegate.
            IWorkflowUserControl existPropertyNumberDataObject = CreateReusePropertyNumberDataObject(ReusePropertyNumberKey, string.Empty, false, ReusePropertyNumberSettingsKey, dataItemsReuse);
            ((CheckBoxData)existPropertyNumberDataObject.Data).DataChanged += OnReusePropertyNumberDataObject_DataChanged;
            workflowContainer.AddUserControl(existPropertyNumberDataObject);

            // Both new-property panels are mandatory and start enabled and empty. Each change
            // handler revalidates both panels because the duplicate check compares them.
            IWorkflowUserControl newProperty1DataObject = CreateInformationDataObject(NewProperty1Key, Resources.NewProperty1Title, Resources.NumberingDomain, Resources.PropertyNumber,
                null, dataItems, ownershipNumberDomain, null, true, maximumPropertyStringLength, true, OnNewProperty1_DataChanged);
            workflowContainer.AddUserControl(newProperty1DataObject);

            IWorkflowUserControl newProperty2DataObject = CreateInformationDataObject(NewProperty2Key, Resources.NewProperty2Title, Resources.NumberingDomain, Resources.PropertyNumber,
                null, dataItems, ownershipNumberDomain, null, true, maximumPropertyStringLength, true, OnNewProperty2_DataChanged);
            workflowContainer.AddUserControl(newProperty2DataObject);

            // A second single checkbox, also checked by default, built through the inherited
            // CreateShowFormDataObject.
            var dataItemsShowForm = new CheckBoxData.DataItem[1];
            var dataItemShowForm = new CheckBoxData.DataItem(Resources.ShowForm, 1, true, CheckState.Checked);
            dataItemsShowForm.SetValue(dataItemShowForm, 0);
            IWorkflowUserControl showFormDataObject = CreateShowFormDataObject(ShowFormKey, string.Empty, false, ShowFormSettingsKey, dataItemsShowForm);
            workflowContainer.AddUserControl(showFormDataObject);

            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(workflowContainer);
            // Applies the initial reuse state once. With the default checked box, the first new
            // panel receives the old number and is disabled.
            SetNewProperty1GroupBoxState(workflowContainer.DataList);
        }

        protected override void StartInteraction(object sender, InteractionEventArgs e)
        {
            var dataList = e.Data as WorkflowDataList;
            // Clears the highlights left over from the selection step before digitizing starts.
            HelperInstance.UnhighlightTemporaryTopologySurfaces();

            // Reuse counts as on only when exactly one item is checked. A missing key or null
            // CheckedItems means off.
            CheckBoxData reusePropertyNumberData = null;
            bool reuseOldProperty = false;
            if (dataList.ContainsKey(ReusePropertyNumberKey))
            {
                reusePropertyNumberData = dataList[ReusePropertyNumberKey] as CheckBoxData;
                if (reusePropertyNumberData != null && reusePropertyNumberData.CheckedItems != null)
                {
                    reuseOldProperty = reusePropertyNumberData.CheckedItems.Length == 1;
                }
            }

            // -1 stands for no selected numbering domain and null for no number; both reach
            // digitizing unchanged. Tag is unboxed as long, so every combo item must carry a long
            // FID.
            InformationData newProperty1Data = null;
            long newProperty1_NumberingDomainFID = -1;
            string newProperty1_PropertyNumber = null;
            if (dataList.ContainsKey(NewProperty1Key))
            {
                newProperty1Data = dataList[NewProperty1Key] as InformationData;
                if (newProperty1Data.SelectedItem != null)
                {
                    newProperty1_NumberingDomainFID = (long)newProperty1Data.SelectedItem.Tag;
                }
                if (newProperty1Data.Content != null)
                {
                    newProperty1_PropertyNumber = newProperty1Data.Content;
                }
            }

            InformationData newProperty2Data = null;
            long newProperty2_NumberingDomainFID = -1;
            string newProperty2_PropertyNumber = null;
            if (dataList.ContainsKey(NewProperty2Key))
            {
                newProperty2Data = dataList[NewProperty2Key] as InformationData;
                if (newProperty2Data.SelectedItem != null)
                {
                    newProperty2_NumberingDomainFID = (long)newProperty2Data.SelectedItem.Tag;
                }
                if (newProperty2Data.Content != null)
                {
                    newProperty2_PropertyNumber = newProperty2Data.Content;
                }
            }

            // Values are passed in this order: first new property, second new property, reuse
            // flag, then the inherited ShowForm value.
            DigitizeRealEstateAndCentroids(newProperty1_NumberingDomainFID, newProperty1_PropertyNumber, newProperty2_NumberingDomainFID, newProperty2_PropertyNumber, reuseOldProperty, ShowForm);
        }

        protected override void EndInteraction(object sender, InteractionEventArgs e)
        {
            WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        /// <summary>
        /// Only removes temporary highlights; the isError flag does not change what happens.
        /// </summary>
        protected override void CleanUp(bool isError)
        {
            HelperInstance.UnhighlightTemporaryTopologySurfaces();
        }

        private void SetNewProperty1GroupBoxState(WorkflowDataList dataList)
        {
            if (dataList == null) throw new ArgumentNullException("dataList");

            // Nothing changes unless both controls exist and CheckedItems is non-null. Unchecking
            // re-enables the field but leaves the copied old number in it, so the user has to
            // overwrite it.
            if (dataList.ContainsKey(ReusePropertyNumberKey) && dataList.ContainsKey(NewProperty1Key))
            {
                CheckBoxData reusePropertyNumberData = dataList[ReusePropertyNumberKey] as CheckBoxData;
                if (reusePropertyNumberData != null && reusePropertyNumberData.CheckedItems != null)
                {
                    InformationData newProperty1Data = dataList[NewProperty1Key] as InformationData;
                    if (newProperty1Data != null)
                    {
                        if (reusePropertyNumberData.CheckedItems.Length == 1)
                        {
                            // Copying the old number makes the first new panel match the record
                            // that DigitizeRealEstatePropertyCentroid reuses when reuse is on.
                            newProperty1Data.Content = OwProperty.PropertyNumber;
                            newProperty1Data.ControlEnabled = false;
                        }
                        else
                        {
                            newProperty1Data.ControlEnabled = true;
                        }
                    }
                }
            }
        }

        private ComboBoxData.DataItem GetNumberingDomainOfOwnershipProperty(OwProperty owProperty, ComboBoxData.DataItem[] numberingDomains)
        {
            if (owProperty == null) throw new ArgumentNullException("owProperty");

            // A property without a numbering domain FID stops the workflow with
            // InvalidDataException before the panel is built.
            long? owFID = owProperty.IdentndFID;
            if (owFID == null)
            {
                throw new InvalidDataException(string.Format(Resources.ExceptionNumberingDomainFIDNotSet, owProperty.FID));
            }

            ComboBoxData.DataItem ownershipNumberDomain = null;
            // Returns the first item whose long Tag equals IdentndFID, or null if none matches;
            // null leaves every combo box without a preselection. Example: IdentndFID 42 with
            // items tagged 17 and 42 returns the second item.
            foreach (ComboBoxData.DataItem dataItem in numberingDomains)
            {
                owFID = owProperty.IdentndFID;
                long numberingDomainFID = (long)dataItem.Tag;
                if (owFID == numberingDomainFID)
                {
                    ownershipNumberDomain = dataItem;
                    break;
                }
            }

            return ownershipNumberDomain;
        }

        private IWorkflowUserControl CreateInformationDataObject(string dataObjectKey, string title, string comboBoxTitle, string textBoxTitle, string settingsKey,
                                                        ComboBoxData.DataItem[] comboBoxItems, ComboBoxData.DataItem selectedItem, string textBoxContent, bool textBoxContentMandatory, int textBoxContentMaxLenght, bool controlEnabled, WorkflowData.DataChangedDelegate dataChangedDelegate)
        {
            // settingsKey, selectedItem, textBoxContent and dataChangedDelegate may be null. The
            // other reference arguments throw ArgumentNullException.
            if (dataObjectKey == null) throw new ArgumentNullException("dataObjectKey");
            if (title == null) throw new ArgumentNullException("title");
            if (comboBoxTitle == null) throw new ArgumentNullException("comboBoxTitle");
            if (textBoxTitle == null) throw new ArgumentNullException("textBoxTitle");
            if (comboBoxItems == null) throw new ArgumentNullException("comboBoxItems");

            var workflowData = new InformationData(WorkflowSupport, dataObjectKey, title, comboBoxTitle, textBoxTitle, SettingsThema, settingsKey);
            workflowData.AvailableComboBoxItems = comboBoxItems;

            if (selectedItem != null)
            {
                workflowData.SelectedItem = selectedItem;
            }

            // Null or empty content keeps the control's default text, which is why the
            // new-property panels start blank.
            if (!string.IsNullOrEmpty(textBoxContent))
            {
                workflowData.Content = textBoxContent;
            }

            workflowData.IsTextBoxContentMandatory = textBoxContentMandatory;
            workflowData.ControlEnabled = controlEnabled;

            // A length of zero or less keeps the control's default limit.
            if (textBoxContentMaxLenght > 0)
            {
                workflowData.ContentMaxLenght = textBoxContentMaxLenght;
            }

            // Subscribes the given handler. The read-only panel passes null here.
            workflowData.DataChanged += dataChangedDelegate;

            return WorkflowUserControlFactory.Create(workflowData);
        }

        private IWorkflowUserControl CreateReusePropertyNumberDataObject(string dataObjectKey, string title, bool isGroupBoxVisible, string settingsKey, CheckBoxData.DataItem[] items)
        {
            // Unlike the information panels, this control requires a settings key.
            if (dataObjectKey == null) throw new ArgumentNullException("dataObjectKey");
            if (title == null) throw new ArgumentNullException("title");
            if (settingsKey == null) throw new ArgumentNullException("settingsKey");
            if (items == null) throw new ArgumentNullException("items");

            return WorkflowUserControlFactory.Create(new CheckBoxData(WorkflowSupport, dataObjectKey, title, isGroupBoxVisible, SettingsThema, settingsKey) { AvailableItems = items });
        }

        private void DigitizeRealEstateAndCentroids(long numberingDomainFID1, string propertyNumber1, long numberingDomainFID2, string propertyNumber2, bool reuseOldProperty, bool showForm)
        {
            // The split line is digitized first. Cancelling it returns null and ends the method
            // before any centroid is placed or any data changes.
            FeatureClass realEstateLineFeatureClass = Document.Connection.FeatureClasses["LM_OW_REAL_ESTATE_L"];
            if (realEstateLineFeatureClass == null) throw new InvalidDataModelException("LM_OW_REAL_ESTATE_L");

            Feature splitLine = HelperInstance.DigitizeOneFeature(realEstateLineFeatureClass, string.Format(Resources.DigitizeFeatureDigitizeALine, realEstateLineFeatureClass.Caption));
            if (splitLine == null) return;

            // With reuse on, the first call gets false,false and relinks the first area to the old
            // property. With reuse off it gets true,true, creating a new property and deleting the
            // old one. The second call always creates a new property and never deletes. It runs
            // even if the first call was cancelled or failed, because nothing stops it.
            DigitizeRealEstatePropertyCentroid(numberingDomainFID1, propertyNumber1, !reuseOldProperty, !reuseOldProperty, showForm, Resources.DigitizeRealEstateCentroid1);
            DigitizeRealEstatePropertyCentroid(numberingDomainFID2, propertyNumber2, true, false, showForm, Resources.DigitizeRealEstateCentroid2);
        }

        private void DigitizeRealEstatePropertyCentroid(long numberingDomainFID, string propertyNumber, bool createNewOwnership, bool deleteOldOwnership, bool showForm, string digitizeMessage)
        {
            FeatureClass featureClass = RealEstateFeatureClass;

            // The message resource is formatted with the target property number. A cancelled
            // digitize returns before any data changes.
            Feature centroid = HelperInstance.DigitizeOneFeature(featureClass, string.Format(digitizeMessage, propertyNumber));
            if (centroid == null) return;

            OwProperty newOwProperty = null;

            // All edits below run inside one draw burst, which the using block disposes even on
            // the early returns.
            using (HelperInstance.InitiateDrawBurst())
            {
                if (createNewOwnership)
                {
                    newOwProperty = OwProperty.CreateNew(Document.Connection);

                    // The new property copies the type of the split property and takes its number
                    // and numbering domain from the panel; the domain is -1 if none was chosen.
                    newOwProperty.PropertyNumber = propertyNumber;
                    newOwProperty.PropertyTypeID = OwProperty.PropertyTypeID;
                    newOwProperty.IdentndFID = numberingDomainFID;

                    if (newOwProperty.Insert() == false)
                    {
                        HelperInstance.FeatureInsertFailedMessage(centroid);
                        return;
                    }

                    // Links the new centroid to the new property through the FID obtained by the
                    // successful Insert.
                    OwRealEstate newRealEstate = new OwRealEstate(centroid) { OwPropertyFID = newOwProperty.FID };
                    // A failed link is reported, the new property is removed again and the old
                    // property is kept.
                    if (newRealEstate.Update() == false)
                    {
                        HelperInstance.FeatureUpdateFailedMessage();
                        newOwProperty.Delete();
                        return;
                    }

                    // The old property is deleted only after the new one is inserted and linked,
                    // so an earlier failure leaves it in place.
                    if (deleteOldOwnership)
                    {
                        OwProperty.Delete();
                    }
                }
                else
                {
                    // Reuse path: reloads the old property by FID, links the new centroid to it,
                    // then deletes the old real estate feature and the old property's labels. The
                    // label is digitized after the burst for whichever property this call
                    // produced.
                    newOwProperty = OwProperty.Get(Document.Connection, OwProperty.FID);
                    OwRealEstate newRealEstate = new OwRealEstate(centroid) { OwPropertyFID = newOwProperty.FID };
                    // If linking fails, nothing is deleted, and the old real estate feature and
                    // labels remain.
                    if (newRealEstate.Update() == false)
                    {
                        HelperInstance.FeatureUpdateFailedMessage();
                        return;
                    }

                    featureClass.DeleteFeature(OwRealEstate.FID);

                    //delete labels
                    foreach (IFeatureItem label in OwProperty.GetOwPropertyLabels())
                    {
                        ((OwPropertyLabel)label).Delete();
                    }
                }
            }

            // Create//Update new property Label
            HelperInstance.DigitizeLabel(newOwProperty.Feature);

            // With showForm set, the property's feature is queued so the fly-in can display it
            // afterwards.
            if (showForm)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(newOwProperty.Feature);
            }
        }

        private void UniqueValidationNewProperty1(WorkflowDataList dataList)
        {
            if (dataList == null) throw new ArgumentNullException("dataList");


            var infoDataNewProperty1 = (InformationData)dataList[NewProperty1Key];
            var reuseDataNewParcel = (CheckBoxData)dataList[ReusePropertyNumberKey];
           
            // Only mandatory panels with a selected domain are checked, and only when this check
            // is not already running.
            if (infoDataNewProperty1 != null && infoDataNewProperty1.IsTextBoxContentMandatory && infoDataNewProperty1.SelectedItem != null && !newProperty1DataIsChanging)
            {
               
                newProperty1DataIsChanging = true;
                bool reuseOldProperty = false;
                if (reuseDataNewParcel != null && reuseDataNewParcel.CheckedItems != null)
                {
                    reuseOldProperty = reuseDataNewParcel.CheckedItems.Length == 1;
                }

                // A number equal to the second panel's is reported first. Otherwise the number
                // passes if unique in its domain, or whenever reuse is on, because the panel then
                // holds the old property's own number. Example: both panels in domain 5 with
                // number "12" get the already-defined message.
                if (IsPropertyNumberAlreadyDefined(dataList))
                {
                    infoDataNewProperty1.ErrorMessage = Resources.InformationDataErrorMessagePropertyAlreadyDefined;
                }
                else if (IsNumberingDomainAndPropertyNumberUnique((long)infoDataNewProperty1.SelectedItem.Tag, infoDataNewProperty1.Content) || reuseOldProperty)
                {
                    infoDataNewProperty1.ErrorMessage = null;
                }
                else
                {
                    infoDataNewProperty1.ErrorMessage = Resources.InformationDataErrorMessageProperty;
                }
               
                newProperty1DataIsChanging = false;
            }
        }

        private void UniqueValidationNewProperty2(WorkflowDataList dataList)
        {
            if (dataList == null) throw new ArgumentNullException("dataList");


            var data = (InformationData)dataList[NewProperty2Key];
            

            // Same checks as for the first panel but without the reuse exemption, since the second
            // area always gets a new property.
            if (data != null && data.IsTextBoxContentMandatory && data.SelectedItem != null && !newProperty2DataIsChanging)
            {
                newProperty2DataIsChanging = true;
              
                if (IsPropertyNumberAlreadyDefined(dataList))
                {
                    data.ErrorMessage = Resources.InformationDataErrorMessagePropertyAlreadyDefined;
                }
                else if(IsNumberingDomainAndPropertyNumberUnique((long)data.SelectedItem.Tag, data.Content))
                {
                    data.ErrorMessage = null;
                }
                else
                {
                    data.ErrorMessage = Resources.InformationDataErrorMessageProperty;
                }
               
                newProperty2DataIsChanging = false;
            }
        }


        private bool IsPropertyNumberAlreadyDefined(WorkflowDataList dataList)
        {
            var infoDataNewProperty1 = (InformationData)dataList[NewProperty1Key];
            var infoDataNewProperty2 = (InformationData)dataList[NewProperty2Key];
            // True only when both panels exist and have a domain, their long Tags match, and the
            // numbers are equal ignoring case under the current culture. Two null numbers also
            // count as equal. Example: domain 5 with "a12" and "A12" returns true.
            if (infoDataNewProperty1 != null && infoDataNewProperty2 != null && infoDataNewProperty1.SelectedItem != null && infoDataNewProperty2.SelectedItem != null && (long)infoDataNewProperty1.SelectedItem.Tag == (long)infoDataNewProperty2.SelectedItem.Tag && string.Equals(infoDataNewProperty1.Content, infoDataNewProperty2.Content, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            return false;

        }
        #endregion

        #region Event Handlers

        private void OnReusePropertyNumberDataObject_DataChanged(WorkflowData data, EventArgs e)
        {
            // Updates the first panel's content and enabled state before validating it, so the
            // check sees the copied number and the reuse exemption.
            SetNewProperty1GroupBoxState(data.DataList);
            UniqueValidationNewProperty1(data.DataList);
        }

        private void OnNewProperty1_DataChanged(WorkflowData data, EventArgs e)
        {
            // Editing either panel can create or clear a duplicate between them, so both panels
            // are revalidated.
            UniqueValidationNewProperty1(data.DataList);
            UniqueValidationNewProperty2(data.DataList);
        }

        private void OnNewProperty2_DataChanged(WorkflowData data, EventArgs e)
        {
            // Mirrors the first panel's handler for the same reason: the duplicate check spans
            // both panels.
            UniqueValidationNewProperty1(data.DataList);
            UniqueValidationNewProperty2(data.DataList);
        }
        #endregion
    }
}
