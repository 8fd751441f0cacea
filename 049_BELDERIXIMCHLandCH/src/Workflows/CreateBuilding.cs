/*
 * Collects the attributes for a new building in a workflow panel and, when the interaction starts,
 * digitizes the building, its geometry and, if ticked, an insurance record and a house entrance.
 * Execute adds the controls in a fixed order and keeps references to the check-box data and to the
 * building-information data, which StartInteraction later reads by position. StartInteraction
 * reads every needed value first and returns silently at the first missing or unparsable one, so
 * nothing is digitized from a partial selection. The building-information DataChanged handler only
 * shows error messages, and StartInteraction repeats those checks itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using Autodesk.Map.IM.AreaTopology;
using Autodesk.Map.IM.Data.ExceptionHandling;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Graphic.Annotation;
using Autodesk.Map.IM.Graphic.Linework;
using Autodesk.Map.IM.Graphic.Surface;
using Autodesk.Map.IM.Graphic.Symbols;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.MapConnector;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.PlaneGeometry.OverlayOperation;
using Autodesk.Map.IM.PlaneGeometry.TopologicalClean;
using Autodesk.Map.IM.Logging;

using BELDERIX.IM.CH.LandCH.API;
using BELDERIX.IM.CH.LandCH.Properties;
using BELDERIX.IM.CH.LandCH.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.Workflows.Base;

namespace BELDERIX.IM.CH.LandCH.Workflows
{
  /// <summary>
  /// Workflow to create a new building.
  /// </summary>
	class CreateBuilding : BaseAcquisitionBuildingWorkflow
	{
		#region Constants

		/// <summary>
		/// Settings keys, each handed to the matching Create...DataObject call in Execute.
		/// </summary>
		private const string BuildingTypeSettingsKey = "BuildingType";
		private const string BuildingInformationSettingsKey = "BuildingInformation";
		private const string CreateBuildingInsuranceSettingsKey = "CreateBuildingInsurance";
		private const string BuildingInsuranceInformationSettingsKey = "InsuranceInformation";
		private const string CreateHouseEntranceSettingsKey = "CreateHouseEntrance";
		private const string CreateHouseEntranceInformationSettingsKey = "HouseEntranceInformation";
		private const string ShowFormSettingsKey = "BuildingShowForm";

		/// <summary>
		/// Keys that identify each control in the container; the two check-box keys are also passed
		/// to the group-box state methods from Execute and from the check-box handlers.
		/// </summary>
		private const string BuildingTypeKey = "BuildingTypeKey";
		private const string BuildingInformationKey = "BuildingInformationKey";
		private const string CreateBuildingInsuranceKey = "CreateBuildingInsuranceKey";
		private const string BuildingInsuranceInformationKey = "BuildingInsuranceInformationKey";
		private const string CreateHouseEntranceKey = "CreateHouseEntranceKey";
		private const string CreateHouseEntranceInformationKey = "CreateHouseEntranceInformationKey";
		private const string ShowFormKey = "BuildingShowFormKey";

		#endregion Constants

		#region Fields

		/// <summary>
		/// Set by CreateBuildingInformationDataObject during Execute and null until then; while it
		/// is null, StartInteraction returns without digitizing.
		/// </summary>
		private GenericTextInputData buildingInformationDataObject;

		/// <summary>
		/// Number of decimal digits that always fit in a long. Log10 of long.MaxValue
		/// (9,223,372,036,854,775,807) is about 18.96. The floor plus one gives its 19 digits, and
		/// minus one leaves 18, so even 999,999,999,999,999,999 parses without overflow.
		/// </summary>
		private readonly int LongSafeDigits = (int)Math.Floor(Math.Log10(Math.Abs(long.MaxValue)) + 1) - 1;

		#endregion Fields

		#region Constructor

		internal CreateBuilding(WorkflowSupport workflowSupport)
			: base(workflowSupport)
		{ }

		#endregion Constructor

		#region Properties

		/// <summary>
		/// StartInteraction and the DataChanged handler index its Items as 0 state, 1 building
		/// number, 2 EGID and 3 numbering domain, the order in which
		/// CreateBuildingInformationDataObject adds them.
		/// </summary>
		private GenericTextInputData BuildingInformationDataObject
		{
			get
			{
				return buildingInformationDataObject;
			}
		}

		#endregion Properties

		#region Methods

		protected override void Execute()
		{
			// Controls appear in the order they are added: type, building information, insurance
			// check box and details, entrance check box and details, then the show-form option.
			IWorkflowContainer workflowContainer = BuildWorkflowContainer();

			// StartInteraction casts the selected item's tag to KeyValuePair<BuildingTopic,
			// DomainEntry>.
			IWorkflowUserControl buildingTypeUC = CreateBuildingTypeDataObject(BuildingTypeKey, null,
				BuildingTypeSettingsKey, GetBuildingTypes(false), false);
			workflowContainer.AddUserControl(buildingTypeUC);

			// Passes null for both initial text values, so the number and EGID boxes start empty;
			// the state list holds the active entries of the state domain.
			IWorkflowUserControl buildingInformationUC = CreateBuildingInformationDataObject(BuildingInformationKey,
				Resources.BuildingInformation, Resources.BuildingState, Resources.BuildingNumber, Resources.BuildingEGID,
				Resources.NumberingDomain, BuildingInformationSettingsKey, GetBuildingStates(), null, null);
			workflowContainer.AddUserControl(buildingInformationUC);
			
			// This is a single item, so CheckedItems has length 1 exactly when the box is ticked;
			// StartInteraction relies on that.
			CheckBoxData.DataItem[] createBuildingInsuranceItems = new CheckBoxData.DataItem[]
			{
				new CheckBoxData.DataItem(Resources.BuildingCreateInsurance, 1, true, CheckState.Checked)
			};
			IWorkflowUserControl createBuildingInsuranceUC = CreateCheckBoxDataObject(CreateBuildingInsuranceKey, string.Empty,
				false, CreateBuildingInsuranceSettingsKey, createBuildingInsuranceItems,
				OnCreateBuildingInsurance_DataChanged);
			workflowContainer.AddUserControl(createBuildingInsuranceUC);
			
			// If the control's data is not a CheckBoxData this becomes null, and every later
			// interaction stops before digitizing.
			CheckBoxInsuranceDataObject = createBuildingInsuranceUC.Data as CheckBoxData;
			IWorkflowUserControl buildingInsuranceInformationUC = CreateInsuranceInformationDataObject(BuildingInsuranceInformationKey,
				BuildingInsuranceInformationSettingsKey, null);
			workflowContainer.AddUserControl(buildingInsuranceInformationUC);

			CheckBoxData.DataItem[] createHouseEntranceItems = new CheckBoxData.DataItem[]
			{
				new CheckBoxData.DataItem(Resources.CreateHouseEntrance, 1, true, CheckState.Checked)
			};
			IWorkflowUserControl createHouseEntranceUC = CreateCheckBoxDataObject(CreateHouseEntranceKey, string.Empty,
				false, CreateHouseEntranceSettingsKey, createHouseEntranceItems, OnCreateHouseEntrance_DataChanged);
			workflowContainer.AddUserControl(createHouseEntranceUC);

			
			// The entrance check box follows the same pattern, and its single item makes
			// CheckedItems.Length == 1 mean ticked.
			CheckBoxEntranceDataObject = createHouseEntranceUC.Data as CheckBoxData;
			IWorkflowUserControl houseEntranceInformationUC = CreateHouseEntranceInformationDataObject(CreateHouseEntranceInformationKey,
				CreateHouseEntranceInformationSettingsKey);
			workflowContainer.AddUserControl(houseEntranceInformationUC);

			CheckBoxData.DataItem[] showFormItems = new CheckBoxData.DataItem[]
			{
				new CheckBoxData.DataItem(Resources.ShowForm, 1, true, CheckState.Checked)
			};
			IWorkflowUserControl showFormUC = CreateShowFormDataObject(ShowFormKey, string.Empty,
				false, ShowFormSettingsKey, showFormItems);
			workflowContainer.AddUserControl(showFormUC);

			WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(workflowContainer);

			// Applies the group-box state once for the initial check-box values, through the same
			// calls the check-box handlers make on each change.
			SetInsuranceInformationGroupBoxState(workflowContainer.DataList, CreateBuildingInsuranceKey);
			SetHouseEntranceInformationGroupBoxState(workflowContainer.DataList, CreateHouseEntranceKey);
		}

		protected override void StartInteraction(object sender, InteractionEventArgs e)
		{
			// Each required input is read in turn. A missing selection or unparsable text returns
			// before the draw burst opens, so no partial building is created.
			ComboBoxGroupBoxData buildingTypeData = BuildingTypeDataObject;
			DomainEntry buildingType;
			BuildingTopic buildingTopic;
			if (buildingTypeData != null && buildingTypeData.SelectedItem != null)
			{
				KeyValuePair<BuildingTopic, DomainEntry> buildingTypeEntry =
					(KeyValuePair<BuildingTopic, DomainEntry>)buildingTypeData.SelectedItem.Tag;
				buildingTopic = buildingTypeEntry.Key;
				buildingType = buildingTypeEntry.Value;
			}
			else
			{
				return;
			}

			GenericTextInputData buildingInformationData = BuildingInformationDataObject;
			DomainEntry buildingState;
			long buildingNumber;
			long? regbl;
			long? numberDomain;
			if (buildingInformationData != null)
			{
				GenericComboBoxDefinition buildingStateItem = buildingInformationData.Items[0] as GenericComboBoxDefinition;
				if (buildingStateItem != null && buildingStateItem.SelectedItem != null)
				{
					// GetBuildingStates stores the whole DomainEntry as the tag; only its ID goes
					// to DigitizeBuilding.
					buildingState = (DomainEntry)buildingStateItem.SelectedItem.Tag;
				}
				else
				{
					return;
				}

				GenericTextInputDefinition buildingNumberItem = buildingInformationData.Items[1];
				if (buildingNumberItem != null && !string.IsNullOrEmpty(buildingNumberItem.Value))
				{
					// The DataChanged handler only sets an error message and does not block the
					// value from reaching here, so text that is not a valid long ends the interaction.
					if (!long.TryParse(buildingNumberItem.Value, out buildingNumber))
					{
						return;
					}
				}
				else
				{
					return;
				}

				// The EGID is optional: empty text gives null, but non-empty text that is not a
				// valid long, such as "12a", ends the interaction.
				GenericTextInputDefinition regblItem = buildingInformationData.Items[2];
				if (regblItem != null && !string.IsNullOrEmpty(regblItem.Value))
				{
					long regblValue;
					if (!long.TryParse(regblItem.Value, out regblValue))
					{
						return;
					}
					regbl = regblValue;
				}
				else
				{
					regbl = null;
				}

				GenericComboBoxDefinition numberDomainItem = buildingInformationData.Items[3] as GenericComboBoxDefinition;
				if (numberDomainItem != null && numberDomainItem.SelectedItem != null)
				{
					// Unboxing requires a boxed long tag; any other type throws
					// InvalidCastException.
					numberDomain = (long)numberDomainItem.SelectedItem.Tag;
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

			// Insurance is optional, but once it is ticked the comment in the first insurance item
			// becomes mandatory, and an empty comment ends the interaction.
			bool createInsurance = false;
			if (CheckBoxInsuranceDataObject != null && CheckBoxInsuranceDataObject.CheckedItems != null)
			{
				createInsurance = CheckBoxInsuranceDataObject.CheckedItems.Length == 1;
			}
			else
			{
				return;
			}
			GenericTextInputData insuranceInformationData = InsuranceInformationDataObject;
			string insuranceComment = null;
			if (createInsurance)
			{
				if (insuranceInformationData != null)
				{
					if (!string.IsNullOrEmpty(insuranceInformationData.Items[0].Value))
					{
						insuranceComment = insuranceInformationData.Items[0].Value;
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

			// For the entrance, the number and EDID may be empty, a non-empty EDID must parse as a
			// long, and a location must be selected.
			bool createHouseEntrance = false;
			if (CheckBoxEntranceDataObject != null && CheckBoxEntranceDataObject.CheckedItems != null)
			{
				createHouseEntrance = CheckBoxEntranceDataObject.CheckedItems.Length == 1;
			}
			else
			{
				return;
			}
			String houseEntranceNumber = null;
			long? edid = null;
			// Stays -1 only when no house entrance is created; when one is created, a missing
			// location selection aborts the interaction.
			long locationFID = -1;
			InformationButtonData houseEntranceData = HouseEntranceInformationDataObject;
			if (createHouseEntrance)
			{
				if (houseEntranceData != null)
				{
					if (!string.IsNullOrEmpty(houseEntranceData.Content1))
					{
						houseEntranceNumber = houseEntranceData.Content1;
					}
					if (!string.IsNullOrEmpty(houseEntranceData.Content2))
					{
						long parsedEdid;
						if (!long.TryParse(houseEntranceData.Content2, out parsedEdid))
						{
							return;
						}
						edid = parsedEdid;
					}
					if (houseEntranceData.SelectedItem != null)
					{
						// The tag is assumed to be a KeyValuePair<long, long>; only its key is
						// passed on as the location.
						locationFID = ((KeyValuePair<long, long>)houseEntranceData.SelectedItem.Tag).Key;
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

			// All digitizing runs inside this using block, so the burst object is disposed whether
			// the steps finish, return early or throw.
			using (HelperInstance.InitiateDrawBurst())
			{
				// A null building ends the sequence, so geometry, insurance and entrance are only
				// attached to a building that was created; ShowForm is passed to this call alone.
				BuBuilding building = DigitizeBuilding(buildingState.ID, buildingNumber, regbl, numberDomain,
					ShowForm);
				if (building == null)
				{
					return;
				}

				// Geometry comes first; the optional insurance and entrance then receive the same
				// building object.
				DigitizeBuildingGeometry(building, buildingTopic, buildingType, false);

				if (createInsurance)
				{
					DigitizeBuildingInsurance(building, insuranceComment, false);
				}

				if (createHouseEntrance)
				{
					DigitizeBuildingEntrance(building, houseEntranceNumber, edid, locationFID, false);
				}
			}
		}

		protected override void EndInteraction(object sender, InteractionEventArgs e)
		{
			InsuranceInformationDataChanged();
		}

		/// <summary>
		/// Re-entrancy guard: if setting an ErrorMessage below raises DataChanged again, the nested
		/// call sees the flag and does nothing.
		/// </summary>
		private bool buildingInformationDataIsChanging = false;
		private void OnBuildingInformationDataObject_DataChanged(WorkflowData data, EventArgs e)
		{
			if (BuildingInformationDataObject != null && !buildingInformationDataIsChanging)
			{
				buildingInformationDataIsChanging = true;
				GenericComboBoxDefinition buildingStateComboBox = BuildingInformationDataObject.Items[0] as GenericComboBoxDefinition;
				if (buildingStateComboBox != null)
				{
					// These messages only mark fields and do not block StartInteraction.
					buildingStateComboBox.ErrorMessage = buildingStateComboBox.SelectedItem == null ? Resources.BuildingStateIsRequired : null;
				}
				GenericTextInputDefinition buildingTextBox = BuildingInformationDataObject.Items[1];
				if (buildingTextBox != null)
				{
					// Empty text clears the error even though the field is mandatory; "12a" sets
					// BuildingNumberNotNumeric, while "123" clears it.
					if(!String.IsNullOrEmpty(buildingTextBox.Value) && !IsNumeric(buildingTextBox.Value, NumberStyles.Integer))
					{
						buildingTextBox.ErrorMessage = Resources.BuildingNumberNotNumeric;
					}
					else
					{
						buildingTextBox.ErrorMessage = null;
					}
				}
				GenericTextInputDefinition egidTextBox = BuildingInformationDataObject.Items[2];
				if (egidTextBox != null)
				{
					if(!String.IsNullOrEmpty(egidTextBox.Value) && !IsNumeric(egidTextBox.Value, NumberStyles.Integer))
					{
						egidTextBox.ErrorMessage = Resources.EGIDNumberNotNumeric;
					}
					else
					{
						egidTextBox.ErrorMessage = null;
					}
				}
				GenericComboBoxDefinition numberDomainComboBox = BuildingInformationDataObject.Items[3] as GenericComboBoxDefinition;
				if (numberDomainComboBox != null)
				{
					numberDomainComboBox.ErrorMessage = numberDomainComboBox.SelectedItem == null ? Resources.NumberingDomainIsRequired : null;
				}
				buildingInformationDataIsChanging = false;
			}
		}

		private void OnCreateBuildingInsurance_DataChanged(WorkflowData data, EventArgs e)
		{
			SetInsuranceInformationGroupBoxState(data.DataList, CreateBuildingInsuranceKey);
		}

		private void OnCreateHouseEntrance_DataChanged(WorkflowData data, EventArgs e)
		{
			SetHouseEntranceInformationGroupBoxState(data.DataList, CreateHouseEntranceKey);
		}

		private IWorkflowUserControl CreateBuildingInformationDataObject(string dataObjectKey, string title,
			string stateTitle, string buildingNumberTitle, string regblTitle, string numberDomainTitle,
			string settingsKey, ComboBoxData.DataItem[] comboBoxItems, string buildingNumberContent,
			string regblContent)
		{
			// Every parameter except the two initial text values must be non-null; those two may
			// be null and leave the boxes empty.
			if (dataObjectKey == null)
			{
				throw new ArgumentNullException("dataObjectKey");
			}
			if (title == null)
			{
				throw new ArgumentNullException("title");
			}
			if (stateTitle == null)
			{
				throw new ArgumentNullException("stateTitle");
			}
			if (buildingNumberTitle == null)
			{
				throw new ArgumentNullException("buildingNumberTitle");
			}
			if (regblTitle == null)
			{
				throw new ArgumentNullException("regblTitle");
			}
			if (numberDomainTitle == null)
			{
				throw new ArgumentNullException("numberDomainTitle");
			}
			if (settingsKey == null)
			{
				throw new ArgumentNullException("settingsKey");
			}
			if (comboBoxItems == null)
			{
				throw new ArgumentNullException("comboBoxItems");
			}
			// The four definitions are added in the order that StartInteraction and the
			// DataChanged handler index as Items 0 to 3; reordering them would break their casts.
			List<GenericTextInputDefinition> items = new List<GenericTextInputDefinition>();
			GenericComboBoxDefinition buildingStateDefinition = new GenericComboBoxDefinition(stateTitle, comboBoxItems);
			buildingStateDefinition.IsMandatory = true;
			// Only the two combo boxes are flagged IsInSettings; the typed numbers are not.
			buildingStateDefinition.IsInSettings = true;
			buildingStateDefinition.IsSorted = true;
			items.Add(buildingStateDefinition);
			GenericTextBoxDefinition buildingNumberDefinition = new GenericTextBoxDefinition(buildingNumberTitle);
			buildingNumberDefinition.IsMandatory = true;
			buildingNumberDefinition.IsInSettings = false;
			// The building number is capped both by the column length and by LongSafeDigits,
			// because StartInteraction parses it as a long; a longer digit string could
			// overflow.
			buildingNumberDefinition.ContentMaxlength = Math.Min(HelperInstance.GetAttributeLength("LM_BU_BUILDING", "BUILDING_NUMBER"), LongSafeDigits);
			buildingNumberDefinition.ValueInitialize = buildingNumberContent;
			items.Add(buildingNumberDefinition);
			GenericTextBoxDefinition regblDefinition = new GenericTextBoxDefinition(regblTitle);
			regblDefinition.IsMandatory = false;
			regblDefinition.IsInSettings = false;
			// Unlike the building number, this field is capped only by the column length, yet
			// StartInteraction also parses it as a long.
			regblDefinition.ContentMaxlength = HelperInstance.GetAttributeLength("LM_BU_BUILDING", "REGBL_EGID");
			regblDefinition.ValueInitialize = regblContent;
			items.Add(regblDefinition);
			GenericComboBoxDefinition numberDomainDefinition = new GenericComboBoxDefinition(numberDomainTitle,
				GetNumberingDomains());
			numberDomainDefinition.IsMandatory = true;
			numberDomainDefinition.IsInSettings = true;
			numberDomainDefinition.IsSorted = true;
			items.Add(numberDomainDefinition);
			// The data object is stored in the field before the handler is attached and the
			// control is built, so BuildingInformationDataObject is set once this method returns.
			buildingInformationDataObject = new GenericTextInputData(WorkflowSupport, dataObjectKey, title, SettingsThema, settingsKey, items);
			buildingInformationDataObject.DataChanged += OnBuildingInformationDataObject_DataChanged;
			return WorkflowUserControlFactory.Create(buildingInformationDataObject);
		}


		private ComboBoxData.DataItem[] GetBuildingStates()
		{
			Domain stateDomain = Document.Connection.Domains["LM_LO_STATE_TBD"];
			if (stateDomain == null)
			{
				throw new InvalidDataModelException("LM_LO_STATE_TBD", InvalidDataModelException.Types.Domain);
			}
				
			List<ComboBoxData.DataItem> entries = new List<ComboBoxData.DataItem>();
			// Only active entries are offered, each showing its Value with the whole DomainEntry
			// as the tag; if none is active the combo is empty and StartInteraction cannot
			// proceed.
			foreach (DomainEntry domainEntry in stateDomain.Entries)
			{
				if (domainEntry.Active)
				{
					ComboBoxData.DataItem entry = new ComboBoxData.DataItem(domainEntry.Value, domainEntry);
					entries.Add(entry);
				}
			}

			return entries.ToArray();
		}

		#endregion Methods
	}
}
