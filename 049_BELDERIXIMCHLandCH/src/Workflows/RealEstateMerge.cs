namespace BELDERIX.IM.CH.LandCH.Workflows
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;
  using BELDERIX.IM.CH.LandCH.API;
  using BELDERIX.IM.CH.LandCH.Workflows.Base;
  using BELDERIX.IM.CH.LandCH.Workflows.Forms;
  using BELDERIX.IM.CH.LandCH.Properties;
  using Autodesk.Map.IM;
  using Autodesk.Map.IM.AreaTopology.Analysis;
  using Autodesk.Map.IM.Data;
  using Autodesk.Map.IM.Data.Doc.Topologies;
  using Autodesk.Map.IM.Forms.Events;
  using Autodesk.Map.IM.Modules.Common.API;
  using Autodesk.Map.IM.Workflows;
  using Autodesk.Map.IM.Workflows.Forms;
  using Autodesk.Map.IM.Workflows.HelperMethods;

  /// <summary>Implementation of the <b>merge real estates</b> workflow.</summary>
  internal class RealEstateMerge : BaseAcquisitionWorkflow
  {
    private const string ReusePropertyNumberSettingsKey = "ReusePropertyNumberMerge";
    private const string NewPropertySettingsKey = "NewPropertyMerge";
    private const string ShowFormSettingsKey = "PropertyShowFormMerge";

    private const string ReusePropertyNumberKey = "ReusePropertyNumberKey";
    private const string NewPropertyKey = "NewPropertyKey";
    private const string ShowFormKey = "PropertyShowFormKey";

    private ComboBoxData.DataItem[] numberingDomains;

    private InformationData informationDataObject;

    private AreaTopology realEstateTopology;

    /// <summary>
    /// Indicates whether the information data is currently being validated.
    /// </summary>
    private bool informationDataIsChanging;

    /// <summary>
    /// Domains used in the combobox of the flyin.
    /// </summary>
    private ComboBoxData.DataItem[] NumberingDomains
    {
      get
      {
        // The domains are fetched lazily and cached for the lifetime of the workflow instance.
        if (numberingDomains == null)
        {
          numberingDomains = GetNumberingDomains();
        }

        return numberingDomains;
      }
    }

    /// <summary>
    /// The InformationDataObject used in the flyin
    /// </summary>
    protected InformationData InformationDataObject
    {
      get { return informationDataObject; }
    }

    /// <summary>
    /// The LM_OW_PROPERTY feature class, used for digitization, selecting a feature and as parent feature class for the label.
    /// </summary>
    private FeatureClass MainFeatureClass
    {
      get
      {
        FeatureClass result = Document.Connection.FeatureClasses["LM_OW_PROPERTY"];

        if (result == null)
        {
          throw new InvalidDataModelException("LM_OW_PROPERTY");
        }

        return result;
      }
    }

    /// <summary>
    /// The LM_OW_REAL_ESTATE feature class, used for digitization.
    /// </summary>
    private FeatureClass RealEstateFeatureClass
    {
      get
      {
        FeatureClass result = Document.Connection.FeatureClasses["LM_OW_REAL_ESTATE"];

        if (result == null)
        {
          throw new InvalidDataModelException("LM_OW_REAL_ESTATE");
        }

        return result;
      }
    }

    /// <summary>
    /// The LM_OW_PROPERTY_TBL feature class, used for digitization.
    /// </summary>
    private FeatureClass MainLabelFeatureClass
    {
      get
      {
        FeatureClass result = Document.Connection.FeatureClasses["LM_OW_PROPERTY_TBL"];

        if (result == null)
        {
          throw new InvalidDataModelException("LM_OW_PROPERTY_TBL");
        }

        return result;
      }
    }

    /// <summary>
    /// The Real estate topology, used to check whether the features are adjacent.
    /// </summary>
    private AreaTopology RealEstateTopology
    {
      get
      {
        // The topology is resolved once and cached. If it is missing or not an area topology,
        // every access throws.
        if (realEstateTopology == null)
        {
          realEstateTopology = Document.Connection.Topologies["LM_REAL_ESTATE"] as AreaTopology;
        }

        if (realEstateTopology == null)
        {
          throw new InvalidDataModelException("LM_REAL_ESTATE", InvalidDataModelException.Types.Topology);
        }

        return realEstateTopology;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RealEstateMerge"/> class.
    /// </summary>
    /// <param name="workflowSupport">The WorkflowSupport of the ConnectionPoint.</param>
    internal RealEstateMerge(WorkflowSupport workflowSupport)
      : base(workflowSupport)
    {
    }

    /// <summary>
    /// Execution of the workflow.
    /// </summary>
    protected override void Execute()
    {
      IWorkflowContainer wfContainer = BuildWorkflowContainer();

      // create the data objects
      CheckBoxData.DataItem[] reusePropertyDataItems = { new CheckBoxData.DataItem(Resources.ReuseOldPropertyNumber, 1, true, CheckState.Checked) };
      IWorkflowUserControl reusePropertyNumberDataObject = CreateReusePropertyNumberDataObject(
        ReusePropertyNumberKey,
        string.Empty,
        false,
        ReusePropertyNumberSettingsKey,
        reusePropertyDataItems);

      (reusePropertyNumberDataObject.Data as CheckBoxData).DataChanged += OnReusePropertyNumberDataObject_DataChanged;

      wfContainer.AddUserControl(reusePropertyNumberDataObject);

      IWorkflowUserControl newPropertyInformationDataObject = CreateNewPropertyInformationDataObject(
        NewPropertyKey,
        Resources.NewPropertyInformationTitle,
        Resources.NumberingDomain,
        Resources.PropertyNumber,
        NewPropertySettingsKey,
        NumberingDomains,
        null,
        true);

      // The object is assigned as a side effect of CreateNewPropertyInformationDataObject, so this
      // null check depends on that call having run just before.
      if (InformationDataObject != null)
      {
        // The text box is limited to the database length of PROPERTY_NUMBER.
        InformationDataObject.ContentMaxLenght = HelperInstance.GetAttributeLength("LM_OW_PROPERTY", "PROPERTY_NUMBER");
      }

      wfContainer.AddUserControl(newPropertyInformationDataObject);

      CheckBoxData.DataItem[] checkBoxDataItems = { new CheckBoxData.DataItem(Resources.ShowForm, 1, true, CheckState.Checked) };

      IWorkflowUserControl showFormDataObject = CreateShowFormDataObject(
        ShowFormKey,
        string.Empty,
        false,
        ShowFormSettingsKey,
        checkBoxDataItems);

      wfContainer.AddUserControl(showFormDataObject);

      // display the workflow container
      WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wfContainer);

      // This must run after the container is shown so that the enabled state matches the restored
      // checkbox setting. The DataChanged handler only covers later changes.
      SetNewPropertyGroupBoxState(wfContainer.DataList);
    }

    /// <summary>
    /// This method is invoked after the flyin was displayed. So all relevant information can be acquired before the workingarea becomes active for command work.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event contains information about the interaction event and the assigned data. 
    /// For example the display id of the interacting data view panel or the worktasks window. The data is a WorkflowDataList which contains all the user inputs from the flyin. 
    /// So if adding workflowDataObject is added to workflow, you can access them here, if you need them to acquire user input before the workingarea becomes active.</param>
    protected override void StartInteraction(object sender, InteractionEventArgs e)
    {
      WorkflowDataList workflowContainerDataList = e.Data as WorkflowDataList;
      CheckBoxData reusePropertyNumber = null;

      bool reuseExistingPropertyNumber = false;

      if (workflowContainerDataList.ContainsKey(ReusePropertyNumberKey))
      {
        reusePropertyNumber = workflowContainerDataList[ReusePropertyNumberKey] as CheckBoxData;

        if (reusePropertyNumber != null && reusePropertyNumber.CheckedItems != null)
        {
          // The checkbox has exactly one item, so a length of 1 means that option is checked.
          reuseExistingPropertyNumber = (reusePropertyNumber.CheckedItems.Length == 1);
        }
      }

      List<long> adjacentLines = null;

      OwProperty owProperty1;
      OwProperty owProperty2;

      // default value if no feature is chosen as where to get the property number from
      long? numberingDomain = -1;

      // parent domain of the selected surfaces, used to create the new property
      long? parentPropertyTypeID = -1;

      // property number used for the resulting property
      string propertyNumber = null;

      while (true) // loop
      {
        // ask the user for the surface feature for the first feature to merge
        string messageFlyin = string.Empty;
        string messageHelpbar = string.Empty;

        if (reuseExistingPropertyNumber)
        {
          messageFlyin = Resources.WorkflowFlyinChooseRealEstateToBeReusedMerge;
          messageHelpbar = Resources.CommandMessageChooseRealEstateToBeReusedMerge;
        }
        else
        {
          messageFlyin = Resources.WorkflowFlyinChooseFirstRealEstateMerge;
          messageHelpbar = Resources.CommandMessageChooseFirstRealEstateMerge;
        }

        WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(messageFlyin);

        // select the main feature used to merge the adjacent surfaces
        Feature selectedFeature1 = HelperInstance.SelectParentTopologyFeatureFromMap(
          MainFeatureClass,
          RealEstateTopology,
          true,
          messageHelpbar);

        if (selectedFeature1 == null)
        {
          // happens when we programmatically cancel the selection tool
          WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
          return;
        }

        owProperty1 = new OwProperty(selectedFeature1);

        if (reuseExistingPropertyNumber)
        {
          // use the property number to copy
          numberingDomain = owProperty1.IdentndFID;
          propertyNumber = owProperty1.PropertyNumber;
        }
        else
        {
          // use the property number from the flyin
          if (InformationDataObject.SelectedItem != null)
          {
            numberingDomain = (long)InformationDataObject.SelectedItem.Tag;
          }

          propertyNumber = InformationDataObject.Content;
        }

        parentPropertyTypeID = owProperty1.PropertyTypeID;

        // check if the selected feature is a legal surface (a real estate)
        if (!Enum.IsDefined(typeof(CreateProperty.RealEstates), parentPropertyTypeID))
        {
          HelperInstance.ShowMessageCommandlineToUser(Resources.SelectedFeatureIsNotARealEstate);
          HelperInstance.UnhighlightTemporaryTopologySurfaces();
          continue;
        }

        // check if the selected surface has a centroid
        OwRealEstate realEstate;
        string errorMessage = null;
        // Each parcel must have exactly one centroid, both to find its surface in the topology and
        // to carry over to the merged parcel.
        if (HasNoOrMultipleCentroids(owProperty1, out realEstate, out errorMessage))
        {
          HelperInstance.ShowMessageCommandlineToUser(errorMessage);
          HelperInstance.UnhighlightTemporaryTopologySurfaces();
          continue;
        }

        // -------------------------------------

        while (true)
        {
          // This receives the surface that was highlighted for the second pick, so a rejected pick
          // can clear just that highlight and keep the first parcel's highlight visible.
          int? highlightedTopologySurface2;

          // ask the user for the surface feature for the second feature to merge
          WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(Resources.WorkflowFlyinChooseSecondRealEstateMerge);

          Feature selectedFeature2 = HelperInstance.SelectParentTopologyFeatureFromMap(
            new FeatureClass[] { MainFeatureClass },
            RealEstateTopology,
            true,
            Resources.CommandMessageChooseSecondRealEstateMerge,
            out highlightedTopologySurface2);

          if (selectedFeature2 == null)
          {
            // happens when we programmatically cancel the selection tool
            WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            return;
          }

          owProperty2 = new OwProperty(selectedFeature2);

          // This overwrites the type read from the first parcel, so a new property takes its type
          // from the second parcel.
          parentPropertyTypeID = owProperty2.PropertyTypeID;

          // check if the selected feature is a legal surface (a real estate)
          if (!Enum.IsDefined(typeof(CreateProperty.RealEstates), parentPropertyTypeID))
          {
            HelperInstance.ShowMessageCommandlineToUser(Resources.SelectedFeatureIsNotARealEstate);
            // Only the second surface is unhighlighted, so the first selection stays marked while
            // the user picks again.
            HelperInstance.UnhighlightTemporaryTopologySurface(highlightedTopologySurface2);
            continue;
          }
          else
          {
            // check if the selected surface has a centroid
            OwRealEstate realEstate2;
            string errorMessage2 = null;
            if (HasNoOrMultipleCentroids(owProperty2, out realEstate2, out errorMessage2))
            {
              HelperInstance.ShowMessageCommandlineToUser(errorMessage2);
              HelperInstance.UnhighlightTemporaryTopologySurface(highlightedTopologySurface2);
              continue;
            }
            else
            {
              // founded a corresponding centroid, abort loop
              break;
            }
          }
        }

        // Checked only after the second pick has passed its own checks, so picking the same parcel
        // twice restarts from the first pick rather than asking again for the second one.
        if (owProperty1.FID == owProperty2.FID)
        {
          // the same feature, show message and restart
          HelperInstance.ShowMessageCommandlineToUser(Resources.SelectedTwiceTheSameFeature);
          // A restart of the outer loop clears all highlights, because both parcels are picked
          // again.
          HelperInstance.UnhighlightTemporaryTopologySurfaces();
          continue;
        }

        // check if selected surfaces are adjacent (neighbour)
        adjacentLines = SelectedRealEstatesAreAdjacent(owProperty1, owProperty2);

        // Adjacency means the two surfaces share at least one border line. Those shared line FIDs
        // are exactly what gets deleted later, so an empty list means there is nothing to dissolve
        // and the merge is refused.
        if (adjacentLines.Count == 0)
        {
          // the selected surfaces are not neighbour, show message and restart
          HelperInstance.ShowMessageCommandlineToUser(Resources.SelectedFeaturesAreNotAdjacent);
          HelperInstance.UnhighlightTemporaryTopologySurfaces();
          continue;
        }

        break;
      }

      // -------------------------------------

      // start a burst now as we have all we need and now only drawing needs to happen
      using (IDisposable burst = HelperInstance.InitiateDrawBurst())
      {
        // delete the features
        if (reuseExistingPropertyNumber == false)
        {
          // delete the first surface
          owProperty1.Delete();
        }

        // delete the second surface
        owProperty2.Delete();

        // delete the line/polygon borders
        FeatureClass borders = Document.Connection.FeatureClasses["LM_OW_REAL_ESTATE_L"];

        if (borders == null)
        {
          throw new InvalidDataModelException("LM_OW_REAL_ESTATE_L");
        }

        // The borders are deleted only after both selections have passed every check. Before this
        // point, each failed check restarts the picking loop without changing any data.
        borders.DeleteFeatures(adjacentLines);

        // here in the UI thread
        HelperInstance.UnhighlightTemporaryTopologySurfaces();
      } // end of using burst

      OwProperty newproperty;

      // The reuse flag is read once at the start of the interaction. Toggling the checkbox after
      // that point no longer changes which branch runs.
      if (reuseExistingPropertyNumber)
      {
        newproperty = owProperty1;
      }
      else
      {
        // start a burst now as we have all we need and now only drawing needs to happen
        using (IDisposable burst = HelperInstance.InitiateDrawBurst())
        {
          // create the new feature
          newproperty = OwProperty.CreateNew(Document.Connection);

          WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(Resources.WorkflowFlyinDigitizeRealEstateCentroid);
          Feature collisionObject = HelperInstance.DigitizeOneFeature(
            RealEstateFeatureClass,
            string.Format(Resources.DigitizeRealEstateCentroid, propertyNumber));

          // don't go further if digitization was canceled
          if (collisionObject == null)
          {
            return;
          }

          // set the properties
          newproperty.PropertyNumber = propertyNumber;
          newproperty.PropertyTypeID = parentPropertyTypeID;
          newproperty.IdentndFID = numberingDomain;

          // insert the feature 
          bool transactionSuccessful = newproperty.Insert();

          // If the insert fails, the centroid cannot be linked, so the workflow stops before the
          // real estate is updated and before a label is placed.
          if (!transactionSuccessful)
          {
            HelperInstance.FeatureInsertFailedMessage(collisionObject);
            return;
          }

          // create new real estate
          OwRealEstate realEstate = new OwRealEstate(collisionObject);
          // The FID is assigned only by the Insert above, so this assignment must come after a
          // successful insert.
          realEstate.OwPropertyFID = newproperty.FID;

          // update the collision (real estate) to get the correct value for reference into new version
          transactionSuccessful = realEstate.Update();

          if (transactionSuccessful == false)
          {
            HelperInstance.FeatureUpdateFailedMessage();
          }
        }

        WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(Resources.WorkflowFlyinSelectTheLabelPosition);

        // digitize the new label
        HelperInstance.DigitizeLabel(newproperty.Feature);
      }

      // show a form right away ?
      if (ShowForm)
      {
        WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(newproperty.Feature);
      }
    }

    /// <summary>
    /// This method is invoked when the interaction has finished. Data all displayed data views are reset.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event contains information about the interaction event and the assigned data. The data is a WorkflowDataList which contains all the user inputs from the flyin. So if adding workflowDataObject is added to workflow, you can access them here, if you need them after the workingarea is not active anymore.</param>
    protected override void EndInteraction(object sender, InteractionEventArgs e)
    {
      WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
    }

    /// <summary>
    /// Cleanup the workflow. 
    /// </summary>
    /// <param name="isError">true if an error occurred</param>
    protected override void CleanUp(bool isError)
    {
      // Highlights are cleared on any exit, including an error, since the selection loop may leave
      // surfaces highlighted.
      HelperInstance.UnhighlightTemporaryTopologySurfaces();
    }

    /// <summary>
    /// Sets the new property GroupBox enabled or disabled depending on whether a new property is to be reused
    /// </summary>
    /// <param name="dataList">The dataList to check in</param>
    private void SetNewPropertyGroupBoxState(WorkflowDataList dataList)
    {
      if (dataList == null)
      {
        throw new ArgumentNullException("dataList");
      }

      if (dataList.ContainsKey(ReusePropertyNumberKey) && dataList.ContainsKey(NewPropertyKey))
      {
        CheckBoxData reusePropertyCheckBoxData = dataList[ReusePropertyNumberKey] as CheckBoxData;

        if (reusePropertyCheckBoxData != null && reusePropertyCheckBoxData.CheckedItems != null)
        {
          InformationData newPropertyInformationData = dataList[NewPropertyKey] as InformationData;
          if (newPropertyInformationData != null)
          {
            // Enable / disable the GroupBox of newpropertyData based on what property number option is selected
            if (reusePropertyCheckBoxData.CheckedItems.Length == 1)
            {
              newPropertyInformationData.ControlEnabled = false;
              // Turning off the mandatory flag also disables the uniqueness check in
              // UniqueValidation, since the reused number is not validated.
              InformationDataObject.IsTextBoxContentMandatory = false;
            }
            else
            {
              newPropertyInformationData.ControlEnabled = true;
              InformationDataObject.IsTextBoxContentMandatory = true;
            }
          }
        }
      }
    }

    /// <summary>
    /// Checks whether the two selected real estates are neighbours
    /// </summary>
    /// <param name="owProperty1">
    /// The first selected property.
    /// </param>
    /// <param name="owProperty2">
    /// The second selected property.
    /// </param>
    /// <returns>
    /// A feature list containing bounding feature of the two selected real estates.
    /// </returns>
    private List<long> SelectedRealEstatesAreAdjacent(OwProperty owProperty1, OwProperty owProperty2)
    {
      if (owProperty1 == null)
      {
        throw new ArgumentNullException("owProperty1");
      }

      if (owProperty2 == null)
      {
        throw new ArgumentNullException("owProperty2");
      }

      FeatureItemCollection<OwRealEstate> realEstates1 = owProperty1.GetOwRealEstates();

      if (realEstates1 == null)
      {
        throw new InvalidDataException(string.Format(Resources.ExceptionOwnershipPropertyHasNoRelatedRealEstates, owProperty1.FID));
      }

      FeatureItemCollection<OwRealEstate> realEstates2 = owProperty2.GetOwRealEstates();

      if (realEstates2 == null)
      {
        throw new InvalidDataException(string.Format(Resources.ExceptionOwnershipPropertyHasNoRelatedRealEstates, owProperty2.FID));
      }

      ElementFinder finder = new ElementFinder(Document.Connection, RealEstateTopology);

      List<long> resultFIDs = new List<long>();

      // A newly constructed finder is never null, so this check has no effect.
      if (finder != null)
      {
        // Only the first related real estate of each property is used to find its surface. A
        // property with an empty collection would fail on this index, because the null check above
        // does not cover an empty collection.
        Feature selectedSurface1 = finder.PolygonContaining(realEstates1[0].FID);
        Feature selectedSurface2 = finder.PolygonContaining(realEstates2[0].FID);

        if (selectedSurface1 != null && selectedSurface2 != null)
        {
          FeatureList lines1 = finder.LinesBordering(selectedSurface1.FID);
          FeatureList lines2 = finder.LinesBordering(selectedSurface2.FID);

          // The shared border is the intersection of the two bordering-line sets. For example, if
          // lines1 is {10, 11, 12} and lines2 is {12, 13}, the result is {12}.
          foreach (Feature line in lines1)
          {
            if (lines2.ContainsKey(line.FID))
            {
              resultFIDs.Add(line.FID);
            }
          }
        }
      }

      return resultFIDs;
    }

    /// <summary>
    /// Creates the new property information data.
    /// </summary>
    /// <param name="dataObjectKey">The data object key.</param>
    /// <param name="title">The title.</param>
    /// <param name="comboBoxTitle">The combo box title.</param>
    /// <param name="textBoxTitle">The text box title.</param>
    /// <param name="settingsKey">The settings key.</param>
    /// <param name="comboBoxItems">The combo box items.</param>
    /// <param name="textBoxContent">The text box content.</param>
    /// <param name="textBoxContentMandatory">if set to <c>true</c> [text box content mandatory].</param>
    /// <returns>
    /// The information data object.
    /// </returns>
    protected virtual IWorkflowUserControl CreateNewPropertyInformationDataObject(string dataObjectKey, string title,
      string comboBoxTitle, string textBoxTitle, string settingsKey, ComboBoxData.DataItem[] comboBoxItems, string textBoxContent, bool textBoxContentMandatory)
    {
      if (dataObjectKey == null)
      {
        throw new ArgumentNullException("dataObjectKey");
      }

      if (title == null)
      {
        throw new ArgumentNullException("title");
      }

      if (comboBoxTitle == null)
      {
        throw new ArgumentNullException("comboBoxTitle");
      }

      if (textBoxTitle == null)
      {
        throw new ArgumentNullException("textBoxTitle");
      }

      if (settingsKey == null)
      {
        throw new ArgumentNullException("settingsKey");
      }

      if (comboBoxItems == null)
      {
        throw new ArgumentNullException("comboBoxItems");
      }

      // This assigns the field that InformationDataObject exposes. The rest of the workflow relies
      // on this method having been called.
      informationDataObject = new InformationData(WorkflowSupport, dataObjectKey, title, comboBoxTitle, textBoxTitle, SettingsThema, settingsKey);
      informationDataObject.AvailableComboBoxItems = comboBoxItems;
      informationDataObject.Content = textBoxContent;
      informationDataObject.IsTextBoxContentMandatory = textBoxContentMandatory;
      // Each edit of the domain or number triggers a uniqueness check.
      informationDataObject.DataChanged += OnNewProperty_DataChanged;

      return WorkflowUserControlFactory.Create(informationDataObject);
    }

    /// <summary>
    /// Creates the re-use property number data object.
    /// </summary>
    /// <param name="dataObjectKey">The data object key.</param>
    /// <param name="title">The title.</param>
    /// <param name="isGroupBoxVisible">if set to <c>true</c> [is group box visible].</param>
    /// <param name="settingsKey">The settings key.</param>
    /// <param name="items">The items.</param>
    /// <returns>
    /// The check box data.
    /// </returns>
    private IWorkflowUserControl CreateReusePropertyNumberDataObject(string dataObjectKey, string title, bool isGroupBoxVisible,
        string settingsKey, CheckBoxData.DataItem[] items)
    {
      if (dataObjectKey == null)
      {
        throw new ArgumentNullException("dataObjectKey");
      }

      if (title == null)
      {
        throw new ArgumentNullException("title");
      }

      if (settingsKey == null)
      {
        throw new ArgumentNullException("settingsKey");
      }

      if (items == null)
      {
        throw new ArgumentNullException("items");
      }

      CheckBoxData checkBoxData = new CheckBoxData(WorkflowSupport, dataObjectKey, title, isGroupBoxVisible, SettingsThema, settingsKey);
      checkBoxData.AvailableItems = items;

      return WorkflowUserControlFactory.Create(checkBoxData);
    }

    /// <summary>
    /// Validates Validation-error for NewPropertyData ("Property already exists!").
    /// </summary>
    /// <param name="dataList">
    /// The datalist to retrieve the notification-data from <see cref="WorkflowDataList"/>.
    /// </param>
    private void UniqueValidation(WorkflowDataList dataList)
    {
      InformationData newPropertyInformationData = InformationDataObject;

      // The guard flag stops the recursion when setting ErrorMessage raises DataChanged again.
      // Nothing is validated while no numbering domain is selected.
      if (newPropertyInformationData != null && newPropertyInformationData.SelectedItem != null && !informationDataIsChanging)
      {
        // The flag is reset only on the normal path. An exception thrown from the uniqueness check
        // would leave it set and block later validations.
        informationDataIsChanging = true;

        if (newPropertyInformationData.IsTextBoxContentMandatory)
        {
          // Uniqueness is checked against the pair of numbering domain and property number, not
          // the number alone.
          if (IsNumberingDomainAndPropertyNumberUnique((long)newPropertyInformationData.SelectedItem.Tag, newPropertyInformationData.Content))
          {
            newPropertyInformationData.ErrorMessage = null;
          }
          else
          {
            newPropertyInformationData.ErrorMessage = Resources.InformationDataErrorMessageProperty;
          }
        }
        else
        {
          newPropertyInformationData.ErrorMessage = null;
        }

        informationDataIsChanging = false;
      }
    }

    /// <summary>
    /// Triggers the Check ReusePropertyNumberData and NewPropertyData.
    /// </summary>
    /// <param name="data">
    /// The changed data<see cref="WorkflowData"/>.
    /// </param>
    /// <param name="e">
    /// The arguments of the applied event<see cref="EventArgs"/>.
    /// </param>
    private void OnReusePropertyNumberDataObject_DataChanged(WorkflowData data, EventArgs e)
    {
      // Reuse Property Number<->NewProperty-GroupBox
      SetNewPropertyGroupBoxState(data.DataList);

      // Any new potential errors with current ReusePropertyNumberData ?
      UniqueValidation(data.DataList);
    }

    /// <summary>
    /// Triggers the Check NewPropertyData.
    /// </summary>
    /// <param name="data">
    /// The changed data<see cref="WorkflowData"/>.
    /// </param>
    /// <param name="e">
    /// The arguments of the applied event<see cref="EventArgs"/>.
    /// </param>
    private void OnNewProperty_DataChanged(WorkflowData data, EventArgs e)
    {
      // Any new potential errors with current NewPropertyData ?
      UniqueValidation(data.DataList);
    }
  }
}
