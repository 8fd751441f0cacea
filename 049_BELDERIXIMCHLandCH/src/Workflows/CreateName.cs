/*
 * Offers a workflow panel for creating one of three kinds of name feature (local name, named
 * locality or place name) and, when the user confirms it, digitizes or inserts the chosen kind.
 * Execute adds a type combo box, three creation-mode radio buttons, a control for numbering domain
 * and name, and a show-form check box. It then aligns which controls are enabled and which are
 * mandatory through SetDigitizeModeAndNameInformation. Changes to the type or the creation mode
 * re-run that alignment, and digitizeModeAndNameInformationIsChanging keeps the mode handler quiet
 * while it runs. StartInteraction reads the selections, uses the creation mode only for local
 * names, and calls one of the Digitize methods inside a draw burst.
 */
using System;
using System.Collections.Generic;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Tools.Localization;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.Workflows.Base;
using BELDERIX.IM.CH.LandCH.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.API;
using Autodesk.Map.IM.Tools;

namespace BELDERIX.IM.CH.LandCH.Workflows
{
    /// <summary>
    /// Workflow for the kinds listed in NameType; it overrides the base class's Execute,
    /// StartInteraction and DataChanged handlers.
    /// </summary>
    internal class CreateName : BaseAcquisitionTypeActionInformationWorkflow
    {
        #region Private Constants

        private const string TypeSettingsKey = "NameType";
        private const string CreationModeSettingsKey = "NameCreationMode";
        private const string InformationSettingsKey = "NameInformation";
        private const string ShowFormSettingsKey = "NameShowForm";

        private const string TypeKey = "NameTypeKey";
        private const string CreationModeKey = "NameCreationModeKey";
        private const string InformationKey = "NameInformationKey";
        private const string ShowFormKey = "NameShowFormKey";

        private const string DigitizeBoundariesItemKey = "DigitizeNameBoundariesKey";
        private const string DigitizeBoundariesCentroidItemKey = "DigitizeBoundariesCentroidKey";
        private const string DigitizeCentroidItemKey = "DigitizeNameCentroidKey";

        #endregion Private Constants

        #region Private Fields

        /// <summary>
        /// Null until a type is read from the combo box. While it is null, StartInteraction
        /// digitizes nothing and SetDigitizeModeAndNameInformation changes no control.
        /// </summary>
        private NameType? selectedNameType;
        /// <summary>
        /// True while SetDigitizeModeAndNameInformation changes the radio items, so
        /// CreationModeDataObject_DataChanged does not start that method again.
        /// </summary>
        private bool digitizeModeAndNameInformationIsChanging;

        #endregion Private Fields

        #region Internal Constructors

        internal CreateName(WorkflowSupport workflowSupport)
            : base(workflowSupport)
        {
        }

        #endregion Internal Constructors

        #region Private  Enums

        /// <summary>
        /// Each value carries an LRKeyDescription key; GetNameTypes gets one display text per value
        /// from EnumLocalize with the project resource manager.
        /// </summary>
        internal enum NameType
        {
            [LRKeyDescription("EnumKeyLocalName")]
            LocalName,
            [LRKeyDescription("EnumKeyNamedLocality")]
            NamedLocality,
            [LRKeyDescription("EnumKeyPlaceNamed")]
            PlaceNamed
        }

        #endregion Private  Enums

        #region Private Properties

        private NameType? SelectedNameType
        {
            get
            {
                return this.selectedNameType;
            }
            set
            {
                this.selectedNameType = value;
            }
        }

        #endregion Private Properties

        #region Override

