/*
 * Lets the user create a servitude record by digitizing a point, line or surface element, or
 * attach a newly digitized element to an existing servitude of the same type. Execute builds the
 * workflow panel from four controls (type, creation mode, information, show form).
 * StartInteraction later reads their current values and derives the allowed geometry kinds from
 * the selected type's short value. It then calls DigitizeServitude directly, or first through
 * DigitizeServitudeForExisting, which has the user pick the parent servitude on the map. The
 * information control is kept in a field so mode changes can enable or disable it and number edits
 * can be validated.
 */
namespace BELDERIX.IM.CH.LandCH.Workflows
{
    using System;
    using System.Collections.Generic;
    using BELDERIX.IM.CH.LandCH.Workflows.Base;
    using BELDERIX.IM.CH.LandCH.API;
    using Autodesk.Map.IM.Workflows;
    using Autodesk.Map.IM.Workflows.Forms;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Forms.Events;
    using Autodesk.Map.IM.Modules.Common.API;
    using Autodesk.Map.IM.Tools.Localization;

    /// <summary>
    /// Workflow CreateServitude
    /// </summary>
    internal class CreateServitude : BaseAcquisitionTypeActionInformationWorkflow
    {
        #region Private members

        /// <summary>
        /// Settings keys handed to each control factory together with SettingsThema; the matching
        /// ...Key constants below are the data object keys of the same controls.
        /// </summary>
        private const string TypeSettingsKey = "ServitudeType";
        private const string CreationModeSettingsKey = "ServitudeCreationMode";
        private const string InformationSettingsKey = "ServitudeInformation";
        private const string ShowFormSettingsKey = "ServitudeShowForm";
        private const string TypeKey = "ServitudeTypeKey";
        private const string CreationModeKey = "ServitudeCreationModeKey";
        private const string InformationKey = "ServitudeInformationKey";
        private const string ShowFormKey = "ServitudeShowFormKey";
        /// <summary>
        /// Tags of the two creation-mode radio items; StartInteraction and SetInformationState
        /// compare the checked item's tag against these to decide the mode.
        /// </summary>
        private const string DigitizeItemKey = "DigitizeServitudeKey";
        private const string DigitizeForExistingItemKey = "DigitizeServitudeForExistingKey";
        /// <summary>
        /// Tokens expected in the short value of a LM_SE_CATEGORY_TBD entry, separated by
        /// semicolons and matched case-insensitively after trimming; they are also inserted into
        /// both warning texts so the user sees the allowed tokens.
        /// </summary>
        private const string PointKey = "P";
        private const string LineStringKey = "L";
        private const string PolygonKey = "O";

        /// <summary>
        /// Assigned only by CreateInformation3DataObject, so it is null until Execute has built the
        /// information control; every reader checks for null for that reason.
        /// </summary>
        private Forms.InformationData3 informationDataObject3;
        /// <summary>
        /// True while NumberValidation is running, so a nested call made in that time returns
        /// without doing anything.
        /// </summary>
        private bool informationDataIsChanging;

        #endregion Private members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateServitude" /> class.
        /// </summary>
        /// <param name="workflowSupport">Instance of the "WorkflowSupport" class.</param>
        internal CreateServitude(WorkflowSupport workflowSupport)
            : base(workflowSupport)
        {
        }

        #endregion Constructor

        #region Properties

        protected Forms.InformationData3 InformationDataObject3 { get { return this.informationDataObject3; } }

        /// <summary>
        /// Looks the class up by name on every access and throws InvalidDataModelException when the
        /// connection lacks it, so callers never receive null.
        /// </summary>
        internal FeatureClass MainFeatureClass
        {
            get
            {
                FeatureClass featureClass = Document.Connection.FeatureClasses["LM_SE_SERVITUDE"];
                if (featureClass == null)
                    throw new InvalidDataModelException("LM_SE_SERVITUDE");
                return featureClass;
            }
        }

