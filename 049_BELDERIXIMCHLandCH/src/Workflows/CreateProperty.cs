/*
 * Lets the user pick a property category, a digitizing mode, a numbering domain with a number, and
 * whether forms open, then digitizes a real estate, DPR or mine feature and links it to a new
 * ownership property record. Execute builds the container and then aligns the mode and information
 * controls with the current category. Changing the category combo maps the chosen domain ID to one
 * of three groups, and that group decides which modes are allowed and whether a number is
 * required. StartInteraction reads the controls and dispatches to a digitize method inside a draw
 * burst. UniqueValidation runs after data changes and after each interaction, and two flags stop
 * the handlers from re-entering each other.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.API;
using BELDERIX.IM.CH.LandCH.Properties;
using BELDERIX.IM.CH.LandCH.Workflows.Base;
using BELDERIX.IM.CH.LandCH.Workflows.Forms;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using IM = Autodesk.Map.IM;

namespace BELDERIX.IM.CH.LandCH.Workflows
{
    internal class CreateProperty : BaseAcquisitionTypeActionInformationWorkflow
    {
        #region Constructors

        internal CreateProperty(WorkflowSupport workflowSupport)
            : base(workflowSupport)
        {
        }

        #endregion

        #region Other

        /// <summary>
        /// Passed as the settings-key argument of the Create*DataObject helpers; the control keys
        /// below are the first argument of the same calls.
        /// </summary>
        private const string TypeSettingsKey = "PropertyType";
        private const string CreationModeSettingsKey = "PropertyCreationMode";
        private const string InformationSettingsKey = "PropertyInformation";
        private const string ShowFormSettingsKey = "PropertyShowForm";

        private const string TypeKey = "PropertyTypeKey";
        private const string CreationModeKey = "PropertyCreationModeKey";
        private const string InformationKey = "PropertyInformationKey";
        private const string ShowFormKey = "PropertyShowFormKey";

        /// <summary>
        /// Tags of the three creation-mode radio items. StartInteraction and
        /// SetDigitizeModeAndPropertyInformation compare the checked item's Tag with these strings,
        /// so they must stay identical to the tags built in Execute.
        /// </summary>
        private const string DigitizeBoundariesItemKey = "DigitizePropertyBoundariesKey";
        private const string DigitizeBoundariesCentroidItemKey = "DigitizeBoundariesCentroidKey";
        private const string DigitizeCentroidItemKey = "DigitizePropertyCentroidKey";

        /// <summary>
        /// Local grouping only: these values are not domain IDs. The next three enums hold domain
        /// entry IDs, and TypeDataObject_DataChanged picks a group with Enum.IsDefined against
        /// them.
        /// </summary>
        internal enum PropertyTypes : Int64
        {
            RealEstate = 0,
            DPR,
            Mine
        }

        /// <summary>
        /// Implicit values continue from 10: MunicipalityRealEstate is 10, CantonRealEstate 11, and
        /// so on up to TNRealEstate at 14. Selecting domain ID 11 therefore sets the RealEstate
        /// group.
        /// </summary>
        internal enum RealEstates : Int64
        {
            RealEstate = 2,
            MunicipalityRealEstate = 10,
            CantonRealEstate,
            TRNRealEstate,
            CJRealEstate,
            TNRealEstate
        }

        /// <summary>
        /// Implicit values give 3 to 7 for the first five members and 15 to 17 for the last three.
        /// The ID 8 is left out because Mines uses it.
        /// </summary>
        internal enum DPRs : Int64
        {
            DPRDevelopmentRight = 3,
            DPRSourceRight,
            DPROtherRight,
            CondominiumApartment,
            IndependantPartialProperty,
            Concession = 9,
            DPRUndergroundDevelopmentRight = 15,
            DPRMixedDevelopmentRight,
            HydraulicConcession
        }

        internal enum Mines : Int64
        {
            Mine = 8
        }

        /// <summary>
        /// Starts as RealEstate, the zero value of the backing field, until the type combo reports
        /// a known ID.
        /// </summary>
        private PropertyTypes SelectedPropertyType
        {
            get
            {
                return selectedPropertyType;
            }

            set
            {
                selectedPropertyType = value;
            }
        }

        private PropertyTypes selectedPropertyType;

        #endregion

        #region Override methods

        protected override void Execute()
        {
            IWorkflowContainer workflowContainer = BuildWorkflowContainer();

            // TYPE:
            IWorkflowUserControl selectType = CreateTypeDataObject(TypeKey, Resources.PropertyType, TypeSettingsKey, GetPropertyTypes());
            workflowContainer.AddUserControl(selectType);

            // CREATION MODE:
            RadioButtonData.DataItem[] creationModeData = new RadioButtonData.DataItem[]
            {
                (new RadioButtonData.DataItem(Resources.DigitizePropertyBoundaries, DigitizeBoundariesItemKey, true)),
                (new RadioButtonData.DataItem(Resources.DigitizeBoundariesCentroid, DigitizeBoundariesCentroidItemKey)),
                (new RadioButtonData.DataItem(Resources.DigitizePropertyCentroid, DigitizeCentroidItemKey))
            };
            // Passes an empty caption, and its settings key lets the chosen mode be stored under
            // PropertyCreationMode.
            IWorkflowUserControl selectMode = CreateModeDataObject(CreationModeKey, string.Empty, false, CreationModeSettingsKey, creationModeData);
            workflowContainer.AddUserControl(selectMode);

            // INFORMATION:
            IWorkflowUserControl propertyNumber = CreateInformationDataObject(InformationKey, Resources.PropertyInformation, Resources.NumberingDomain, Resources.PropertyNumber,
                InformationSettingsKey, GetNumberingDomains(), null);
            // Limits the typed number to the PROPERTY_NUMBER attribute length of LM_OW_PROPERTY.
            // The null check covers the case where the information control was not created.
            if (InformationDataObject != null)
            {
                InformationDataObject.ContentMaxLenght = HelperInstance.GetAttributeLength("LM_OW_PROPERTY", "PROPERTY_NUMBER");
                InformationDataObject.IsContentNextNumber = true;
            }
            workflowContainer.AddUserControl(propertyNumber);

            // SHOW FORM:
            CheckBoxData.DataItem[] showFormItems = new CheckBoxData.DataItem[]
            {
                (new CheckBoxData.DataItem(Resources.ShowForm, 1, true, CheckState.Checked))
            };
            IWorkflowUserControl showFormItem = CreateShowFormDataObject(ShowFormKey, string.Empty, false, ShowFormSettingsKey, showFormItems);
            workflowContainer.AddUserControl(showFormItem);

            // PRESENT THE WORKFLOW CONTAINER
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(workflowContainer);
            // Runs after the container is shown so that both controls are available. It applies
            // the enable and mandatory state for the current SelectedPropertyType.
            SetDigitizeModeAndPropertyInformation();
        }

        protected override void EndInteraction(object sender, InteractionEventArgs e)
        {
            // Rechecks uniqueness after every interaction, because a property inserted during the
            // interaction may now hold the entered number.
            UniqueValidation();
        }

        protected override void StartInteraction(object sender, InteractionEventArgs e)
        {
            // TYPE:
            ComboBoxData selectType = TypeDataObject;
            // -1 marks "nothing selected" and is passed unchanged into CreateOwnershipProperty as
            // the type ID. The numbering domain below uses the same sentinel.
            Int64 propertyType = -1;
            if (selectType != null && selectType.SelectedItem != null)
            {
                propertyType = (Int64)selectType.SelectedItem.Tag;
            }

            // CREATION MODE:
            RadioButtonData selectMode = CreationModeDataObject;
            bool isDigitizeBoundaries = false;
            bool isDigitizeBoundariesCentroid = false;
            bool isDigitizeCentroid = false;
            // The mode is only read for the RealEstate group. For DPR and Mine all three flags
            // stay false, and the switch ignores them.
            if (SelectedPropertyType == PropertyTypes.RealEstate && selectMode != null && selectMode.CheckedItem != null)
            {
                string selectedMode = (string)selectMode.CheckedItem.Tag;
                if (selectedMode == DigitizeBoundariesItemKey)
                {
                    isDigitizeBoundaries = true;
                }
                else if (selectedMode == DigitizeBoundariesCentroidItemKey)
                {
                    isDigitizeBoundariesCentroid = true;
                }
                else if (selectedMode == DigitizeCentroidItemKey)
                {
                    isDigitizeCentroid = true;
                }
            }

            // PROPERTY INFORMATION:
            InformationData information = InformationDataObject;
            Int64 numberingDomain = -1;
            string propertyNumber = null;
            if (information != null)
            {
                // Set on every interaction, whatever the outcome of the digitizing.
                information.IsSetFocus = true;

                if (information.SelectedItem != null)
                {
                    numberingDomain = (Int64)information.SelectedItem.Tag;
                }

                if (information.Content != null)
                {
                    propertyNumber = information.Content;
                }
            }

            bool isFeatureCreated = false;

            // DIGITIZE:
            using (HelperInstance.InitiateDrawBurst())
            {
                switch (SelectedPropertyType)
                {
                    case PropertyTypes.RealEstate:
                        if (isDigitizeCentroid)
                        {
                            isFeatureCreated = DigitizeRealEstatePropertyCentroid(numberingDomain, propertyNumber, propertyType, ShowForm);
                        }
                        else if (isDigitizeBoundaries)
                        {
                            isFeatureCreated = DigitizeRealEstatePropertyLine(ShowForm);
                        }
                        else if (isDigitizeBoundariesCentroid)
                        {
                            // Lines are digitized with showForm false so that only the property
                            // created from the centroid is registered for display. The centroid
                            // step runs only when line digitizing returned a list.
                            isFeatureCreated = DigitizeRealEstatePropertyLine(false);
                            if (isFeatureCreated)
                            {
                                isFeatureCreated = DigitizeRealEstatePropertyCentroid(numberingDomain, propertyNumber, propertyType, ShowForm);
                            }
                        }
                        break;
                    case PropertyTypes.DPR:
                        isFeatureCreated = DigitizeDPRProperty(numberingDomain, propertyNumber, propertyType, ShowForm);
                        break;
                    case PropertyTypes.Mine:
                        isFeatureCreated = DigitizeMineProperty(numberingDomain, propertyNumber, propertyType, ShowForm);
                        break;
                }
            }

            // INTERACTION SUCCESSFUL:
            if (information != null && isFeatureCreated)
            {
                information.InteractionSuccessful();
            }
        }

        protected override void TypeDataObject_DataChanged(WorkflowData data, EventArgs e)
        {
            ComboBoxData selectType = TypeDataObject;
            // If nothing is selected, or the ID belongs to none of the three enums (for example
            // 18), SelectedPropertyType keeps its previous value. The uniqueness check below still
            // runs.
            if (selectType != null && selectType.SelectedItem != null)
            {
                Int64 propertyType = (Int64)selectType.SelectedItem.Tag;
                if (Enum.IsDefined(typeof(RealEstates), propertyType))
                {
                    SelectedPropertyType = PropertyTypes.RealEstate;
                    SetDigitizeModeAndPropertyInformation();
                }
                else if (Enum.IsDefined(typeof(DPRs), propertyType))
                {
                    SelectedPropertyType = PropertyTypes.DPR;
                    SetDigitizeModeAndPropertyInformation();
                }
                else if (Enum.IsDefined(typeof(Mines), propertyType))
                {
                    SelectedPropertyType = PropertyTypes.Mine;
                    SetDigitizeModeAndPropertyInformation();
                }
            }

            UniqueValidation();
        }

        protected override void CreationModeDataObject_DataChanged(WorkflowData data, EventArgs e)
        {
            // Skipped while SetDigitizeModeAndPropertyInformation is running. That method sets
            // Checked on the radio items, and reacting here would make it re-enter itself.
            if (!digitizeModeAndPropertyInformationIsChanging)
            {
                SetDigitizeModeAndPropertyInformation();
            }

            UniqueValidation();
        }

        protected override void InformationDataObject_DataChanged(WorkflowData data, EventArgs e)
        {
            UniqueValidation();
        }

        #endregion

        #region Feature factory

        /// <summary>
        /// The steps run in a fixed order: digitize the centroid feature, insert the OwProperty,
        /// then write the property FID onto the digitized feature. A cancelled digitize returns
        /// false before any record is created. A failed insert reports against the digitized
        /// feature and returns false, leaving that feature unlinked.
        /// </summary>
        private bool DigitizeRealEstatePropertyCentroid(Int64 numberingDomainFID, string propertyNumber, Int64 propertyType, bool showForm)
        {
            FeatureClass realEstateFC = Document.Connection.FeatureClasses["LM_OW_REAL_ESTATE"];
            if (realEstateFC == null)
            {
                throw new InvalidDataModelException("LM_OW_REAL_ESTATE");
            }
            Autodesk.Map.IM.Data.Feature digitizedFeature = HelperInstance.DigitizeOneFeature(realEstateFC, string.Format(Resources.DigitizeFeatureDigitizeACentroid, realEstateFC.Caption));
            if (digitizedFeature == null)
            {
                return false;
            }

            OwProperty property = CreateOwnershipProperty(numberingDomainFID, propertyNumber, propertyType);
            bool result = property.Insert();
            if (!result)
            {
                HelperInstance.FeatureInsertFailedMessage(digitizedFeature);
                return false;
            }

            OwRealEstate realEstatePart = new OwRealEstate(digitizedFeature);
            realEstatePart.OwPropertyFID = property.FID;
            // A failed update only shows a message. The method still labels the property,
            // registers it when showForm is set, and returns true, so the caller treats the
            // interaction as successful.
            result = realEstatePart.Update();
            if (!result)
            {
                HelperInstance.FeatureUpdateFailedMessage(null);
            }
            HelperInstance.DigitizeLabel(property.Feature);
            if (showForm)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(property.Feature);
            }
            return true;
        }

        /// <summary>
        /// Creates no OwProperty and ignores the numbering information, which matches the
        /// information control being disabled in this mode. Any non-null list counts as success,
        /// including an empty one.
        /// </summary>
        private bool DigitizeRealEstatePropertyLine(bool showForm)
        {
            FeatureClass realEstateFC = Document.Connection.FeatureClasses["LM_OW_REAL_ESTATE_L"];
            if (realEstateFC == null)
            {
                throw new InvalidDataModelException("LM_OW_REAL_ESTATE_L");
            }
            IList<Autodesk.Map.IM.Data.Feature> outlines = HelperInstance.DigitizeFeatures(realEstateFC, string.Format(Resources.DigitizeFeatureDigitizeALine, realEstateFC.Caption));
            if (outlines == null)
            {
                return false;
            }

            if (showForm)
            {
                // Each digitized outline is registered separately, so every line gets its own
                // form.
                foreach (Autodesk.Map.IM.Data.Feature item in outlines)
                {
                    WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(item);
                }
            }

            return true;
        }

        /// <summary>
        /// Follows the same insert-then-link order as the real estate centroid path, but uses
        /// LM_OW_DPR, the line prompt and an OwDpr wrapper. Its failure handling also matches: an
        /// update failure still returns true.
        /// </summary>
        private bool DigitizeDPRProperty(Int64 numberingDomainFID, string propertyNumber, Int64 propertyType, bool showForm)
        {
            FeatureClass realEstateFC = Document.Connection.FeatureClasses["LM_OW_DPR"];
            if (realEstateFC == null)
            {
                throw new InvalidDataModelException("LM_OW_DPR");
            }
            Autodesk.Map.IM.Data.Feature digitizedFeature = HelperInstance.DigitizeOneFeature(realEstateFC, string.Format(Resources.DigitizeFeatureDigitizeALine, realEstateFC.Caption));
            if (digitizedFeature == null)
            {
                return false;
            }

            OwProperty property = CreateOwnershipProperty(numberingDomainFID, propertyNumber, propertyType);
            bool result = property.Insert();
            if (!result)
            {
                HelperInstance.FeatureInsertFailedMessage(digitizedFeature);
                return false;
            }

            OwDpr propertyPart = new OwDpr(digitizedFeature);
            propertyPart.OwPropertyFID = property.FID;
            result = propertyPart.Update();
            if (!result)
            {
                HelperInstance.FeatureUpdateFailedMessage(null);
            }
            HelperInstance.DigitizeLabel(property.Feature);
            if (showForm)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(property.Feature);
            }
            return true;
        }

        /// <summary>
        /// The same sequence as the DPR path, applied to LM_OW_MINE with an OwMine wrapper.
        /// </summary>
        private bool DigitizeMineProperty(Int64 numberingDomainFID, string propertyNumber, Int64 propertyType, bool showForm)
        {
            FeatureClass realEstateFC = Document.Connection.FeatureClasses["LM_OW_MINE"];
            if (realEstateFC == null)
            {
                throw new InvalidDataModelException("LM_OW_MINE");
            }
            Autodesk.Map.IM.Data.Feature digitizedFeature = HelperInstance.DigitizeOneFeature(realEstateFC, string.Format(Resources.DigitizeFeatureDigitizeALine, realEstateFC.Caption));
            if (digitizedFeature == null)
            {
                return false;
            }

            OwProperty property = CreateOwnershipProperty(numberingDomainFID, propertyNumber, propertyType);
            bool result = property.Insert();
            if (!result)
            {
                HelperInstance.FeatureInsertFailedMessage(digitizedFeature);
                return false;
            }

            OwMine propertyPart = new OwMine(digitizedFeature);
            propertyPart.OwPropertyFID = property.FID;
            result = propertyPart.Update();
            if (!result)
            {
                HelperInstance.FeatureUpdateFailedMessage(null);
            }
            HelperInstance.DigitizeLabel(property.Feature);
            if (showForm)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(property.Feature);
            }
            return true;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Values are written exactly as given. When the controls are empty, the type and domain
        /// are -1 and the number is null. The caller inserts the record; this method only fills it.
        /// </summary>
        private OwProperty CreateOwnershipProperty(Int64 numberingDomainFID, string propertyNumber, Int64 propertyType)
        {
            OwProperty property = OwProperty.CreateNew(Document.Connection);
            property.PropertyNumber = propertyNumber;
            property.PropertyTypeID = propertyType;
            property.IdentndFID = numberingDomainFID;
            return property;
        }

        private ComboBoxData.DataItem[] GetPropertyTypes()
        {
            Domain domain = Document.Connection.Domains["LM_OW_PROP_CATEGORY_TBD"];
            if (domain == null)
            {
                throw new InvalidDataModelException("LM_OW_PROP_CATEGORY_TBD", InvalidDataModelException.Types.Domain);
            }

            List<ComboBoxData.DataItem> items = new List<ComboBoxData.DataItem>();

            foreach (DomainEntry item in domain.Entries)
            {
                // Keeps active entries except ID 1 and any ID of 10000 or more. For example,
                // active entries 1, 2, 3 and 10000 yield items for 2 and 3 only, each labelled
                // with the entry's value and tagged with its ID.
                if (item.ID != 1 && item.ID < 10000 && item.Active)
                {
                    ComboBoxData.DataItem dataItem = new ComboBoxData.DataItem(item.Value.ToString(), item.ID);
                    items.Add(dataItem);
                }
            }

            return items.ToArray();
        }

        /// <summary>
        /// True only while SetDigitizeModeAndPropertyInformation changes the controls.
        /// CreationModeDataObject_DataChanged reads it to avoid recursion.
        /// </summary>
        private bool digitizeModeAndPropertyInformationIsChanging = false;

        /// <summary>
        /// Does nothing until both the mode and information controls exist. For RealEstate, every
        /// mode is enabled, and the number becomes optional and disabled only when boundaries-only
        /// is checked, since that path inserts no property. For DPR and Mine, boundaries is forced
        /// checked and left as the only enabled item, while the number stays mandatory.
        /// </summary>
        private void SetDigitizeModeAndPropertyInformation()
        {
            RadioButtonData selectMode = CreationModeDataObject;
            InformationData information = InformationDataObject;
            if (selectMode != null && information != null)
            {
                digitizeModeAndPropertyInformationIsChanging = true;
                if (SelectedPropertyType == PropertyTypes.RealEstate)
                {
                    foreach (RadioButtonData.DataItem item in selectMode.AvailableItems)
                    {
                        item.Enabled = true;
                    }
                    // A missing checked item falls into the else branch, which makes the number
                    // mandatory.
                    if (selectMode.CheckedItem != null && selectMode.CheckedItem.Tag.ToString().Equals(DigitizeBoundariesItemKey))
                    {
                        information.IsTextBoxContentMandatory = false;
                        information.ControlEnabled = false;
                    }
                    else
                    {
                        information.IsTextBoxContentMandatory = true;
                        information.ControlEnabled = true;
                    }
                }
                else if (SelectedPropertyType == PropertyTypes.DPR || SelectedPropertyType == PropertyTypes.Mine)
                {
                    information.IsTextBoxContentMandatory = true;
                    information.ControlEnabled = true;
                    // This loop's changes to the radio items can raise the mode-changed event. The
                    // flag set above keeps that handler from calling back into this method.
                    foreach (RadioButtonData.DataItem item in selectMode.AvailableItems)
                    {
                        if (item.Tag.ToString().Equals(DigitizeBoundariesItemKey))
                        {
                            item.Checked = true;
                            item.Enabled = true;
                        }
                        else
                        {
                            item.Checked = false;
                            item.Enabled = false;
                        }
                    }
                }
                digitizeModeAndPropertyInformationIsChanging = false;
            }
        }

        /// <summary>
        /// Guards UniqueValidation against re-entry, for example when setting ErrorMessage leads
        /// back to InformationDataObject_DataChanged.
        /// </summary>
        private bool informationDataIsChanging = false;

        /// <summary>
        /// Validates only when a numbering domain is selected. When the number is mandatory, the
        /// error is set exactly when IsNumberingDomainAndPropertyNumberUnique rejects the domain
        /// and number pair. When the number is optional, as in boundaries-only mode, any earlier
        /// error is cleared.
        /// </summary>
        private void UniqueValidation()
        {
            InformationData information = InformationDataObject;
            if (information != null && information.SelectedItem != null && !informationDataIsChanging)
            {
                informationDataIsChanging = true;
                if (information.IsTextBoxContentMandatory)
                {
                    // The domain comes from the selected item's Tag unboxed as Int64, and the
                    // number from the text content, which may be null.
                    if (IsNumberingDomainAndPropertyNumberUnique((Int64)information.SelectedItem.Tag, information.Content))
                    {
                        information.ErrorMessage = null;
                    }
                    else
                    {
                        information.ErrorMessage = Resources.InformationDataErrorMessageProperty;
                    }
                }
                else
                {
                    information.ErrorMessage = null;
                }
                informationDataIsChanging = false;
            }
        }

        #endregion
    }
}
