/*
 * Offers a workflow panel for new land-cover surfaces, with a type list, a choice of digitizing
 * boundaries, a centroid or both, quality and name fields, and a show-form option. The creation
 * mode drives the information panel, which is disabled for boundaries only and enabled otherwise,
 * both when the panel opens and on each mode change. StartInteraction reads the current selections
 * from the interaction's data list, falls back to defaults for anything missing, and calls the
 * matching digitize command. In the combined mode the centroid is placed only after boundary
 * digitizing reports success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Graphic.Linework;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using Autodesk.Map.IM.Logging;

using BELDERIX.IM.CH.LandCH.API;
using BELDERIX.IM.CH.LandCH.Properties;
using BELDERIX.IM.CH.LandCH.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.Workflows.Base;
using System.Linq;

namespace BELDERIX.IM.CH.LandCH.Workflows
{
	/// <summary>
	/// Provides the functionality of a workflow that allows the creation of features of LandCoverSurface or subtypes of it.
	/// </summary>
	class CreateLandCover : BaseAcquisitionTypeActionInformationWorkflow
  {
		#region Constants

		private const string TypeSettingsKey = "LandCoverType";
		private const string CreationModeSettingsKey = "LandCoverCreationMode";
		private const string InformationSettingsKey = "LandCoverInformation";
    private const string ShowFormSettingsKey = "LandCoverShowForm";

    /// <summary>
    /// Keys under which the controls sit in the data list; StartInteraction and
    /// SetDigitizeModeAndPropertyInformation look the controls up by them.
    /// </summary>
    private const string TypeKey = "LandCoverTypeKey";
		private const string CreationModeKey = "LandCoverCreationModeKey";
		private const string InformationKey = "LandCoverInformationKey";
    private const string ShowFormKey = "LandCoverShowFormKey";

		/// <summary>
		/// Tags of the three radio items; StartInteraction compares the checked item's tag against
		/// them to pick the digitizing mode.
		/// </summary>
		private const string DigitizeBoundariesItemKey = "DigitizeLandCoverBoundariesKey";
		private const string DigitizeBoundariesCentroidItemKey = "DigitizeBoundariesCentroidKey";
		private const string DigitizeCentroidItemKey = "DigitizeLandCoverCentroidKey";

		#endregion Constants

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CreateLandCover"/> class.
		/// </summary>
		/// <param name="workflowSupport">Workflow support for this workflow.</param>
		internal CreateLandCover(WorkflowSupport workflowSupport)
      : base(workflowSupport)
    { }

		#endregion Constructors

		#region Methods

		#region Methods - BaseScheduleWorkflow

		/// <summary>
		/// This method is called if this workflow is executed.
		/// </summary>
		protected override void Execute()
		{
			IWorkflowContainer workflowContainer = BuildWorkflowContainer();

			IWorkflowUserControl typeUC = CreateTypeDataObject(TypeKey,
				Resources.LandCoverType, TypeSettingsKey, GetLandCoverTypes());
			workflowContainer.AddUserControl(typeUC);

			// Only the boundaries item is given a third argument of true, and each item's tag is
			// its mode key string.
			RadioButtonData.DataItem[] createItems = new RadioButtonData.DataItem[]
			{
				new RadioButtonData.DataItem(Resources.DigitizeLandCoverBoundaries, DigitizeBoundariesItemKey, true),
				new RadioButtonData.DataItem(Resources.DigitizeBoundariesCentroid, DigitizeBoundariesCentroidItemKey),
				new RadioButtonData.DataItem(Resources.DigitizeLandCoverCentroid, DigitizeCentroidItemKey)
			};
			IWorkflowUserControl createModeUC = CreateModeDataObject(CreationModeKey, string.Empty, false, CreationModeSettingsKey, createItems);
			workflowContainer.AddUserControl(createModeUC);

			IWorkflowUserControl informationUC = CreateInformationDataObject(InformationKey,
				Resources.LandCoverInformation, Resources.Quality, Resources.LandCoverName,
				InformationSettingsKey, GetQualityDomain(), null);
	  // Caps the name input at the length of the name column; this is skipped when the information
	  // data object is null.
	  if (InformationDataObject != null)
	  {
		  InformationDataObject.ContentMaxLenght = HelperInstance.GetAttributeLength("LM_LC_OBJECT_NAME", "NAME_NUMBER");
	  }
			workflowContainer.AddUserControl(informationUC);
			
      CheckBoxData.DataItem[] showFormItems = new CheckBoxData.DataItem[]
			{
				new CheckBoxData.DataItem(Resources.ShowForm, 1, true, CheckState.Checked)
			};
      IWorkflowUserControl showFormUC = CreateShowFormDataObject(ShowFormKey, string.Empty,
				false, ShowFormSettingsKey, showFormItems);
			workflowContainer.AddUserControl(showFormUC);

			WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(workflowContainer);

			// Any data object of the shown container reaches its DataList, so the show-form data
			// serves to set the information panel for the initial mode.
			SetDigitizeModeAndPropertyInformation(showFormUC.Data);
		}

    /// <summary>
    /// Create the new landcover.
    /// </summary>
    /// <param name="sender">The object which invokes this method.</param>
    /// <param name="e">Interaction event data.</param>
    protected override void StartInteraction(object sender, InteractionEventArgs e)
		{
			// Each lookup below tolerates a missing or empty control by keeping its default: type
			// null, no mode, quality -1 and name null. With no mode checked, nothing is digitized.
			WorkflowDataList dataList = e.Data as WorkflowDataList;

			ComboBoxData landCoverTypeData = null;
			long? landCoverTypeID = null;
			if (dataList.ContainsKey(TypeKey))
			{
				landCoverTypeData = dataList[TypeKey] as ComboBoxData;
				if (landCoverTypeData != null && landCoverTypeData.SelectedItem != null)
				{
					landCoverTypeID = (long)landCoverTypeData.SelectedItem.Tag;
				}
			}
			RadioButtonData createModeData = null;
			bool digitizeBoundaries = false;
			bool digitizeBoundariesAndCentroid = false;
			bool digitizeCentroid = false;
			if (dataList.ContainsKey(CreationModeKey))
			{
				createModeData = dataList[CreationModeKey] as RadioButtonData;
				if (createModeData != null && createModeData.CheckedItem != null)
				{
					// Tags are the string keys given to the radio items in Execute; exactly one
					// flag is set, or none for an unknown key.
					string key = (string)createModeData.CheckedItem.Tag;
					if (key == DigitizeBoundariesItemKey)
					{
						digitizeBoundaries = true;
					}
					else if (key == DigitizeBoundariesCentroidItemKey)
					{
						digitizeBoundariesAndCentroid = true;
					}
					else if (key == DigitizeCentroidItemKey)
					{
						digitizeCentroid = true;
					}
				}
			}
			InformationData informationData = null;
			long qualityFID = -1;
			string name = null;
			if (dataList.ContainsKey(InformationKey))
			{
				informationData = dataList[InformationKey] as InformationData;
				if (informationData != null)
				{
					if (informationData.SelectedItem != null)
					{
						// GetQualityDomain puts each entry's ID in the tag, which is unboxed here
						// as a long.
						qualityFID = (long)informationData.SelectedItem.Tag;
					}
					if (informationData.Content != null)
					{
						name = informationData.Content;
					}
				}
			}

			using (HelperInstance.InitiateDrawBurst())
			{
				// In boundaries-only mode the type, quality and name go unused. In the combined
				// mode the lines are drawn with the form suppressed, and the centroid, which takes
				// the ShowForm choice, follows only if line digitizing returns true.
				if (digitizeBoundaries)
				{
					DigitizeSurfaceLine(ShowForm);
				}
				else if (digitizeCentroid)
				{
					DigitizeSurfaceCentroid(landCoverTypeID, qualityFID, name, ShowForm);
				}
				else if (digitizeBoundariesAndCentroid)
				{
					if (DigitizeSurfaceLine(false))
					{
						DigitizeSurfaceCentroid(landCoverTypeID, qualityFID, name, ShowForm);
					}
				}
			}
		}

    #endregion Methods - BaseScheduleWorkflow

    #region Methods - EventHandling

		/// <summary>
		/// Runs on each change of the creation mode and updates the information panel to match.
		/// </summary>
		protected override void CreationModeDataObject_DataChanged(WorkflowData data, EventArgs e)
    {
			SetDigitizeModeAndPropertyInformation(data);
    }

    #endregion Methods - EventHandling

    #region Methods - DigitizeCommands

    /// <summary>
    /// The surface returned through the out parameter is not used further.
    /// </summary>
    private void DigitizeSurfaceCentroid(long? landCoverTypeID, long qualityFID, string name, bool showForm)
	  {
		  LcSurface landCoverSurface;
		  DigitizeLandCoverSurfaceCentroid(landCoverTypeID, qualityFID, name, null, showForm, out landCoverSurface);
	  }

	  /// <summary>
	  /// Passes on the base command's result, which the combined mode uses to decide whether to
	  /// continue with the centroid.
	  /// </summary>
	  private bool DigitizeSurfaceLine(bool showForm)
	  {
      bool DigitizeLandCoverSurfaceLineResult = DigitizeLandCoverSurfaceLine(showForm);

      return DigitizeLandCoverSurfaceLineResult;
	  }


	#endregion Methods - DigitizeCommands

	/// <summary>
	/// Lists the active entries of the quality domain, shown by Value with the entry ID as the tag;
	/// a missing domain throws InvalidDataModelException.
	/// </summary>
	private ComboBoxData.DataItem[] GetQualityDomain()
    {
      Domain quDomain = Document.Connection.Domains["LM_QUALITY_TBD"];
      if (quDomain == null)
      {
        throw new InvalidDataModelException("LM_QUALITY_TBD", InvalidDataModelException.Types.Domain);
      }
      List<ComboBoxData.DataItem> entries = new List<ComboBoxData.DataItem>();
      foreach (DomainEntry domainEntry in quDomain.Entries)
      {
        if (domainEntry.Active)
        {
          ComboBoxData.DataItem entry = new ComboBoxData.DataItem(domainEntry.Value, domainEntry.ID);
          entries.Add(entry);
        }
      }
      return entries.ToArray();
    }

    /// <summary>
    /// Get LandCoverType entries.
    /// </summary>
    /// <returns>LandCoverType entries.</returns>
    private ComboBoxData.DataItem[] GetLandCoverTypes()
    {
      // Entries whose short value is "B" or equals SHORTVALUEBUILDINGPART are skipped, and so are
      // inactive ones. The InvariantCulture comparison is case-sensitive, so a short value "b"
      // would still be listed.
      Domain lcTypeDomain = Document.Connection.Domains["LM_LC_CATEGORY_TBD"];
      if (lcTypeDomain == null)
      {
        throw new InvalidDataModelException("LM_LC_CATEGORY_TBD", InvalidDataModelException.Types.Domain);
      }

      List<DomainEntry> domainEntries = new List<DomainEntry>();

      foreach (DomainEntry domainEntry in lcTypeDomain.Entries)
      {
        if (!string.Equals("B", domainEntry.ShortValue, StringComparison.InvariantCulture)
          && !string.Equals(SHORTVALUEBUILDINGPART, domainEntry.ShortValue, StringComparison.InvariantCulture)
          && domainEntry.Active)
        {
          domainEntries.Add(domainEntry);
        }
      }

      // The second pass turns the kept entries into combo items with the ID as the tag, which
      // StartInteraction unboxes as a long.
      List<ComboBoxData.DataItem> entries = new List<ComboBoxData.DataItem>(domainEntries.Count);

      foreach (DomainEntry domainEntry in domainEntries)
      {
        ComboBoxData.DataItem entry = new ComboBoxData.DataItem(domainEntry.Value, domainEntry.ID);
        entries.Add(entry);
      }

      return entries.ToArray();
    }

		/// <summary>
		/// Disables the information panel only when the checked mode is boundaries only, and
		/// enables it for the centroid mode, the combined mode or no selection. The property is
		/// written only when it differs from the wanted value, and nothing happens unless both
		/// controls are found.
		/// </summary>
		private void SetDigitizeModeAndPropertyInformation(WorkflowData data)
		{
			if (data != null && data.DataList != null)
			{
				WorkflowDataList dataList = data.DataList;
				if (dataList.ContainsKey(CreationModeKey) && dataList.ContainsKey(InformationKey))
				{
					RadioButtonData createMode = dataList[CreationModeKey] as RadioButtonData;
					InformationData informationLC = dataList[InformationKey] as InformationData;
					if (createMode != null && informationLC != null)
					{
						if (createMode.CheckedItem != null && createMode.CheckedItem.Tag.ToString().Equals(DigitizeBoundariesItemKey))
						{
							if (informationLC.ControlEnabled)
							{
								informationLC.ControlEnabled = false;
							}
						}
						else
						{
							if (!informationLC.ControlEnabled)
							{
								informationLC.ControlEnabled = true;
							}
						}
					}
				}
			}
		}
		#endregion Methods
	}
}