        /// <summary>
        /// Used here only as one of the classes excluded when the user picks an existing servitude
        /// from the map.
        /// </summary>
        internal FeatureClass MainLabelFeatureClass
        {
            get
            {
                FeatureClass featureClass = Document.Connection.FeatureClasses["LM_SE_SERVITUDE_TBL"];
                if (featureClass == null)
                    throw new InvalidDataModelException("LM_SE_SERVITUDE_TBL");
                return featureClass;
            }
        }

        #endregion Properties

        #region IWorkflow

        protected override void Execute()
        {
            IWorkflowContainer workflowContainer = this.BuildWorkflowContainer();

            IWorkflowUserControl typeUserControl = this.CreateTypeDataObject(TypeKey, Properties.Resources.ServitudeType,
                TypeSettingsKey, this.GetServitudeTypes());
            workflowContainer.AddUserControl(typeUserControl);

            // The tags of these items are the keys StartInteraction and SetInformationState test;
            // the label is empty, and the mode state is stored under CreationModeSettingsKey.
            RadioButtonData.DataItem[] creationModeItems = new RadioButtonData.DataItem[]
            {
                new RadioButtonData.DataItem(Properties.Resources.DigitizeServitude, DigitizeItemKey, true),
                new RadioButtonData.DataItem(Properties.Resources.DigitizeServitudeForExisting, DigitizeForExistingItemKey)
            };
            IWorkflowUserControl creationModeUserControl = this.CreateModeDataObject(CreationModeKey, string.Empty, false, CreationModeSettingsKey, creationModeItems);
            workflowContainer.AddUserControl(creationModeUserControl);

            IWorkflowUserControl informationUserControl = this.CreateInformation3DataObject(InformationKey,
                Properties.Resources.ServitudeInformation, Properties.Resources.NumberingDomain,
                Properties.Resources.ServitudeNumber, Properties.Resources.ServitudeDescription,
                InformationSettingsKey, this.GetNumberingDomains(), null, null);

            // CreateInformation3DataObject assigns informationDataObject3, so it can only be
            // configured after that call. Number and description become optional, and their
            // maximum lengths follow the SERVITUDE_NUMBER and DESCRIPTION attribute lengths of
            // LM_SE_SERVITUDE.
            if (this.informationDataObject3 != null)
            {
                this.informationDataObject3.IsTextBoxContentMandatory = false;
                this.informationDataObject3.IsTextBox3ContentMandatory = false;
                this.informationDataObject3.IsSetFocus = false;
                this.informationDataObject3.ContentMaxLenght = this.HelperInstance.GetAttributeLength("LM_SE_SERVITUDE",
                    "SERVITUDE_NUMBER");
                this.informationDataObject3.Content3MaxLenght = this.HelperInstance.GetAttributeLength("LM_SE_SERVITUDE",
                    "DESCRIPTION");
                this.informationDataObject3.IsContentNextNumber = true;
            }
            workflowContainer.AddUserControl(informationUserControl);

            // One checkbox created in the checked state; StartInteraction reads its value through
            // ShowForm and passes it down as showForm.
            CheckBoxData.DataItem[] showFormItems = new CheckBoxData.DataItem[]
            {
                new CheckBoxData.DataItem(Properties.Resources.ShowForm, 1, true, System.Windows.Forms.CheckState.Checked)
            };
            IWorkflowUserControl showFormUserControl = this.CreateShowFormDataObject(ShowFormKey, string.Empty, false, ShowFormSettingsKey, showFormItems);
            workflowContainer.AddUserControl(showFormUserControl);

            this.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(workflowContainer);

            // Runs after the container is shown so the information control starts enabled or
            // disabled to match whichever mode item is checked at that point.
            this.SetInformationState();
        }

