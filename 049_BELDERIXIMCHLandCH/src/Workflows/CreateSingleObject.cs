/*
 * Drives the workflow that digitizes a single object, either as a new object or as extra geometry
 * for an existing one. Execute fills the workflow dialog with four controls: object type, creation
 * mode, quality and name, and a show-form checkbox. When interaction starts, StartInteraction
 * reads those controls back and turns the selected type's short value into the allowed geometry
 * kinds. It then branches on the creation mode, inside a draw burst. In the existing-object mode,
 * the user must first pick a map feature whose parent single object has the chosen type.
 */
using System;
using System.Collections.Generic;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Geometry;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Workflows.Forms;

using BELDERIX.IM.CH.LandCH.API;
using BELDERIX.IM.CH.LandCH.Workflows.Base;
using BELDERIX.IM.CH.LandCH.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.Properties;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows
{
    /// <summary>
    /// The data keys identify the dialog controls. The settings keys are passed alongside them to
    /// the base Create…DataObject helpers.
    /// </summary>
    class CreateSingleObject : BaseAcquisitionTypeActionInformationWorkflow
    {
        //----------

        #region Variables

        //Settings keys
        private const string TypeSettingsKey = "SingleObjectType";
        private const string CreationModeSettingsKey = "SingleObjectCreationMode";
        private const string InformationSettingsKey = "SingleObjectInformation";
        private const string ShowFormSettingsKey = "SingleObjectShowForm";

        //Data keys
        private const string TypeKey = "SingleObjectTypeKey",
                             CreationModeKey = "SingleObjectCreationModeKey",
                             InformationKey = "SingleObjectInformationKey",
                             ShowFormKey = "SingleObjectShowFormKey",
                             DigitizeItemKey = "DigitizeSingleObjectKey",
                             DigitizeForExistingItemKey = "DigitizeSingleObjectForExistingKey";

        /// <summary>
        /// Tokens matched case-insensitively against a type's semicolon-separated ShortValue, one
        /// per geometry kind. They are also inserted into the warning messages so the user sees
        /// which tokens are valid.
        /// </summary>
        const string PointKey = "P";
        const string LineStringKey = "L";
        const string CompundSurfaceKey = "S";

        #endregion

        //----------

        #region Constructors

        internal CreateSingleObject(WorkflowSupport workflowSupport)
            : base(workflowSupport)
        {
            //intentionally left blank
        }

        #endregion

        //----------

        #region Properties

        internal FeatureClass MainFeatureClass
        {
            // Looked up by name on every access. A data model without this class raises
            // InvalidDataModelException instead of returning null.
            get
            {
                FeatureClass featureClass = Document.Connection.FeatureClasses["LM_SO_SINGLE_OBJECT"];
                if (featureClass == null)
                {
                    throw new InvalidDataModelException("LM_SO_SINGLE_OBJECT");
                }
                return featureClass;
            }
        }
        internal FeatureClass MainLabelFeatureClass
        {
            // Same lookup pattern as MainFeatureClass. It is also one of the selectable classes in
            // DigitizeSingleObjectForExisting.
            get
            {
                FeatureClass featureClass = Document.Connection.FeatureClasses["LM_SO_OBJECT_NAME_TBL"];
                if (featureClass == null)
                {
                    throw new InvalidDataModelException("LM_SO_OBJECT_NAME_TBL");
                }
                return featureClass;
            }
        }

        #endregion

        //----------

        #region Methods

        protected override void Execute()
        {
            //Create working dialog
            IWorkflowContainer wfGroup = BuildWorkflowContainer();

            //Define types
            IWorkflowUserControl typeData = CreateTypeDataObject(TypeKey, Resources.SingleObjectType, TypeSettingsKey, GetSingleObjectTypes());
            // The combo items carry their DomainEntry as Tag, which StartInteraction casts back
            // from TypeDataObject.
            wfGroup.AddUserControl(typeData);

            RadioButtonData.DataItem[] createDI = new RadioButtonData.DataItem[2];

            RadioButtonData.DataItem createMode = new RadioButtonData.DataItem(Resources.DigitizeSingleObject, DigitizeItemKey, true);
            createDI[0] = createMode;

            RadioButtonData.DataItem createModeFromExisting = new RadioButtonData.DataItem(Resources.DigitizeSingleObjectForExisting, DigitizeForExistingItemKey);
            createDI[1] = createModeFromExisting;

            // Each radio item's Tag is its data key, so StartInteraction and
            // SetSingleObjectInformationState compare the checked Tag against DigitizeItemKey and
            // DigitizeForExistingItemKey.
            IWorkflowUserControl digitizeMode = CreateModeDataObject(CreationModeKey, string.Empty, false, CreationModeSettingsKey, createDI);
            wfGroup.AddUserControl(digitizeMode);

            //Single Object information
            IWorkflowUserControl singleObjectInformation = CreateInformationDataObject(InformationKey, Resources.SingleObjectInformation, Resources.Quality, Resources.SingleObjectName, InformationSettingsKey, GetQualities(), null);
            // The name length limit is read from the attribute definition and applied only when
            // the base InformationDataObject is available.
            if (InformationDataObject != null)
            {
                //Neuer Code für die Textlänge der Objektbezeichung
                InformationDataObject.ContentMaxLenght = HelperInstance.GetAttributeLength("LM_SO_OBJECT_NAME", "NAME_NUMBER");
            }
            wfGroup.AddUserControl(singleObjectInformation);

            //Show form as checkbox
            CheckBoxData.DataItem[] checkBoxList = new CheckBoxData.DataItem[1];

            CheckBoxData.DataItem showForm = new CheckBoxData.DataItem(Resources.ShowForm, 1, true, System.Windows.Forms.CheckState.Checked);
            checkBoxList[0] = showForm;

            IWorkflowUserControl showInputForm = CreateShowFormDataObject(ShowFormKey, string.Empty, false, ShowFormSettingsKey, checkBoxList);
            wfGroup.AddUserControl(showInputForm);

            //Display dialog
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wfGroup);

            // Runs once after the dialog is shown so the information control's enabled state
            // matches the initial radio selection. Later changes go through
            // CreationModeDataObject_DataChanged.
            SetSingleObjectInformationState();
        }

        protected override void StartInteraction(object sender, InteractionEventArgs e)
        {
            DomainEntry selectedSingleObjectType = null;

            //Get value of type domain
            ComboBoxData typeData = TypeDataObject;
            // With no type selected, selectedSingleObjectType stays null. GetSupportedFeatureTypes
            // then returns null and the method ends without digitizing.
            if (typeData != null && typeData.SelectedItem != null)
            {
                selectedSingleObjectType = (DomainEntry)typeData.SelectedItem.Tag;
            }

            //Get digitize mode from radiobutton element.
            RadioButtonData radioButtonData = CreationModeDataObject;
            bool digitizeNew = false;
            bool digitizeFromExisting = false;

            // Neither flag is set when no radio item is checked or the Tag matches neither key,
            // and in that case nothing is digitized.
            if (radioButtonData != null && radioButtonData.CheckedItem != null)
            {
                string tag = (string)radioButtonData.CheckedItem.Tag;
                if (tag == DigitizeItemKey)
                {
                    digitizeNew = true;
                }
                else if (tag == DigitizeForExistingItemKey)
                {
                    digitizeFromExisting = true;
                }
            }

            //Get informations about single object
            InformationData informationData = InformationDataObject;
            // Defaults passed on when the user gave no input: -1 for no quality selected, and null
            // for an empty name.
            long qualityID = -1;
            string singleObjectName = null;

            if (informationData != null)
            {
                if (informationData.SelectedItem != null)
                {
                    // The quality combo items carry the domain entry ID as Tag (see GetQualities),
                    // so the unboxing cast reads that ID.
                    qualityID = (long)informationData.SelectedItem.Tag;
                }
                if (!string.IsNullOrEmpty(informationData.Content))
                {
                    singleObjectName = informationData.Content;
                }
            }

            //Get informations about feature class to create
            List<FeatureClassType> featureClassTypes = GetSupportedFeatureTypes(selectedSingleObjectType);
            // Null covers both a missing type selection, which shows no message, and a malformed
            // short value, which has already been warned about.
            if (featureClassTypes == null)
            {
                //No supported types found. Error message has been displayed
                return;
            }

            // Both digitizing paths run inside the disposable draw burst returned by the helper.
            using (HelperInstance.InitiateDrawBurst())
            {
                if (digitizeNew)
                {
                    DigitizeSingleObject(selectedSingleObjectType, null, featureClassTypes, qualityID, singleObjectName, ShowForm);
                }
                else if (digitizeFromExisting)
                {
                    DigitizeSingleObjectForExisting(selectedSingleObjectType, featureClassTypes, qualityID, singleObjectName, ShowForm);
                }
            }
        }

        protected override void CreationModeDataObject_DataChanged(WorkflowData data, EventArgs e)
        {
            SetSingleObjectInformationState();
        }

        #endregion

        //----------

        #region Private Methods

        private void DigitizeSingleObject(DomainEntry singleObjectType, SoSingleObject existingSoSingleObject, List<FeatureClassType> featureClassTypes, long qualityID, string singleObjectName, bool showForm)
        {
            SoSingleObject createdSoSingleObject;

            // Forwards to the base overload with null for its extra parameter and discards the
            // created object.
            DigitizeSingleObject(singleObjectType, existingSoSingleObject, featureClassTypes, qualityID, singleObjectName, null, showForm, out createdSoSingleObject);
        }

        private void DigitizeSingleObjectForExisting(DomainEntry singleObjectType, List<FeatureClassType> featureClassTypes, long qualityID, string singleObjectName, bool showForm)
        {

            #region FC-Holen

            // Collects the classes the user may click to reach an existing single object: its
            // point, line and surface geometry, the surface element connection class, and the
            // label class. MainFeatureClass is passed separately as the parent to resolve to.
            List<FeatureClass> featureClasses = new List<FeatureClass>();
            //Punkt
            FeatureClass pointFeatureClass = base.GetSingleObjectFeatureClassOfFCType(FeatureClassType.Point);
            featureClasses.Add(pointFeatureClass);
            //Linie
            FeatureClass lineFeatureClass = base.GetSingleObjectFeatureClassOfFCType(FeatureClassType.LineString);
            featureClasses.Add(lineFeatureClass);
            //Surface
            FeatureClass surfaceFeatureClass = base.GetSingleObjectFeatureClassOfFCType(FeatureClassType.CompoundSurface);
            featureClasses.Add(surfaceFeatureClass);
            //Objektverbindungs-Feature
            FeatureClass connFeatureClass = Document.Connection.FeatureClasses["LM_SO_SURFACE_ELEMENT_L"];
            if (connFeatureClass == null)
            {
                throw new InvalidDataModelException("LM_SO_SURFACE_ELEMENT_L");
            }
            featureClasses.Add(connFeatureClass);
            //Namensobjekt
            featureClasses.Add(MainLabelFeatureClass);
            #endregion

            SoSingleObject soSingleObjectForCreation = null;
            // Repeats until the user picks a feature whose parent single object has the selected
            // type. Cancelling the selection (null) leaves the method without creating anything. A
            // mismatch prints a message and asks again. singleObjectType is never null here
            // because StartInteraction returns earlier when no type is selected.
            while (true)
            {
                Feature selectedParentFeature = HelperInstance.SelectParentFeatureFromMap(featureClasses, MainFeatureClass, Resources.CommandMessageSelectExistingSingleObject);
                if (selectedParentFeature == null)
                {
                    return; //No feature created. Abort.
                }
                soSingleObjectForCreation = new SoSingleObject(selectedParentFeature);
                if (soSingleObjectForCreation == null)
                {
                    HelperInstance.ShowMessageCommandlineToUser(Resources.CommandMessageFeatureHasNoRelatedParentFeature);
                }
                else
                {
                    // An object with no TypeID is treated as a wrong type and the loop prompts
                    // again.
                    if (soSingleObjectForCreation.TypeID.HasValue && soSingleObjectForCreation.TypeID.Value == singleObjectType.ID)
                    {
                        break; //Correct selected
                    }
                    else
                    {
                        HelperInstance.ShowMessageCommandlineToUser(string.Format(Resources.CommandMessageWrongSingleObjectType, singleObjectType.Value));
                        soSingleObjectForCreation = null;
                    }
                }
            }

            DigitizeSingleObject(singleObjectType, soSingleObjectForCreation, featureClassTypes, qualityID, singleObjectName, showForm);
        }

        /// <summary>
        /// Parses the type's ShortValue into geometry kinds, keeping the order of first appearance
        /// and dropping duplicates. For example, "P; l;P" splits into "P", " l", "P", trims to "P",
        /// "l", "P", and yields [Point, LineString]. Any unknown token, such as "P;X", shows a
        /// warning and returns null. A value of only separators, such as ";;", yields an empty
        /// list.
        /// </summary>
        private List<FeatureClassType> GetSupportedFeatureTypes(DomainEntry domainEntry)
        {
            if (domainEntry == null)
            {
                return null;
            }
            // A missing or empty short value is reported with the domain name and the three valid
            // tokens so the data can be corrected.
            if (string.IsNullOrEmpty(domainEntry.ShortValue))
            {
                HelperInstance.ShowMessageBoxToUser(
                    string.Format(Resources.SingleObjectMissingShortValues, domainEntry.Value, "LM_SO_OBJECT_CATEGORY_TBD", PointKey, LineStringKey, CompundSurfaceKey),
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return null;
            }
            // Capacity 3 matches the three possible geometry kinds, since duplicates are never
            // added.
            List<FeatureClassType> featureClassTypes = new List<FeatureClassType>(3);

            string[] values = domainEntry.ShortValue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string value in values)
            {
                string cleanValue = value.Trim();
                if (cleanValue.Equals(PointKey, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!featureClassTypes.Contains(FeatureClassType.Point))
                    {
                        featureClassTypes.Add(FeatureClassType.Point);
                    }
                }
                else if (cleanValue.Equals(LineStringKey, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!featureClassTypes.Contains(FeatureClassType.LineString))
                    {
                        featureClassTypes.Add(FeatureClassType.LineString);
                    }
                }
                else if (cleanValue.Equals(CompundSurfaceKey, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!featureClassTypes.Contains(FeatureClassType.CompoundSurface))
                    {
                        featureClassTypes.Add(FeatureClassType.CompoundSurface);
                    }
                }
                else
                {
                    HelperInstance.ShowMessageBoxToUser(
                        string.Format(Resources.SingleObjectInvalidShortValues, domainEntry.Value, "LM_SO_OBJECT_CATEGORY_TBD", PointKey, LineStringKey, CompundSurfaceKey),
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    return null;
                }
            }
            return featureClassTypes;
        }

        private ComboBoxData.DataItem[] GetSingleObjectTypes()
        {
            Domain d = Document.Connection.Domains["LM_SO_OBJECT_CATEGORY_TBD"];
            if (d == null)
            {
                throw new InvalidDataModelException("LM_SO_OBJECT_CATEGORY_TBD", InvalidDataModelException.Types.Domain);
            }

            List<DomainEntry> useDomainEntryList = new List<DomainEntry>();
            foreach (DomainEntry entry in d.Entries)
            {
                // Excludes inactive entries and entries whose ShortValue is exactly "B" or equals
                // SHORTVALUEBUILDINGPART. Both comparisons are case-sensitive.
                if (false == string.Equals("B", entry.ShortValue, StringComparison.InvariantCulture) && false == string.Equals(SHORTVALUEBUILDINGPART, entry.ShortValue, StringComparison.InvariantCulture) && entry.Active == true)
                    useDomainEntryList.Add(entry);
            }
            List<ComboBoxData.DataItem> itemList = new List<ComboBoxData.DataItem>(useDomainEntryList.Count);
            foreach (DomainEntry entry in useDomainEntryList)
            {
                // The combo shows entry.Value and keeps the whole DomainEntry as Tag, because
                // StartInteraction needs its ID, Value and ShortValue.
                ComboBoxData.DataItem toAdd = new ComboBoxData.DataItem(entry.Value, entry);
                itemList.Add(toAdd);
            }
            return itemList.ToArray();
        }

        private ComboBoxData.DataItem[] GetQualities()
        {
            Domain d = Document.Connection.Domains["LM_QUALITY_TBD"];
            if (d == null)
            {
                throw new InvalidDataModelException("LM_QUALITY_TBD", InvalidDataModelException.Types.Domain);
            }
            List<ComboBoxData.DataItem> itemList = new List<ComboBoxData.DataItem>();
            foreach (DomainEntry entry in d.Entries)
            {
                // Only active quality entries are offered. An empty domain gives an empty combo,
                // and the quality then stays -1.
                if (entry.Active == true)
                {
                    ComboBoxData.DataItem toAdd = new ComboBoxData.DataItem(entry.Value, entry.ID);
                    itemList.Add(toAdd);
                }
            }
            return itemList.ToArray();
        }

        /// <summary>
        /// Disables the quality/name control in the existing-object mode and enables it in the
        /// new-object mode. With no checked item, or a Tag matching neither key, the state is left
        /// unchanged.
        /// </summary>
        private void SetSingleObjectInformationState()
        {
            //Set enabled state of label information depeding on selected creation mode
            RadioButtonData creationModeData = CreationModeDataObject;
            InformationData informationData = InformationDataObject;

            if (creationModeData != null && informationData != null)
            {
                if (creationModeData.CheckedItem != null && creationModeData.CheckedItem.Tag.ToString().Equals(DigitizeForExistingItemKey))
                {
                    informationData.ControlEnabled = false;
                }
                else if (creationModeData.CheckedItem != null && creationModeData.CheckedItem.Tag.ToString().Equals(DigitizeItemKey))
                {
                    informationData.ControlEnabled = true;
                }
            }
        }

        #endregion
    }
}