        protected override void Execute()
        {
            IWorkflowContainer workflowContainer = this.BuildWorkflowContainer();

            // add name type combo box
            IWorkflowUserControl nameTypeControl = this.CreateTypeDataObject(TypeKey, Properties.Resources.NameType, TypeSettingsKey, this.GetNameTypes());

            workflowContainer.AddUserControl(nameTypeControl);

            // The three creation modes come in the order boundaries, boundaries with centroid,
            // centroid. Each item's Tag is its key constant, which StartInteraction and
            // SetDigitizeModeAndNameInformation compare against.
            Autodesk.Map.IM.Workflows.Forms.RadioButtonData.DataItem[] creationModes = new Autodesk.Map.IM.Workflows.Forms.RadioButtonData.DataItem[3];

            Autodesk.Map.IM.Workflows.Forms.RadioButtonData.DataItem digitizeBoundariesDataItem = new Autodesk.Map.IM.Workflows.Forms.RadioButtonData.DataItem(Properties.Resources.DigitizeNameBoundaries, CreateName.DigitizeBoundariesItemKey, true);
            
            creationModes.SetValue(digitizeBoundariesDataItem, 0);

            Autodesk.Map.IM.Workflows.Forms.RadioButtonData.DataItem digitizeBoundariesCentroidDataItem = new Autodesk.Map.IM.Workflows.Forms.RadioButtonData.DataItem(Properties.Resources.DigitizeNameBoundariesCentroid, DigitizeBoundariesCentroidItemKey);

            creationModes.SetValue(digitizeBoundariesCentroidDataItem, 1);

            Autodesk.Map.IM.Workflows.Forms.RadioButtonData.DataItem digitizeCentroidDataItem = new Autodesk.Map.IM.Workflows.Forms.RadioButtonData.DataItem(Properties.Resources.DigitizeNameCentroid, DigitizeCentroidItemKey);

            creationModes.SetValue(digitizeCentroidDataItem, 2);

            IWorkflowUserControl digitizeModeControl = this.CreateModeDataObject(CreationModeKey, string.Empty, false, CreationModeSettingsKey, creationModes);

            workflowContainer.AddUserControl(digitizeModeControl);

            // add name information control
            IWorkflowUserControl nameInformationControl = this.CreateInformationDataObject(InformationKey,
                Properties.Resources.NameInformation, Properties.Resources.NumberingDomain, Properties.Resources.NameName, CreateName.InformationSettingsKey, this.GetNumberingDomains(), null);

            // Caps the name text at the length of LN_NAME in LM_NA_LOCAL_NAME; the same cap
            // applies when the name is used for a named locality or a place name.
            if (this.InformationDataObject != null)
            {
                this.InformationDataObject.ContentMaxLenght = this.HelperInstance.GetAttributeLength("LM_NA_LOCAL_NAME","LN_NAME"); 
             
            }

            workflowContainer.AddUserControl(nameInformationControl);

            // add show form check box
           Autodesk.Map.IM.Workflows.Forms.CheckBoxData.DataItem[] checkBoxItems = new Autodesk.Map.IM.Workflows.Forms.CheckBoxData.DataItem[1];

            // A single check box item, which starts checked.
            Autodesk.Map.IM.Workflows.Forms.CheckBoxData.DataItem showFormDataItem = new Autodesk.Map.IM.Workflows.Forms.CheckBoxData.DataItem(Properties.Resources.ShowForm, 1, true, System.Windows.Forms.CheckState.Checked);
            checkBoxItems.SetValue(showFormDataItem, 0);

            IWorkflowUserControl showFormControl = this.CreateShowFormDataObject(ShowFormKey, string.Empty, false, ShowFormSettingsKey, checkBoxItems);

            workflowContainer.AddUserControl(showFormControl);

            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(workflowContainer);

            // Runs after the panel is shown, so a type already selected sets which modes are
            // enabled and whether a name is required.
            this.SetDigitizeModeAndNameInformation();
        }