        /// <summary>
        /// Copies the control values into locals first; a missing control or selection leaves the
        /// default (no type, no mode, FID -1, null number and description). With no mode checked,
        /// neither branch below runs and nothing is digitized.
        /// </summary>
        protected override void StartInteraction(object sender, InteractionEventArgs e)
        {
            ComboBoxData typeData = this.TypeDataObject;
            DomainEntry servitudeType = null;
            if (typeData != null && typeData.SelectedItem != null)
                servitudeType = (DomainEntry)typeData.SelectedItem.Tag;

            RadioButtonData creationModeData = this.CreationModeDataObject;
            bool digitizeServitude = false;
            bool digitizeServitudeForExisting = false;
            if (creationModeData != null && creationModeData.CheckedItem != null)
            {
                // The tag is cast to string and compared with the two item keys; any other tag
                // leaves both flags false.
                string key = (string)creationModeData.CheckedItem.Tag;
                if (key == DigitizeItemKey)
                    digitizeServitude = true;
                else if (key == DigitizeForExistingItemKey)
                    digitizeServitudeForExisting = true;
            }

            Forms.InformationData3 informationData = this.InformationDataObject3;
            // -1 remains when no numbering domain is selected, and CreateNewServitude writes it to
            // IdentndFID unchanged.
            long numberingDomainFID = -1;
            long? servitudeNumber = null;
            string servitudeDescription = null;

            if (informationData != null)
            {
                // The cast requires the selected numbering-domain item's tag to hold a long.
                if (informationData.SelectedItem != null)
                    numberingDomainFID = (long)informationData.SelectedItem.Tag;
                if (!string.IsNullOrEmpty(informationData.Content))
                {
                    long parsedNumber;
                    if (long.TryParse(informationData.Content, out parsedNumber))
                        servitudeNumber = parsedNumber;
                    else if (digitizeServitude)
                    {
                        this.HelperInstance.ShowMessageBoxToUser(LandCH.Properties.Resources.InformationDataErrorMessageNumber,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }
                }
                // An empty or missing number stays null here, and the creation step then leaves
                // the servitude number unset and skips the label. Content that does not parse
                // stops a new servitude with a warning, and is ignored for an existing one.
                if (!string.IsNullOrEmpty(informationData.Content3))
                    servitudeDescription = informationData.Content3;
            }

            // Null here means either no type was selected or the type's short value is empty or
            // holds an unknown token; the warning for the latter is already shown, so the method
            // just returns.
            List<FeatureClassType> featureClassTypes = this.GetSupportedFeatureTypes(servitudeType);
            if (featureClassTypes == null)
                return;

            bool interactionSuccessful = false;
            // The draw burst is disposed at the end of the using block, including when digitizing
            // returns early or throws.
            using (this.HelperInstance.InitiateDrawBurst())
            {
                if (digitizeServitude)
                {
                    interactionSuccessful = this.DigitizeServitude(servitudeType, null, featureClassTypes,
                       numberingDomainFID, servitudeNumber, servitudeDescription, this.ShowForm);
                }
                else if (digitizeServitudeForExisting)
                {
                    interactionSuccessful = this.DigitizeServitudeForExisting(servitudeType, featureClassTypes, numberingDomainFID, servitudeNumber,
                       servitudeDescription, this.ShowForm);
                }
            }
            // InteractionSuccessful is called only after a digitize run returned true; a cancelled
            // or failed run skips it.
            if (informationData != null && interactionSuccessful)
                informationData.InteractionSuccessful();
        }

        /// <summary>
        /// Switching the creation mode re-enables or disables the information control.
        /// </summary>
        protected override void CreationModeDataObject_DataChanged(WorkflowData data, EventArgs e)
        {
            this.SetInformationState();
        }

        /// <summary>
        /// Every change of the information control re-checks the number text.
        /// </summary>
        protected override void InformationDataObject_DataChanged(WorkflowData data, EventArgs e)
        {
            this.NumberValidation();
        }

        #endregion IWorkflow

        #region Private

        /// <summary>
        /// Chooses the geometry kind, digitizes one feature into the matching element class and
        /// links it by writing the servitude FID into the element. A new servitude is created and
        /// inserted only when existingServitude is null. Returns false if the choice or digitizing
        /// is cancelled, or if creating or inserting the servitude fails. A failed element update
        /// only shows a message, and the method still returns true.
        /// </summary>
        private bool DigitizeServitude(DomainEntry servitudeType, SeServitude existingServitude, List<FeatureClassType> featureClassTypes,
            long numberingDomainFID, long? servitudeNumber, string servitudeDescription, bool showForm)
        {
            if (servitudeType == null || featureClassTypes == null)
                return false;

            FeatureClass digitizeFeatureClass;
            FeatureClassType digitizeFeatureClassType;

            long servitudeTypeID = servitudeType.ID;

            // With one allowed kind the user is not asked; an empty list falls through to the
            // final else and returns false.
            if (featureClassTypes.Count == 1)
            {
                digitizeFeatureClassType = featureClassTypes[0];
                digitizeFeatureClass = this.GetFeatureClassOfFCType(digitizeFeatureClassType);
            }
            else if (featureClassTypes.Count > 1)
            {
                // Options are filled in the same order as featureClassTypes so the returned index
                // maps straight back; e.g. [Point, Surface] gives [point keyword, polygon
                // keyword], and a selection of 1 means Surface.
                string[] options = new string[featureClassTypes.Count];
                int counter = 0;

                foreach (FeatureClassType fcType in featureClassTypes)
                {
                    if (fcType == FeatureClassType.Point)
                        options[counter] = LandCH.Properties.Resources.KeyWordOptionPoint;
                    else if (fcType == FeatureClassType.LineString)
                        options[counter] = LandCH.Properties.Resources.KeyWordOptionLineString;
                    else if (fcType == FeatureClassType.Surface)
                        options[counter] = LandCH.Properties.Resources.KeyWordOptionPolygon;
                    ++counter;
                }

                int? selected = this.HelperInstance.KeywordUserOptions(LandCH.Properties.Resources.KeywordUserOptionsQuestionServitude, options);
                // No value means the user made no choice, so nothing is digitized.
                if (!selected.HasValue)
                    return false;

                digitizeFeatureClassType = featureClassTypes[selected.Value];
                digitizeFeatureClass = this.GetFeatureClassOfFCType(digitizeFeatureClassType);
            }
            else
                return false;

            // The prompt is formatted from the target class caption and the localized description
            // of the chosen geometry kind.
            Feature digitizedFeature = this.HelperInstance.DigitizeOneFeature(digitizeFeatureClass,
                string.Format(LandCH.Properties.Resources.DigitizeFeatureDigitizeObject, digitizeFeatureClass.Caption, EnumLocalize.GetEnumDescription(digitizeFeatureClassType)));
            if (digitizedFeature == null)
                return false;

            SeServitude workflowServitude = null;

            // The servitude is created only after a feature was digitized, so cancelling the
            // digitizing step creates no servitude. On an insert failure, the message is given the
            // digitized feature.
            if (existingServitude == null)
            {
                workflowServitude = this.CreateNewServitude(servitudeTypeID, numberingDomainFID, servitudeNumber, servitudeDescription);
                if (workflowServitude == null)
                    return false;

                // The insert has to succeed before linking, because the element stores
                // workflowServitude.FID as its reference.
                if (!workflowServitude.Insert())
                {
                    this.HelperInstance.FeatureInsertFailedMessage(digitizedFeature);
                    return false;
                }
            }
            else
            {
                workflowServitude = existingServitude;
            }

            // The element wrapper matches the kind chosen above. Each case sets SeServitudeFID and
            // updates the feature. GetSupportedFeatureTypes only produces these three kinds.
            switch (digitizeFeatureClassType)
            {
                case FeatureClassType.Point:
                    SePointElement pointElement = new SePointElement(digitizedFeature);
                    if (pointElement == null)
                        return false;
                    pointElement.SeServitudeFID = workflowServitude.FID;
                    if (!pointElement.Update())
                        this.HelperInstance.FeatureUpdateFailedMessage(null);
                    break;
                case FeatureClassType.LineString:
                    SeLineElement lineElement = new SeLineElement(digitizedFeature);
                    if (lineElement == null)
                        return false;
                    lineElement.SeServitudeFID = workflowServitude.FID;
                    if (!lineElement.Update())
                        this.HelperInstance.FeatureUpdateFailedMessage(null);
                    break;
                case FeatureClassType.Surface:
                    SeSurfaceElement surfaceElement = new SeSurfaceElement(digitizedFeature);
                    if (surfaceElement == null)
                        return false;
                    surfaceElement.SeServitudeFID = workflowServitude.FID;
                    if (!surfaceElement.Update())
                        this.HelperInstance.FeatureUpdateFailedMessage(null);
                    break;
            }

            // A label is placed only for a newly created servitude that received a number; an
            // existing servitude or an unnumbered new one gets none.
            if (servitudeNumber.HasValue && existingServitude == null)
            {
                this.HelperInstance.DigitizeLabel(workflowServitude.Feature);
            }

            // The servitude feature, not the digitized element, is registered for later display in
            // the form.
            if (showForm)
                this.WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(workflowServitude.Feature);

            return true;
        }

        /// <summary>
        /// Repeats the map pick until the user selects a servitude whose TypeID equals the selected
        /// type's ID, or cancels, which returns false. The chosen servitude is then passed as
        /// existingServitude, so DigitizeServitude only links the new element to it. The number and
        /// description are not used to create or label anything.
        /// </summary>
        private bool DigitizeServitudeForExisting(DomainEntry servitudeType, List<FeatureClassType> featureClassTypes,
            long numberingDomainFID, long? servitudeNumber, string servitudeDescription, bool showForm)
        {
            FeatureClass pointFC = this.GetFeatureClassOfFCType(FeatureClassType.Point);
            FeatureClass lineFC = this.GetFeatureClassOfFCType(FeatureClassType.LineString);
            FeatureClass surfaceFC = this.GetFeatureClassOfFCType(FeatureClassType.Surface);

            // The element and label classes are excluded from the pick so that only the
            // LM_SE_SERVITUDE parent can be selected.
            List<FeatureClass> ignoreFeatures = new List<FeatureClass>();
            ignoreFeatures.Add(pointFC);
            ignoreFeatures.Add(lineFC);
            ignoreFeatures.Add(surfaceFC);
            ignoreFeatures.Add(this.MainLabelFeatureClass);

            SeServitude parentServitude = null;
            while (true)
            {
                Feature f = this.HelperInstance.SelectParentFeatureFromMap(ignoreFeatures, this.MainFeatureClass, Properties.Resources.CommandMessageSelectExistingServitude);
                if (f == null)
                    return false;

                parentServitude = new SeServitude(f);
                if (parentServitude == null)
                {
                    this.HelperInstance.ShowMessageCommandlineToUser(Properties.Resources.CommandMessageFeatureHasNoRelatedParentFeature);
                    continue;
                }

                // TypeID is nullable; a servitude with no type counts as a mismatch, gets the
                // wrong-type message and the loop asks again.
                if (parentServitude.TypeID != null)
                {
                    if (parentServitude.TypeID == servitudeType.ID)
                        break;
                }
                this.HelperInstance.ShowMessageCommandlineToUser(string.Format(LandCH.Properties.Resources.CommandMessageWrongServitudeType, servitudeType.Value));
                parentServitude = null;
            }

            return this.DigitizeServitude(servitudeType, parentServitude, featureClassTypes, numberingDomainFID, servitudeNumber,
                servitudeDescription, showForm);
        }

        /// <summary>
        /// Turns the type's short value into the list of geometry kinds it allows, keeping
        /// first-seen order and dropping duplicates. Any unrecognised token rejects the whole entry
        /// with a warning and returns null.
        /// </summary>
        private List<FeatureClassType> GetSupportedFeatureTypes(DomainEntry domainEntry)
        {
            // StartInteraction passes the selected type without a null check, so starting without
            // a type returns null and the interaction stops.
            if (domainEntry == null)
                return null;

            if (string.IsNullOrEmpty(domainEntry.ShortValue))
            {
                this.HelperInstance.ShowMessageBoxToUser(
                    string.Format(Properties.Resources.ServitudeMissingShortValues, domainEntry.Value, "LM_SE_CATEGORY_TBD", PointKey,
                    LineStringKey, PolygonKey), System.Windows.Forms.MessageBoxIcon.Warning);
                return null;
            }

            List<FeatureClassType> values = new List<FeatureClassType>(3);

            // Empty segments are removed before matching: "P;;L;p" gives [Point, LineString]. A
            // blank segment such as " " survives the split, trims to "" and counts as invalid. A
            // value made only of separators, such as ";", returns an empty list, which
            // DigitizeServitude then treats as a failure.
            string[] segments = domainEntry.ShortValue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in segments)
            {
                string trimmed = s.Trim();
                if (trimmed.Equals(PointKey, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!values.Contains(FeatureClassType.Point))
                        values.Add(FeatureClassType.Point);
                }
                else if (trimmed.Equals(LineStringKey, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!values.Contains(FeatureClassType.LineString))
                        values.Add(FeatureClassType.LineString);
                }
                else if (trimmed.Equals(PolygonKey, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!values.Contains(FeatureClassType.Surface))
                        values.Add(FeatureClassType.Surface);
                }
                else
                {
                    this.HelperInstance.ShowMessageBoxToUser(
                        string.Format(Properties.Resources.ServitudeInvalidShortValues, domainEntry.Value, "LM_SE_CATEGORY_TBD", PointKey,
                        LineStringKey, PolygonKey), System.Windows.Forms.MessageBoxIcon.Warning);
                    return null;
                }
            }

            return values;
        }

