/*
 * Builds a workflow panel for creating locations and digitizes their geometry. The panel offers a
 * combo of active location categories, a choice between digitizing a new location or adding
 * geometry to an existing one, a numbering-principle combo with a mandatory name box, and a
 * show-form checkbox. At interaction start, StartInteraction reads these controls and derives the
 * allowed geometry kinds from the category's short value. Inside one draw burst it then calls
 * DigitizeLocation directly, or through DigitizeLocationForExisting, which first has the user pick
 * a location of the same category. Edits to the name box run a case-insensitive uniqueness check,
 * and changing the mode enables or disables the information control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using Autodesk.Map.IM.Tools.Localization;
using BELDERIX.IM.CH.LandCH.API;
using BELDERIX.IM.CH.LandCH.Properties;
using BELDERIX.IM.CH.LandCH.Workflows.Base;
using BELDERIX.IM.CH.LandCH.Workflows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows
{
    /// <summary>
    /// Relies on the base class for the workflow container, the data objects read here
    /// (TypeDataObject, CreationModeDataObject, InformationDataObject, ShowForm) and
    /// HelperInstance; the constants below tie its controls to them.
    /// </summary>
    internal class CreateLocation : BaseAcquisitionTypeActionInformationWorkflow
    {
        /// <summary>
        /// Passed as the settings-key arguments of the Create...DataObject calls in Execute, and
        /// kept separate from the control keys below.
        /// </summary>
        private const string TypeSettingsKey = "LocationType";
        private const string CreationModeSettingsKey = "LocationCreationMode";
        private const string InformationSettingsKey = "LocationInformation";
        private const string ShowFormSettingsKey = "LocationShowForm";

        /// <summary>
        /// Control keys, given as the first argument when each user control is created in Execute.
        /// </summary>
        private const string TypeKey = "LocationTypeKey";
        private const string CreationModeKey = "LocationCreationModeKey";
        private const string InformationKey = "LocationInformationKey";
        private const string ShowFormKey = "LocationShowFormKey";

        /// <summary>
        /// Tags of the two creation-mode radio items; StartInteraction and SetInformationState
        /// compare the checked item's tag against these to find the mode.
        /// </summary>
        private const string DigitizeItemKey = "DigitizeLocationKey";
        private const string DigitizeForExistingItemKey = "DigitizeLocationForExistingKey";

        /// <summary>
        /// Tokens expected in a category's short value: GetSupportedFeatureTypes maps L to road
        /// sections and O to named areas, matching trimmed parts and ignoring case.
        /// </summary>
        private const string LineStringKey = "L";
        private const string PolygonKey = "O";

        /// <summary>
        /// Set by NameValidation while it writes the error message, so a DataChanged raised during
        /// that write returns early instead of running the check again.
        /// </summary>
        private bool informationDataIsChanging;

        internal CreateLocation(WorkflowSupport workflowSupport)
            : base(workflowSupport)
        {
        }
         
        /// <summary>
        /// Looked up on the connection on every access; throws InvalidDataModelException instead of
        /// returning null when the data model lacks the class. It is the target class when the user
        /// picks an existing location.
        /// </summary>
        internal FeatureClass MainFeatureClass
        {
            get
            {
                FeatureClass result = this.Document.Connection.FeatureClasses["LM_LO_LOCATION"];
                if (result == null)
                    throw new InvalidDataModelException("LM_LO_LOCATION");
                return result;
            }
        }

        /// <summary>
        /// Used only as one of the parent classes the user may click to reach an existing location.
        /// </summary>
        internal FeatureClass MainLabelFeatureClass
        {
            get
            {
                FeatureClass result = this.Document.Connection.FeatureClasses["LM_LO_LOCATION_NAME_TBL"];
                if (result == null)
                    throw new InvalidDataModelException("LM_LO_LOCATION_NAME_TBL");
                return result;
            }
        }

        /// <summary>
        /// Adds the controls in a fixed order: category, mode, information, then show-form.
        /// </summary>
        protected override void Execute()
        {
            var container = this.BuildWorkflowContainer();

            IWorkflowUserControl typeData = this.CreateTypeDataObject(TypeKey, Resources.LocationType, TypeSettingsKey,
                                                                      GetLocationTypes());
            container.AddUserControl(typeData);

            // The first item is created with its checked flag set to true, so digitizing a new
            // location is the default mode.
            var radioButtonData = new RadioButtonData.DataItem[2];
            var digitizeItem = new RadioButtonData.DataItem(Resources.DigitizeLocation, DigitizeItemKey, true);
            radioButtonData[0] = digitizeItem;
            var digitizeForExistingItem = new RadioButtonData.DataItem(Resources.DigitizeLocationForExisting,
                                                                       DigitizeForExistingItemKey);
            radioButtonData[1] = digitizeForExistingItem;
            IWorkflowUserControl modeData = this.CreateModeDataObject(CreationModeKey, string.Empty, false,
                                                                      CreationModeSettingsKey, radioButtonData);
            container.AddUserControl(modeData);

            IWorkflowUserControl informationData = this.CreateInformationDataObject(InformationKey,
                                                                                    Resources.LocationInformation,
                                                                                    Resources.LocationNumberingPrinciple,
                                                                                    Resources.LocationName,
                                                                                    InformationSettingsKey,
                                                                                    GetNumberingPrinciples(), null);

            // The mandatory flag and maximum length are applied only if the base exposes an
            // information object once it has been created.
            if (this.InformationDataObject != null)
            {
                this.InformationDataObject.IsTextBoxContentMandatory = true;
                // Caps the name length at the declared length of LOCATION_NAME in
                // LM_LO_LOCATION_NAME, the same column that IsNameUnique queries.
                this.InformationDataObject.ContentMaxLenght = this.HelperInstance.GetAttributeLength(
                    "LM_LO_LOCATION_NAME", "LOCATION_NAME");
            }

            container.AddUserControl(informationData);

            var showFormArray = new CheckBoxData.DataItem[1];
            // A single show-form checkbox, checked by default; its state reaches the digitizing
            // methods through the ShowForm property.
            var showFormItem = new CheckBoxData.DataItem(Resources.ShowForm, 1, true, CheckState.Checked);
            showFormArray[0] = showFormItem;
            IWorkflowUserControl showFormData = this.CreateShowFormDataObject(ShowFormKey, string.Empty, false,
                                                                              ShowFormSettingsKey, showFormArray);
            container.AddUserControl(showFormData);

            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(container);
            // Runs after the panel is shown so that the information control's enabled state
            // matches the default mode.
            this.SetInformationState();
        }

        /// <summary>
        /// Clears only the name after each interaction. The category, mode and numbering principle
        /// keep their selection for the next one.
        /// </summary>
        protected override void EndInteraction(object sender, InteractionEventArgs e)
        {
            InformationData informationData = this.InformationDataObject;
            if (informationData != null)
            {
                informationData.Content = string.Empty;
            }
        }

        /// <summary>
        /// Reads the controls into plain values with fallbacks: no category gives null, no checked
        /// mode leaves both flags false so nothing is digitized, no numbering principle gives -1,
        /// and an empty name gives null.
        /// </summary>
        protected override void StartInteraction(object sender, InteractionEventArgs e)
        {
            ComboBoxData typeData = this.TypeDataObject;
            DomainEntry locationType = null;
            if ((typeData != null) && (typeData.SelectedItem != null))
            {
                // Category items carry the whole DomainEntry as their tag (see GetLocationTypes),
                // so both its ID and ShortValue are available later.
                locationType = (DomainEntry) typeData.SelectedItem.Tag;
            }

            RadioButtonData modeData = this.CreationModeDataObject;
            bool withDigitize = false;
            bool withDigitizeForExisting = false;
            if ((modeData != null) && (modeData.CheckedItem != null))
            {
                string key = (string) modeData.CheckedItem.Tag;
                if (key == DigitizeItemKey)
                {
                    withDigitize = true;
                }
                else if (key == DigitizeForExistingItemKey)
                {
                    withDigitizeForExisting = true;
                }
            }

            InformationData informationData = this.InformationDataObject;
            long numberingPrincipleID = -1;
            string locationName = null;
            if (informationData != null)
            {
                if (informationData.SelectedItem != null)
                {
                    // Numbering items carry the domain entry ID as their tag (see
                    // GetNumberingPrinciples), hence the cast to long.
                    numberingPrincipleID = (long) informationData.SelectedItem.Tag;
                }
                if (!string.IsNullOrEmpty(informationData.Content))
                {
                    locationName = informationData.Content;
                }
            }

            // Null here means either no category was selected or the category's short value is
            // missing or invalid; in the latter cases the user has already seen a message box.
            List<FeatureClassType> featureClassTypes = this.GetSupportedFeatureTypes(locationType);

            if (featureClassTypes == null)
            {
                return;
            }

            // The using block disposes the burst however the digitizing method returns, including
            // early returns and exceptions.
            using (this.HelperInstance.InitiateDrawBurst())
            {
                if (withDigitize)
                {
                    this.DigitizeLocation(locationType, null, featureClassTypes, numberingPrincipleID, locationName,
                                          this.ShowForm);
                }
                else if (withDigitizeForExisting)
                {
                    this.DigitizeLocationForExisting(locationType, featureClassTypes, numberingPrincipleID,
                                                     locationName, this.ShowForm);
                }
            }
        }

        protected override void CreationModeDataObject_DataChanged(WorkflowData data, EventArgs e)
        {
            this.SetInformationState();
        }

        protected override void InformationDataObject_DataChanged(WorkflowData data, EventArgs e)
        {
            this.NameValidation();
        }

        /// <summary>
        /// Serves both modes. When existingLocation is null it creates and inserts a new location
        /// and its name label; otherwise it only attaches the new geometry to the given location.
        /// </summary>
        private void DigitizeLocation(DomainEntry locationType, LoLocation existingLocation,
                                      List<FeatureClassType> featureClassTypes, long numberingPrincipleID,
                                      string locationName, bool showForm)
        {
            if ((locationType == null) || (featureClassTypes == null))
            {
                return;
            }

            long locationTypeID = locationType.ID;

            FeatureClass featureClass;
            FeatureClassType featureClassType;
            // A single type is used directly. With two, for example short value "L;O" giving
            // [LineString, Polygon], the user picks by keyword and index 1 selects Polygon; an
            // empty list or a cancelled prompt ends without changes.
            if (featureClassTypes.Count == 1)
            {
                featureClassType = featureClassTypes[0];
                featureClass = this.GetFeatureClassOfFCType(featureClassType);
            }
            else if (featureClassTypes.Count > 1)
            {
                // Keyword texts are filled in the same order as featureClassTypes, so the returned
                // index maps straight back into that list.
                string[] text = new string[featureClassTypes.Count];
                int i = 0;
                foreach (FeatureClassType classType in featureClassTypes)
                {
                    if (classType == FeatureClassType.LineString)
                    {
                        text[i] = Resources.KeyWordOptionLineString;
                    }
                    else if (classType == FeatureClassType.Polygon)
                    {
                        text[i] = Resources.KeyWordOptionPolygon;
                    }
                    i++;
                }
                int? selectedIndex = this.HelperInstance.KeywordUserOptions(
                    Resources.KeywordUserOptionsQuestionLocation, text);
                if (selectedIndex == null)
                {
                    return;
                }
                featureClassType = featureClassTypes[selectedIndex.Value];
                featureClass = this.GetFeatureClassOfFCType(featureClassType);
            }
            else
            {
                return;
            }

            // Nothing is written for the location until geometry exists: a cancelled or empty
            // digitize returns before any location row is created.
            IList<Feature> newFeatures = this.HelperInstance.DigitizeFeatures(featureClass,
                                                                              string.Format(
                                                                                  Resources.
                                                                                      DigitizeFeatureDigitizeObject,
                                                                                  featureClass.Caption,
                                                                                  featureClassType.GetEnumDescription()));
            if (newFeatures == null || newFeatures.Count == 0)
            {
                return;
            }

            LoLocation location;

            if (existingLocation == null)
            {
                // The new location gets the category ID and the numbering principle, which is -1
                // when none was selected.
                location = this.CreateNewLocation(locationTypeID, numberingPrincipleID);
                if (location == null)
                {
                    return;
                }

                // The location is inserted before the features are linked, because its FID is
                // written into each digitized feature.
                if (!location.Insert())
                {
                    foreach (Feature newFeature in newFeatures)
                    {
                        this.HelperInstance.FeatureInsertFailedMessage(newFeature);
                        return;
                    }
                }
            }
            else
            {
                location = existingLocation;
            }

            // foreach digitized feature set the fid to the generated location
            foreach (Feature newFeature in newFeatures)
            {
                switch (featureClassType)
                {
                    case FeatureClassType.LineString:

                        var roadSection = new LoRoadSection(newFeature);

                        if (roadSection == null)
                        {
                            return;
                        }

                        // Ordering is one past the location's current road-section count, so with
                        // 3 sections counted the new one gets 4; the count is read again for each
                        // digitized feature.
                        roadSection.LoLocationFID = location.FID;
                        long count = location.GetLoRoadSectionsCount();
                        roadSection.Ordering = 1 + count;

                        // A failed update is reported, but the loop goes on with the remaining
                        // features.
                        if (!roadSection.Update())
                        {
                            this.HelperInstance.FeatureUpdateFailedMessage(null);
                        }
                        break;

                    case FeatureClassType.Polygon:

                        var loNamedArea = new LoNamedArea(newFeature);

                        if (loNamedArea == null)
                        {
                            return;
                        }

                        // Named areas get only the location FID; no ordering is kept for them.
                        loNamedArea.LoLocationFID = location.FID;

                        if (!loNamedArea.Update())
                        {
                            this.HelperInstance.FeatureUpdateFailedMessage(null);
                        }
                        break;
                }
            }

            // Only a new location gets a name label. Adding geometry to an existing location
            // leaves its name alone, and SetInformationState disables the name box in that mode.
            if (existingLocation == null)
            {
                LoLocationName label = this.CreateNewLocationName(location.FID, locationName);
                if (label == null)
                {
                    return;
                }

                if (!label.Insert())
                {
                    this.HelperInstance.FeatureInsertFailedMessage(null);
                    return;
                }

                // Once the label row is inserted, the user places the label's geometry.
                this.HelperInstance.DigitizeLabel(label.Feature);
            }

            if (showForm)
            {
                // Registers the location's feature for later display, not the digitized road
                // section or named area.
                this.WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(location.Feature);
            }
        }

        /// <summary>
        /// Lets the user click a road section, named area or name label and resolves it to its
        /// parent location. It repeats until that location's type matches the chosen category, or
        /// returns if the user cancels with no feature. locationType is non-null here because
        /// StartInteraction calls this method only after GetSupportedFeatureTypes has returned a
        /// list.
        /// </summary>
        private void DigitizeLocationForExisting(DomainEntry locationType, List<FeatureClassType> featureClassTypes,
                                                 long numberingPrincipleID, string locationName, bool showForm)
        {
            // Both geometry classes are resolved whatever the category allows, so the user may
            // pick through either one; GetFeatureClassOfFCType throws if either is missing from
            // the data model.
            FeatureClass lineString = this.GetFeatureClassOfFCType(FeatureClassType.LineString);
            FeatureClass polygon = this.GetFeatureClassOfFCType(FeatureClassType.Polygon);
            var parentFeatureClasses = new List<FeatureClass> { lineString, polygon, this.MainLabelFeatureClass };

            LoLocation location;

            do
            {
                Feature feature = this.HelperInstance.SelectParentFeatureFromMap(parentFeatureClasses,
                                                                                 this.MainFeatureClass,
                                                                                 Resources.
                                                                                     CommandMessageSelectExistingLocation);
                if (feature == null)
                {
                    return;
                }

                location = new LoLocation(feature);

                // A location with no type or with another category is rejected with a command-line
                // message naming the expected category, and the selection is asked again.
                if ((location.TypeID != null) && (location.TypeID.Value == locationType.ID))
                {
                    break;
                }

                this.HelperInstance.
                    ShowMessageCommandlineToUser(string.Format(Resources.CommandMessageWrongLocationType,
                                                               locationType.Value));
                location = null;
            } while (location == null);

            this.DigitizeLocation(locationType, location, featureClassTypes, numberingPrincipleID, locationName,
                                  showForm);
        }

        /// <summary>
        /// Parses the short value as a semicolon-separated list. For example, " l ; O;L " gives
        /// [LineString, Polygon] in order of first appearance with duplicates dropped. An unknown
        /// token such as X, or a part made only of spaces as in "L; ;O" (kept by the split, then
        /// trimmed to empty), shows a message box and returns null.
        /// </summary>
        private List<FeatureClassType> GetSupportedFeatureTypes(DomainEntry domainEntry)
        {
            // StartInteraction passes the selected type straight in, so having no category
            // selected returns null and the interaction stops.
            if (domainEntry == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(domainEntry.ShortValue))
            {
                this.HelperInstance.ShowMessageBoxToUser(string.Format(Resources.LocationMissingShortValues,
                                                                       domainEntry.Value, "LM_LO_STREET_CATEGORY_TBD",
                                                                       LineStringKey, PolygonKey),
                                                         MessageBoxIcon.Exclamation);
                return null;
            }

            // Capacity 2 matches the two geometry kinds; the Contains checks keep the list from
            // growing beyond that.
            var result = new List<FeatureClassType>(2);
            foreach (string part in domainEntry.ShortValue.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string value = part.Trim();
                if (value.Equals(LineStringKey, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!result.Contains(FeatureClassType.LineString))
                    {
                        result.Add(FeatureClassType.LineString);
                    }
                }
                else if (value.Equals(PolygonKey, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!result.Contains(FeatureClassType.Polygon))
                    {
                        result.Add(FeatureClassType.Polygon);
                    }
                }
                else
                {
                    this.HelperInstance.ShowMessageBoxToUser(string.Format(Resources.LocationInvalidShortValues,
                                                                           domainEntry.Value,
                                                                           "LM_LO_STREET_CATEGORY_TBD",
                                                                           LineStringKey, PolygonKey),
                                                             MessageBoxIcon.Exclamation);
                    return null;
                }
            }

            return result;
        }

        /// <summary>
        /// Maps LineString to road sections and Polygon to named areas. Any other enum value throws
        /// NotSupportedException, and a class missing from the data model throws
        /// InvalidDataModelException.
        /// </summary>
        private FeatureClass GetFeatureClassOfFCType(FeatureClassType featureClassType)
        {
            FeatureClass result;
            switch (featureClassType)
            {
                case FeatureClassType.LineString:
                    result = this.Document.Connection.FeatureClasses["LM_LO_ROAD_SECTION"];
                    if (result == null)
                        throw new InvalidDataModelException("LM_LO_ROAD_SECTION");
                    break;

                case FeatureClassType.Polygon:
                    result = this.Document.Connection.FeatureClasses["LM_LO_NAMED_AREA"];
                    if (result == null)
                        throw new InvalidDataModelException("LM_LO_NAMED_AREA");
                    break;

                default:
                    throw new NotSupportedException(featureClassType.ToString());
            }
            return result;
        }

        /// <summary>
        /// Builds a location that is not yet inserted, with only its type and numbering principle
        /// set; DigitizeLocation inserts it.
        /// </summary>
        private LoLocation CreateNewLocation(long typeID, long numberingPrincipleID)
        {
            LoLocation location = LoLocation.CreateNew(this.Document.Connection);
            location.NumberingPrincipleID = numberingPrincipleID;
            location.TypeID = typeID;
            return location;
        }

        /// <summary>
        /// Builds a name row tied to the location FID but not yet inserted; DigitizeLocation
        /// inserts it and then digitizes its label.
        /// </summary>
        private LoLocationName CreateNewLocationName(long locationFID, string locationName)
        {
            LoLocationName label = LoLocationName.CreateNew(this.Document.Connection);
            label.LoLocationFID = locationFID;
            label.LocationName = locationName;
            return label;
        }

        /// <summary>
        /// Offers only active entries of the category domain; a missing domain throws
        /// InvalidDataModelException.
        /// </summary>
        private ComboBoxData.DataItem[] GetLocationTypes()
        {
            Domain domain = this.Document.Connection.Domains["LM_LO_STREET_CATEGORY_TBD"];
            if (domain == null)
                throw new InvalidDataModelException("LM_LO_STREET_CATEGORY_TBD", InvalidDataModelException.Types.Domain);

            var items = new List<ComboBoxData.DataItem>();
            foreach (DomainEntry entry in domain.Entries)
            {
                if (entry.Active)
                {
                    var item = new ComboBoxData.DataItem(entry.Value, entry);
                    items.Add(item);
                }
            }
            return items.ToArray();
        }

        /// <summary>
        /// Unlike GetLocationTypes, each item's tag is just the entry ID, which matches the long
        /// cast in StartInteraction.
        /// </summary>
        private ComboBoxData.DataItem[] GetNumberingPrinciples()
        {
            Domain domain = this.Document.Connection.Domains["LM_LO_NUMBERING_PRINCIP_TBD"];
            if (domain == null)
                throw new InvalidDataModelException("LM_LO_NUMBERING_PRINCIP_TBD", InvalidDataModelException.Types.Domain);

            var items = new List<ComboBoxData.DataItem>();
            foreach (DomainEntry entry in domain.Entries)
            {
                if (entry.Active)
                {
                    var item = new ComboBoxData.DataItem(entry.Value, entry.ID);
                    items.Add(item);
                }
            }
            return items.ToArray();
        }

        /// <summary>
        /// Enables the information control only for new digitizing. With no checked item or an
        /// unrecognised tag, the enabled state is left as it was.
        /// </summary>
        private void SetInformationState()
        {
            RadioButtonData modeData = this.CreationModeDataObject;
            InformationData informationData = this.InformationDataObject;
            if ((modeData == null) || (informationData == null))
            {
                return;
            }

            if ((modeData.CheckedItem != null) && modeData.CheckedItem.Tag.ToString().Equals(DigitizeForExistingItemKey))
            {
                informationData.ControlEnabled = false;
            }
            else if ((modeData.CheckedItem != null) && modeData.CheckedItem.Tag.ToString().Equals(DigitizeItemKey))
            {
                informationData.ControlEnabled = true;
            }
        }

        /// <summary>
        /// Shows an error only when the name is mandatory, non-empty and already used; an empty
        /// name or an optional box clears the error instead.
        /// </summary>
        private void NameValidation()
        {
            InformationData informationData = this.InformationDataObject;
            if ((informationData == null) || this.informationDataIsChanging)
            {
                return;
            }

            this.informationDataIsChanging = true;
            if (informationData.IsTextBoxContentMandatory && !string.IsNullOrEmpty(informationData.Content))
            {
                string errorMessage = this.IsNameUnique(informationData)
                                          ? null
                                          : Resources.InformationDataErrorMessageLocation;
                informationData.ErrorMessage = errorMessage;
            }
            else
            {
                informationData.ErrorMessage = null;
            }
            this.informationDataIsChanging = false;
        }

        /// <summary>
        /// Counts rows in LM_LO_LOCATION_NAME whose LOCATION_NAME equals the input ignoring case,
        /// so "Main" clashes with an existing "MAIN". Null data, null content or a missing class
        /// all report the name as unique.
        /// </summary>
        private bool IsNameUnique(InformationData data)
        {
            bool isUnique = true;
            if ((data != null) && (data.Content != null))
            {
                FeatureClass labelFeatureClass = this.Document.Connection.FeatureClasses["LM_LO_LOCATION_NAME"];
                if (labelFeatureClass != null)
                {
                    // The format call inserts only the column name; the user's text is passed
                    // through the bound parameter.
                    string filter = string.Format("UPPER({0}) = UPPER(:attLocationName)", "LOCATION_NAME");
                    string locationName = data.Content;
                    ICollection<DataParameter> parameters = new[]
                        {
                            new DataParameter("attLocationName", DbDataType.String, locationName,
                                              ParameterDirection.Input)
                        };
                    if (labelFeatureClass.GetFeatureCount(filter, parameters) > 0)
                    {
                        isUnique = false;
                    }
                }
            }
            return isUnique;
        }
    }
}