        /// <summary>
        /// Runs when the user confirms the panel. The type is read again from the combo box instead
        /// of relying only on the value stored by TypeDataObject_DataChanged.
        /// </summary>
        protected override void StartInteraction(object sender, InteractionEventArgs e)
        {
            ComboBoxData nameTypes = this.TypeDataObject;

            if (nameTypes != null && nameTypes.SelectedItem != null)
            {
                this.SelectedNameType = (NameType)nameTypes.SelectedItem.Tag;
            }

            RadioButtonData digitizeMode = this.CreationModeDataObject;

            bool digitizeBoundaries = false;
            bool digitizeBoundariesCentroid = false;
            bool digitizeCentroid = false;

            // The creation mode is only evaluated for local names; for the other types all three
            // flags stay false and the radio buttons are ignored.
            if (this.SelectedNameType == NameType.LocalName && digitizeMode != null && digitizeMode.CheckedItem != null)
            {
                // Tag holds one of the three key constants. An unknown key leaves every flag
                // false, and the local-name case then digitizes nothing.
                string digitizeModeKey = (string)digitizeMode.CheckedItem.Tag;

                if (digitizeModeKey == DigitizeBoundariesItemKey)
                {
                    digitizeBoundaries = true;
                }
                else if (digitizeModeKey == DigitizeBoundariesCentroidItemKey)
                {
                    digitizeBoundariesCentroid = true;
                }
                else if (digitizeModeKey == DigitizeCentroidItemKey)
                {
                    digitizeCentroid = true;
                }
            }

            // Stays -1 when no numbering domain is selected, and is then written unchanged into
            // IdentndFID.
            long numberingDomainFid = -1;
            string name = null;

            BELDERIX.IM.CH.LandCH.Workflows.Forms.InformationData nameInformation = this.InformationDataObject;
            if (nameInformation != null)
            {
                nameInformation.IsSetFocus = true;

                if (nameInformation.SelectedItem != null)
                {
                    numberingDomainFid = (long)nameInformation.SelectedItem.Tag;
                }

                if (nameInformation.Content != null)
                {
                    name = nameInformation.Content;
                }
            }

            // The draw burst object is disposed when the block ends, including when a Digitize
            // method throws.
            using (this.HelperInstance.InitiateDrawBurst())
            {
                switch (this.SelectedNameType)
                {
                    case NameType.LocalName:
                        if (digitizeCentroid)
                        {
                            this.DigitizeLocalNameNameCentroid(numberingDomainFid, name, ShowForm);
                        }
                        else if (digitizeBoundaries)
                        {
                            // Boundaries only: the line features are digitized without any name or
                            // numbering domain being set.
                            this.DigitizeLocalNameNameLine(ShowForm);
                        }
                        else if ((digitizeBoundariesCentroid && this.DigitizeLocalNameNameLine(false)))
                        {
                            // Reached only for the boundaries-with-centroid mode, after
                            // DigitizeLocalNameNameLine(false) has returned true. Because the
                            // lines were digitized with showForm false, only the centroid is
                            // registered for the form.
                            this.DigitizeLocalNameNameCentroid(numberingDomainFid, name, ShowForm);
                        }
                        break;
                    case NameType.NamedLocality:
                        // A named locality is inserted without any geometry being digitized.
                        this.DigitizeNamedLocalityName(numberingDomainFid, name, ShowForm);
                        break;
                    case NameType.PlaceNamed:
                        this.DigitizePlaceNameName(numberingDomainFid, name, ShowForm);
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the new type and re-aligns the controls; clearing the selection leaves the stored
        /// type unchanged.
        /// </summary>
        protected override void TypeDataObject_DataChanged(WorkflowData data, System.EventArgs e)
        {
            ComboBoxData nameTypes = this.TypeDataObject;

            if (nameTypes != null && nameTypes.SelectedItem != null)
            {
                this.SelectedNameType = (NameType)nameTypes.SelectedItem.Tag;
                this.SetDigitizeModeAndNameInformation();
            }
        }

        /// <summary>
        /// Changes caused by SetDigitizeModeAndNameInformation itself are ignored. A change by the
        /// user re-runs it, so choosing boundaries only disables the name input for local names.
        /// </summary>
        protected override void CreationModeDataObject_DataChanged(WorkflowData data, System.EventArgs e)
        {
            if (!this.digitizeModeAndNameInformationIsChanging)
            {
                this.SetDigitizeModeAndNameInformation();
            }
        }

        #endregion Override

        #region Private Methods

        /// <summary>
        /// Lets the user digitize one LM_NA_LOCAL_NAME feature as a centroid, then writes the name
        /// and the numbering domain to it. A null feature ends the method with nothing written. A
        /// failed Update only shows a message, and labelling and form registration still follow.
        /// </summary>
        private void DigitizeLocalNameNameCentroid(long numberingDomainFID, string name, bool showForm)
        {
            Autodesk.Map.IM.Data.FeatureClass featureClassNaLocalName = this.Document.Connection.FeatureClasses["LM_NA_LOCAL_NAME"];

            if (featureClassNaLocalName == null)
            {
                // A missing feature class is reported as an InvalidDataModelException that names
                // the class; each Digitize method makes the same check.
                throw new InvalidDataModelException("LM_NA_LOCAL_NAME");
            }

            Autodesk.Map.IM.Data.Feature naLocalName = this.HelperInstance.DigitizeOneFeature(
                featureClassNaLocalName, string.Format(Properties.Resources.DigitizeFeatureDigitizeACentroid, featureClassNaLocalName.Caption));

            if (naLocalName == null)
            {
                return;
            }

            NaLocalName naLocalNameItem = new NaLocalName(naLocalName);
            naLocalNameItem.LnName = name;
            naLocalNameItem.IdentndFID = numberingDomainFID;

            if (!naLocalNameItem.Update())
            {
                this.HelperInstance.FeatureUpdateFailedMessage(null);
            }

            this.HelperInstance.DigitizeLabel(naLocalNameItem.Feature);

            if (showForm)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(naLocalNameItem.Feature);
            }
        }

        /// <summary>
        /// Lets the user digitize any number of LM_NA_LOCAL_NAME_L line features without setting
        /// attributes. It returns false only when DigitizeFeatures returns null; an empty list
        /// still returns true, which lets the caller go on to the centroid.
        /// </summary>
        private bool DigitizeLocalNameNameLine(bool showForm)
        {
            Autodesk.Map.IM.Data.FeatureClass featurClassNaLocalNameL =
                this.Document.Connection.FeatureClasses["LM_NA_LOCAL_NAME_L"];

            if (featurClassNaLocalNameL == null)
            {
                throw new InvalidDataModelException("LM_NA_LOCAL_NAME_L");
            }

            IList<Feature> naLocalNameLFeatures = this.HelperInstance.DigitizeFeatures(
                featurClassNaLocalNameL, string.Format(Properties.Resources.DigitizeFeatureDigitizeALine, featurClassNaLocalNameL.Caption));

            if (naLocalNameLFeatures == null)
            {
                return false;
            }

            if (showForm)
            {
                foreach (Feature naLocalNameL in naLocalNameLFeatures)
                {
                    WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(naLocalNameL);
                }
            }

            return true;
        }

        /// <summary>
        /// Follows the same pattern as DigitizeLocalNameNameCentroid, but for LM_NA_PLACE_NAME: the
        /// name goes to PlName and the prompt uses the line text resource.
        /// </summary>
        private void DigitizePlaceNameName(long numberingDomainFID, string name, bool showForm)
        {
            Autodesk.Map.IM.Data.FeatureClass featureClassNaPlaceName = this.Document.Connection.FeatureClasses["LM_NA_PLACE_NAME"];

            if (featureClassNaPlaceName == null)
            {
                throw new InvalidDataModelException("LM_NA_PLACE_NAME");
            }

            Autodesk.Map.IM.Data.Feature naPlaceName = this.HelperInstance.DigitizeOneFeature(
                featureClassNaPlaceName, string.Format(Properties.Resources.DigitizeFeatureDigitizeALine, featureClassNaPlaceName.Caption));

            if (naPlaceName == null)
            {
                return;
            }

            NaPlaceName naPlaceNameItem = new NaPlaceName(naPlaceName);
            naPlaceNameItem.PlName = name;
            naPlaceNameItem.IdentndFID = numberingDomainFID;

            if (!naPlaceNameItem.Update())
            {
                this.HelperInstance.FeatureUpdateFailedMessage(null);
            }

            this.HelperInstance.DigitizeLabel(naPlaceNameItem.Feature);

            if (showForm)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(naPlaceNameItem.Feature);
            }
        }

        /// <summary>
        /// Creates an LM_NA_NAMED_LOCALITY record through NaNamedLocality.CreateNew without asking
        /// for geometry, so the feature class is fetched only to check that it exists. A failed
        /// Insert shows a message and returns before labelling and form registration.
        /// </summary>
        private void DigitizeNamedLocalityName(long numberingDomainFID, string name, bool showForm)
        {
            Autodesk.Map.IM.Data.FeatureClass featureClassNaNamedLocality = this.Document.Connection.FeatureClasses["LM_NA_NAMED_LOCALITY"];

            if (featureClassNaNamedLocality == null)
            {
                throw new InvalidDataModelException("LM_NA_NAMED_LOCALITY");
            }

            NaNamedLocality naNamedLocalityItem = NaNamedLocality.CreateNew(this.Document.Connection);
            naNamedLocalityItem.NlName = name;
            naNamedLocalityItem.IdentndFID = numberingDomainFID;

            if (!naNamedLocalityItem.Insert())
            {
                this.HelperInstance.FeatureInsertFailedMessage(null);
                return;
            }

            this.HelperInstance.DigitizeLabel(naNamedLocalityItem.Feature);

            if (showForm)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(naNamedLocalityItem.Feature);
            }
        }