        /// <summary>
        /// Maps each geometry kind to its element class by name. Throws InvalidDataModelException
        /// when that class is missing, and NotSupportedException for any other kind.
        /// </summary>
        private FeatureClass GetFeatureClassOfFCType(FeatureClassType featureClassType)
        {
            FeatureClass featureClass = null;

            switch (featureClassType)
            {
                case FeatureClassType.Point:
                    featureClass = Document.Connection.FeatureClasses["LM_SE_POINT_ELEMENT"];
                    if (featureClass == null)
                        throw new InvalidDataModelException("LM_SE_POINT_ELEMENT");
                    break;
                case FeatureClassType.LineString:
                    featureClass = Document.Connection.FeatureClasses["LM_SE_LINE_ELEMENT"];
                    if (featureClass == null)
                        throw new InvalidDataModelException("LM_SE_LINE_ELEMENT");
                    break;
                case FeatureClassType.Surface:
                    featureClass = Document.Connection.FeatureClasses["LM_SE_SURFACE_ELEMENT"];
                    if (featureClass == null)
                        throw new InvalidDataModelException("LM_SE_SURFACE_ELEMENT");
                    break;
                default:
                    throw new NotSupportedException(featureClassType.ToString());
            }

            return featureClass;
        }

        /// <summary>
        /// Only fills a new servitude object; the caller inserts it. A null number stays an empty
        /// double?, otherwise it is converted, e.g. 42 becomes 42.0.
        /// </summary>
        private SeServitude CreateNewServitude(long typeID, long numberingDomainFID, long? servitudeNumber, string servitudeDescription)
        {
            SeServitude workflowServitude = SeServitude.CreateNew(Document.Connection);
            workflowServitude.IdentndFID = numberingDomainFID;
            workflowServitude.TypeID = typeID;
            workflowServitude.ServitudeNumber = (servitudeNumber == null ? new double?() : Convert.ToDouble(servitudeNumber));
            workflowServitude.Description = servitudeDescription;
            return workflowServitude;
        }