        /// <summary>
        /// Builds one combo item per NameType, with text from EnumLocalize and the enum value as
        /// Tag, which StartInteraction and TypeDataObject_DataChanged cast back to NameType. The
        /// items keep the order EnumLocalize returns.
        /// </summary>
        private ComboBoxData.DataItem[] GetNameTypes()
        {
            IList<KeyValuePair<NameType, string>> nameTypes = EnumLocalize.GetList<NameType>(Properties.Resources.ResourceManager);
            List<Autodesk.Map.IM.Workflows.Forms.ComboBoxData.DataItem> nameTypeItems = new List<Autodesk.Map.IM.Workflows.Forms.ComboBoxData.DataItem>(nameTypes.Count);

            foreach (KeyValuePair<NameType, string> nameType in nameTypes)
            {
                Autodesk.Map.IM.Workflows.Forms.ComboBoxData.DataItem dataItem = new Autodesk.Map.IM.Workflows.Forms.ComboBoxData.DataItem(nameType.Value, nameType.Key);
                nameTypeItems.Add(dataItem);
            }

            return nameTypeItems.ToArray();
        }

        /// <summary>
        /// Aligns the creation-mode radio buttons and the name input with the selected type; it
        /// does nothing unless both controls exist.
        /// </summary>
        private void SetDigitizeModeAndNameInformation()
        {
            RadioButtonData digitizeMode = this.CreationModeDataObject;

            BELDERIX.IM.CH.LandCH.Workflows.Forms.InformationData nameInformation = this.InformationDataObject;

            if (digitizeMode != null && nameInformation != null)
            {
                this.digitizeModeAndNameInformationIsChanging = true;
                // Local names: all modes are available, and only the boundaries-only mode makes
                // the name input optional and disabled, since DigitizeLocalNameNameLine uses no
                // name.
                if (this.SelectedNameType == NameType.LocalName)
                {
                    foreach (Autodesk.Map.IM.Workflows.Forms.RadioButtonData.DataItem item in digitizeMode.AvailableItems)
                    {
                        item.Enabled = true;
                    }

                    if (digitizeMode.CheckedItem != null && digitizeMode.CheckedItem.Tag.ToString().Equals(DigitizeBoundariesItemKey))
                    {
                        nameInformation.IsTextBoxContentMandatory = false;
                        nameInformation.ControlEnabled = false;
                    }
                    else
                    {
                        nameInformation.IsTextBoxContentMandatory = true;
                        nameInformation.ControlEnabled = true;
                    }
                }
                else if (this.SelectedNameType == NameType.NamedLocality ||
                    this.SelectedNameType == NameType.PlaceNamed)
                {
                    // Named localities and place names: a name is required, and the mode is forced
                    // to boundaries with the other two disabled. For example, switching from a
                    // local name with centroid checked to place name checks boundaries. Switching
                    // back to local name re-enables all modes, but boundaries stays checked, so
                    // the name input is then disabled.
                    nameInformation.IsTextBoxContentMandatory = true;
                    nameInformation.ControlEnabled = true;

                    foreach (Autodesk.Map.IM.Workflows.Forms.RadioButtonData.DataItem item in digitizeMode.AvailableItems)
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
                this.digitizeModeAndNameInformationIsChanging = false;
            }
        }

        #endregion Private Methods
    }
}