        /// <summary>
        /// Throws when the category domain is missing. Inactive entries are skipped. Each item
        /// keeps its DomainEntry as the tag, which StartInteraction casts back and
        /// GetSupportedFeatureTypes reads the short value from.
        /// </summary>
        private ComboBoxData.DataItem[] GetServitudeTypes()
        {
            Domain domain = Document.Connection.Domains["LM_SE_CATEGORY_TBD"];
            if (domain == null)
                throw new InvalidDataModelException("LM_SE_CATEGORY_TBD", InvalidDataModelException.Types.Domain);

            List<ComboBoxData.DataItem> values = new List<ComboBoxData.DataItem>();

            foreach (DomainEntry de in domain.Entries)
            {
                if (!de.Active)
                    continue;

                ComboBoxData.DataItem item = new ComboBoxData.DataItem(de.Value, de);
                values.Add(item);
            }
            return values.ToArray();
        }

        /// <summary>
        /// Disables the information control for the existing-servitude mode and enables it for the
        /// new-servitude mode; with no checked item or another tag the current state is kept.
        /// </summary>
        private void SetInformationState()
        {
            RadioButtonData creationModeData = this.CreationModeDataObject;
            Forms.InformationData3 informationData = this.InformationDataObject3;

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

        /// <summary>
        /// Every title, key and item argument is required, while both content arguments may be
        /// null. Besides returning the control, it stores the data object in informationDataObject3
        /// and hooks its DataChanged to InformationDataObject_DataChanged, which later triggers
        /// NumberValidation.
        /// </summary>
        protected virtual IWorkflowUserControl CreateInformation3DataObject(string dataObjectKey, string title, string comboBoxTitle, string textBoxTitle, string textBoxTitle3,
            string settingsKey, ComboBoxData.DataItem[] comboBoxItems, string textBoxContent, string textBoxContent3)
        {
            if (dataObjectKey == null)
                throw new ArgumentNullException("dataObjectKey");
            if (title == null)
                throw new ArgumentNullException("title");
            if (comboBoxTitle == null)
                throw new ArgumentNullException("comboBoxTitle");
            if (textBoxTitle == null)
                throw new ArgumentNullException("textBoxTitle");
            if(textBoxTitle3 == null)
                throw new ArgumentNullException("textBoxTitle3");
            if (settingsKey == null)
                throw new ArgumentNullException("settingsKey");
            if (comboBoxItems == null)
                throw new ArgumentNullException("comboBoxItems");

            this.informationDataObject3 = new Forms.InformationData3(this.WorkflowSupport, dataObjectKey, title,
                  comboBoxTitle, textBoxTitle, textBoxTitle3, SettingsThema, settingsKey);

            this.informationDataObject3.DataChanged += new WorkflowData.DataChangedDelegate(this.InformationDataObject_DataChanged);
            this.informationDataObject3.AvailableComboBoxItems = comboBoxItems;
            this.informationDataObject3.Content = textBoxContent;
            this.informationDataObject3.Content3 = textBoxContent3;
            return WorkflowUserControlFactory.Create(this.informationDataObject3);
        }

        /// <summary>
        /// Uses Convert.ToInt64 only as a test. A FormatException sets the number message, any
        /// other failure (e.g. an OverflowException for "99999999999999999999") sets the
        /// invalid-value message, and success leaves null, which clears the error. Empty content
        /// also clears the error.
        /// </summary>
        private void NumberValidation()
        {
            Forms.InformationData3 informationControl = this.InformationDataObject3;
            // The flag check skips validation when a run is already in progress.
            if(informationControl != null && !informationDataIsChanging)
            {
                this.informationDataIsChanging = true;

                if (!string.IsNullOrEmpty(informationControl.Content))
                {
                    string errorMessage = null;
                    try
                    {
                        Convert.ToInt64(informationControl.Content);
                    }
                    catch (FormatException)
                    {
                        errorMessage = LandCH.Properties.Resources.InformationDataErrorMessageNumber;
                    }
                    catch
                    {
                        errorMessage = LandCH.Properties.Resources.InformationDataErrorMessageInvalidValue;
                    }
                    informationControl.ErrorMessage = errorMessage;
                }
                else
                {
                    informationControl.ErrorMessage = null;
                }

                this.informationDataIsChanging = false;
            }
        }

        #endregion Private
    }
}
