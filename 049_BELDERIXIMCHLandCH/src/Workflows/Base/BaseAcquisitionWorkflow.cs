using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using JetBrains.Annotations;
using Autodesk.Map.IM.Configuration;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.UserControls.Interaction;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.ImageResources;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Tools.Host;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.API;
using BELDERIX.IM.CH.LandCH.Properties;
using CommonResources= Autodesk.Map.IM.ImageResources.Resources;
using CommonStrings= Autodesk.Map.IM.Forms.Resources.CommonStrings;
using LandCHResources=BELDERIX.IM.CH.LandCH.Properties.Resources;
using Autodesk.Map.IM.Tools.Localization;
using Autodesk.Map.IM.Workflows.Localization;


namespace BELDERIX.IM.CH.LandCH.Workflows.Base
{
    /// <summary>
    /// Base for acquisition workflows. It wraps Execute and the dialog's Closed handling so that
    /// CleanUp(true) runs on any exception before the exception is rethrown.
    /// </summary>
    internal abstract class BaseAcquisitionWorkflow : BaseWorkflow
	{
		#region Private Members
		private CheckBoxData showFormDataObject;
		#endregion

		#region Protected Constants
		/// <summary>
		/// The short value of building
		/// </summary>
		protected const string SHORTVALUEBUILDING = "B";

		/// <summary>
		/// The short value of building part
		/// </summary>
		protected const string SHORTVALUEBUILDINGPART = "BP";
		#endregion
		
    	#region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseAcquisitionWorkflow"/> class.
        /// </summary>
        /// <param name="workflowSupport">Workflow support.</param>
        protected BaseAcquisitionWorkflow(WorkflowSupport workflowSupport)
			: base(workflowSupport)
		{
			// nothing to do
		}
		#endregion

		#region Protected properties
		/// <summary>
		/// Gets the show form data object.
		/// </summary>
		/// <value>The show form data object.</value>
		protected CheckBoxData ShowFormDataObject
		{
			get
			{
				return this.showFormDataObject;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is show form.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is show form; otherwise, <c>false</c>.
		/// </value>
		protected bool ShowForm
		{
			get
			{
				// The show-form option counts as on only when exactly one item is checked. No data
				// object, null CheckedItems or zero checked items all mean off.
				return this.ShowFormDataObject != null &&
					   this.ShowFormDataObject.CheckedItems != null &&
					   this.ShowFormDataObject.CheckedItems.Length == 1;
			}
		}
		#endregion

    	#region Protected Methods
		/// <summary>
		/// Is the number domain and property number unique?
		/// </summary>
		/// <remarks>
		/// A number domain can be used by many properties, but a property can only exist once in a number domain.
		/// </remarks> 
        /// <param name="numberingDomainFID">the FID of the numbering domain</param>
        /// <param name="propertyNumber">the property number</param>
		/// <returns>
		/// yes/no
		/// </returns>
		/// <exception cref="InvalidDataModelException">thrown if data model is wrong</exception>
		protected bool IsNumberingDomainAndPropertyNumberUnique(long numberingDomainFID, string propertyNumber)
		{
			bool result = true;

			var featureClass = Document.Connection.FeatureClasses["LM_OW_PROPERTY"];
			if (featureClass == null)
			{
				throw new InvalidDataModelException("LM_OW_PROPERTY");
			}

			// Column names are fixed literals, and the user values go in as bind parameters. UPPER
			// on both sides makes the property number comparison case-insensitive, so "12a" and
			// "12A" count as duplicates.
			string where = string.Format("{0} = :fidIdentnd AND UPPER({1}) = UPPER(:attPropertyNumber)",
				"FID_IDENTND",
				"PROPERTY_NUMBER");
			ICollection<DataParameter> parameters = new[]
													{
														new DataParameter("fidIdentnd", DbDataType.Int64, numberingDomainFID, ParameterDirection.Input),
														new DataParameter("attPropertyNumber", DbDataType.Text, propertyNumber, ParameterDirection.Input)
													};

			// Any existing match means the number is taken. When checking a property that is
			// already stored, its own row counts as a match too.
			if (featureClass.GetFeatureCount(where, parameters) > 0)
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Calls <see cref="BaseAcquisitionWorkflow.Execute"/> on catching an exception <see cref="BaseAcquisitionWorkflow.CleanUp"/>.
		/// </summary>
        internal sealed override void Run()
        {
            try
            {
                Execute();
            }
            catch
            {
                // if my action is not success clean up...
                try
                {
                    // The cleanup is best effort. A second exception from it is swallowed so that
                    // the original exception is the one rethrown.
                    CleanUp(true);
                    // ... and return the Error	
                }
                catch
                {
					//// not my exception or shut down, do nothing
                }
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

		/// <summary>
		/// Builds the workflow container.
		/// </summary>
		/// <returns>The created <see cref="IWorkflowContainer"/>.</returns>
		protected override IWorkflowContainer BuildWorkflowContainer()
		{
			return GetWorkflowContainer(LandCHResources.CreatePropertyButtonText, LandCHResources.ClosePropertyButtonText);
		}

		/// <summary>
		/// Handles the Closed event of the container.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void Container_Closed(object sender, EventArgs e)
        {
			try
			{
				IWorkflowContainer container = (IWorkflowContainer)sender;
				if (container.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// The container stays disabled while StartInteraction runs, so the user cannot
					// change the dialog data in the middle of the interaction.
					container.Enabled = false;
					Application.Interaction(this.StartInteraction, container.DataList);
					container.Enabled = true;
					Application.Interaction(this.EndInteraction, container.DataList);

					if (this.ShowForm)
					{

						// This shows the features that the Digitize* methods registered with
						// RegisterFeatureForLaterDisplay during the interaction.
						this.WorkflowSupport.WorkflowExplorerFlyIn.ShowRegisteredFeature(true);
					}
				}
				else
				{
					this.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
				}
				// A successful close also cleans up, but with isError false, so subclasses can
				// tell normal teardown from an error.
				this.CleanUp(false);
			}
			catch
			{
				// if my action is not success clean up...
				try
				{
					CleanUp(true);
					// ... and return the Error	
				}
				catch
				{
					//// not my exception or shut down, do nothing
				}
				throw;
			}
        }

		/// <summary>
		/// Cleans the up.
		/// </summary>
		/// <param name="isError">if set to <c>true</c> [is error].</param>
		protected virtual void CleanUp(bool isError)
		{
			// nothing to do
        }

		/// <summary>
		/// Create the workflow data with the IWorkflowUserControl interface to the dataObjectKey and items of the
		/// Show check box.
		/// </summary>
		/// <param name="dataObjectKey">the key of the check box</param>
		/// <param name="title">the group box title of the check box</param>
		/// <param name="isGroupBoxVisible">true, if the group box visible</param>
		/// <param name="settingsKey">the settings key to store the last selected item of the check box</param>
		/// <param name="items">the type items of the check box</param>
		/// <returns>the created workflow user contol</returns>
		protected IWorkflowUserControl CreateShowFormDataObject(string dataObjectKey, string title, bool isGroupBoxVisible,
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
			this.showFormDataObject = new CheckBoxData(WorkflowSupport, dataObjectKey, title, isGroupBoxVisible, SettingsThema, settingsKey)
				{
					AvailableItems = items
				};
			return WorkflowUserControlFactory.Create(this.showFormDataObject);
		}

		/// <summary>
		/// Returns a list of selecteble numberingdomains for the user.
		/// </summary>
		/// <returns>List of numberingdomains</returns>
		/// <exception cref="InvalidDataModelException">wrong data model exception</exception>
		protected ComboBoxData.DataItem[] GetNumberingDomains()
		{
			// get the numberingdomains of the document
			FeatureClass ndFeatureClass = Document.Connection.FeatureClasses["LM_ND_NUMBER_DOMAIN"];
			if (ndFeatureClass == null)
			{
				throw new InvalidDataModelException("LM_ND_NUMBER_DOMAIN");
			}
			// Only domains of the land register category are listed. The category is an int enum
			// value built into the filter text.
			string where = string.Format("{0} = {1}", "ID_NDCATEGORY", (int)NdCategory.NumberDomainKind.LandRegisterNumberDomain);
			FeatureList ndFeatureList = ndFeatureClass.GetFeatures(where);

			Domain cantonDomain = Document.Connection.Domains["LM_ND_CANTON_TBD"];
			if (cantonDomain == null)
			{
				throw new InvalidDataModelException("LM_ND_CANTON_TBD", InvalidDataModelException.Types.Domain);
			}

			List<ComboBoxData.DataItem> availableNumberingDomains = new List<ComboBoxData.DataItem>();
			foreach (Feature numberingDomainFeature in ndFeatureList)
			{
				NdNumberDomain numberingDomain = new NdNumberDomain(numberingDomainFeature);
				// A domain with no canton, or whose canton entry is missing or inactive, is left
				// out of the list.
				if (numberingDomain.CantonID.HasValue)
				{
					DomainEntry cantonDomainEntry = cantonDomain.Entries[numberingDomain.CantonID.Value];
					if (cantonDomainEntry != null && cantonDomainEntry.Active)
					{
						// Appends the canton abbreviation during the combobox fill
                        ComboBoxData.DataItem registerDescription = new ComboBoxData.DataItem(cantonDomainEntry.Value + numberingDomain.Numbernd, numberingDomain.FID);
				        availableNumberingDomains.Add(registerDescription);
					}
				}
			}
			return availableNumberingDomains.ToArray();
		}

		/// <summary>
		/// Digitizes the land cover surface centroid.
		/// </summary>
		/// <param name="landCoverTypeID">The land cover type ID.</param>
		/// <param name="qualityFID">The quality id.</param>
		/// <param name="name">The name.</param>
		/// <param name="buildingFID">The building FID.</param>
		/// <param name="showForm">The show form.</param>
		/// <param name="lcSurface">The land cover surface.</param>
	    protected bool DigitizeLandCoverSurfaceCentroid(long? landCoverTypeID, long? qualityFID, string name, long? buildingFID, bool showForm, out LcSurface lcSurface)
		{
			lcSurface = null;

			FeatureClass lcSurfaceFC = Document.Connection.FeatureClasses["LM_LC_SURFACE"];
			if (lcSurfaceFC == null)
			{
				throw new InvalidDataModelException("LM_LC_SURFACE");
			}

			// A null result means digitizing was cancelled, and the method returns false with
			// lcSurface still null.
			Feature surfaceFeature = HelperInstance.DigitizeOneFeature(lcSurfaceFC,
				string.Format(LandCHResources.DigitizeFeatureDigitizeACentroid, lcSurfaceFC.Caption));
			if (surfaceFeature == null)
			{
				return false;
			}

			lcSurface = new LcSurface(surfaceFeature);
			// Only values that were supplied overwrite the digitized feature's attributes. A null
			// parameter leaves that attribute as it is.
			if (landCoverTypeID.HasValue)
			{
				lcSurface.LcTypeID = landCoverTypeID;
			}
			if (qualityFID.HasValue)
			{
				lcSurface.QualityID = qualityFID;
			}
			if (buildingFID.HasValue)
			{
				lcSurface.BuBuildingFID = buildingFID;
			}

			// A failed update only shows a message. The method goes on and can still return true.
			if (!lcSurface.Update())
			{
				HelperInstance.FeatureUpdateFailedMessage();
			}

			if (!string.IsNullOrEmpty(name))
			{
				// The object name is linked by the surface FID, so the surface must already be
				// updated before this. The name's label is then placed interactively.
				LcObjectName lcObjectName = new LcObjectName(Document.Connection.FeatureClasses["LM_LC_OBJECT_NAME"].CreateFeature())
				{
					LcSurfaceFID = lcSurface.FID,
					NameNumber = name
				};

				if (!lcObjectName.Insert())
				{
					HelperInstance.FeatureInsertFailedMessage();
				}

				// digitize label of the created land cover object name...
				HelperInstance.DigitizeLabel(lcObjectName.Feature);
			}

			if (showForm)
			{
				this.WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(lcSurface.Feature);
			}
			
			return true;
	    }

		/// <summary>
		/// Digitizes the land cover surface line.
		/// </summary>
		/// <param name="showForm">The show form.</param>
		protected bool DigitizeLandCoverSurfaceLine(bool showForm)
		{
			FeatureClass lcSurfaceLineFC = Document.Connection.FeatureClasses["LM_LC_SURFACE_L"];
			if (lcSurfaceLineFC == null)
			{
				throw new InvalidDataModelException("LM_LC_SURFACE_L");
			}

			IList<Feature> surfaceLineFeatures = HelperInstance.DigitizeFeatures(lcSurfaceLineFC,
				string.Format(LandCHResources.DigitizeFeatureDigitizeALine, lcSurfaceLineFC.Caption));
			if (surfaceLineFeatures == null)
			{
				return false;
			}

			if (showForm)
			{
				foreach (Feature feature in surfaceLineFeatures)
				{
					this.WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(feature);
				}
			}
			return true;
		}

		/// <summary>
		/// Digitizes the single object.
		/// </summary>
		/// <param name="singleObjectType">Type of the single object.</param>
		/// <param name="existingSoSingleObject">An existing single object.</param>
		/// <param name="featureClassTypes">The feature class types.</param>
		/// <param name="qualityID">The quality ID.</param>
		/// <param name="singleObjectName">Name of the single object.</param>
		/// <param name="buildingFID">The building FID.</param>
		/// <param name="showForm">if set to <c>true</c> [show form].</param>
		/// <param name="soSingleObject">The so single object.</param>
		/// <returns></returns>
		protected bool DigitizeSingleObject(DomainEntry singleObjectType, SoSingleObject existingSoSingleObject, List<FeatureClassType> featureClassTypes,
			long? qualityID, string singleObjectName, long? buildingFID, bool showForm, out SoSingleObject soSingleObject)
		{
			soSingleObject = null;

			if (singleObjectType == null || featureClassTypes == null)
			{
				return false;
			}

			FeatureClass singleObjectFC;
			FeatureClassType digitizeFeatureClassType;
			long typeFID = singleObjectType.ID;

			// With one allowed geometry type it is used directly. With several, the user picks one
			// by keyword, and the chosen index maps back into featureClassTypes. An empty list
			// returns false.
			if (featureClassTypes.Count == 1)
			{
				digitizeFeatureClassType = featureClassTypes[0];
				singleObjectFC = this.GetSingleObjectFeatureClassOfFCType(digitizeFeatureClassType);
			}
			else if (featureClassTypes.Count > 1)
			{
				string[] options = new string[featureClassTypes.Count];
				int i = 0;
				foreach (FeatureClassType fcType in featureClassTypes)
				{
					Debug.Assert(fcType == FeatureClassType.Point || fcType == FeatureClassType.LineOrBoundary || fcType == FeatureClassType.Surface, "Unvalid FeatureClassType");
					if (fcType == FeatureClassType.Point)
					{
						options[i] = LandCHResources.KeyWordOptionPoint;
					}
					else if (fcType == FeatureClassType.LineOrBoundary)
					{
						options[i] = LandCHResources.KeyWordOptionLineString;
					}
					else if (fcType == FeatureClassType.Surface)
					{
						options[i] = LandCHResources.KeyWordOptionSurface;
					}
					i ++;
				}
				
				int? userModeSelection = HelperInstance.KeywordUserOptions(LandCHResources.KeywordUserOptionsQuestionSingleObject, options);
				if (!userModeSelection.HasValue)
				{
					return false;
				}

				digitizeFeatureClassType = featureClassTypes[userModeSelection.Value];
				singleObjectFC = this.GetSingleObjectFeatureClassOfFCType(digitizeFeatureClassType);
			}
			else
			{
				return false;
			}

			List<Feature> digitizedFeatures = new List<Feature>();
			if (digitizeFeatureClassType == FeatureClassType.Surface)
			{
				// For surfaces the user may digitize repeatedly. The loop ends only when
				// DigitizeFeatures returns null, for example on cancel.
				while (true)
				{
					IList<Feature> digitizedSurfaces = HelperInstance.DigitizeFeatures(singleObjectFC,
						string.Format(LandCHResources.DigitizeFeatureDigitizeObject, singleObjectFC.Caption,
						EnumLocalize.GetEnumDescription(digitizeFeatureClassType)));
					if (digitizedSurfaces == null)
					{
						break;
					}
					digitizedFeatures.AddRange(digitizedSurfaces);
				}
			}
			else
			{
				IList<Feature> digitizedSurfaces = HelperInstance.DigitizeFeatures(singleObjectFC,
					string.Format(LandCHResources.DigitizeFeatureDigitizeObject, singleObjectFC.Caption,
					EnumLocalize.GetEnumDescription(digitizeFeatureClassType)));
				if (digitizedSurfaces != null)
				{
					digitizedFeatures.AddRange(digitizedSurfaces);
				}
			}

			// Nothing digitized means no single object is created.
			if (digitizedFeatures.Count == 0)
			{
				return false;
			}

			if (existingSoSingleObject == null)
			{
				// A new single object is inserted before its elements, because every element
				// stores its FID.
				soSingleObject = this.CreateNewSingleObject(qualityID, typeFID, buildingFID);
				if (soSingleObject == null)
				{
					return false;
				}

				if (!soSingleObject.Insert())
				{
					// If the insert fails, every digitized feature gets a failure message and
					// false is returned. The digitized features are not removed here.
					foreach (Feature digitizedFeature in digitizedFeatures)
					{
						HelperInstance.FeatureInsertFailedMessage(digitizedFeature);
					}
					return false;
				}
			}
			else
			{
				soSingleObject = existingSoSingleObject;
			}

			foreach (Feature digitizedFeature in digitizedFeatures)
			{
				switch (digitizeFeatureClassType)
				{
					case FeatureClassType.Point:
						SoPointElement soPointElement = new SoPointElement(digitizedFeature)
						{
							SoSingleObjectFID = soSingleObject.FID
						};
						if (!soPointElement.Update())
						{
							HelperInstance.FeatureUpdateFailedMessage();
						}
						break;

					case FeatureClassType.LineOrBoundary:
						SoLineElement soLineElement = new SoLineElement(digitizedFeature)
						{
							SoSingleObjectFID = soSingleObject.FID
						};
						if (!soLineElement.Update())
						{
							HelperInstance.FeatureUpdateFailedMessage();
						}
						break;

					case FeatureClassType.Surface:
						SoSurfaceElement soSurfaceElement = new SoSurfaceElement(digitizedFeature)
						{
							SoSingleObjectFID = soSingleObject.FID
						};
						if (!soSurfaceElement.Update())
						{
							HelperInstance.FeatureUpdateFailedMessage();
						}
						break;
				}
			}

			// A name is only created for a new single object. An existing object keeps the name it
			// already has.
			if (!string.IsNullOrEmpty(singleObjectName) && existingSoSingleObject == null)
			{
				SoObjectName soObjectName = this.CreateNewSingleObjectName(soSingleObject.FID, singleObjectName);
				if (soObjectName == null)
				{
					return false;
				}
				
				if (!soObjectName.Insert())
				{
					HelperInstance.FeatureInsertFailedMessage();
				}

				// digitize label of the created single object name...
				HelperInstance.DigitizeLabel(soObjectName.Feature);
			}
			if (showForm)
			{
				WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(soSingleObject.Feature);
			}
			return true;
		}

		/// <summary>
		/// Gets the single object feature class of FC type.
		/// </summary>
		/// <param name="featureClassType">Type of the feature class.</param>
		/// <returns></returns>
		protected FeatureClass GetSingleObjectFeatureClassOfFCType(FeatureClassType featureClassType)
		{
			FeatureClass singleObjectFC;
			switch (featureClassType)
			{
				case FeatureClassType.Point:
					singleObjectFC = Document.Connection.FeatureClasses["LM_SO_POINT_ELEMENT"];
					if (singleObjectFC == null)
					{
						throw new InvalidDataModelException("LM_SO_POINT_ELEMENT");
					}
					break;
				case FeatureClassType.LineOrBoundary:
					singleObjectFC = Document.Connection.FeatureClasses["LM_SO_LINE_ELEMENT"];
					if (singleObjectFC == null)
					{
						throw new InvalidDataModelException("LM_SO_LINE_ELEMENT");
					}
					break;
				case FeatureClassType.Surface:
					singleObjectFC = Document.Connection.FeatureClasses["LM_SO_SURFACE_ELEMENT"];
					if (singleObjectFC == null)
					{
						throw new InvalidDataModelException("LM_SO_SURFACE_ELEMENT");
					}
					break;
				default:
					throw new NotSupportedException(featureClassType.ToString());
			}
			return singleObjectFC;
		}

		/// <summary>
		/// Creates the new single object.
		/// </summary>
		/// <param name="qualityID">The quality ID.</param>
		/// <param name="typeID">The type ID.</param>
		/// <param name="buildingFID">The building FID.</param>
		/// <returns>the single object</returns>
		private SoSingleObject CreateNewSingleObject(long? qualityID, long typeID, long? buildingFID)
		{
			// The new object is not inserted here. The caller inserts it.
			SoSingleObject soSingleObject = SoSingleObject.CreateNew(Document.Connection);
			if (qualityID.HasValue)
			{
				soSingleObject.QualityID = qualityID;
			}
			soSingleObject.TypeID = typeID;

			if (buildingFID.HasValue)
			{
				soSingleObject.BuBuildingFID = buildingFID;
			}

			return soSingleObject;
		}

		/// <summary>
		/// Creates the new single object name.
		/// </summary>
		/// <param name="singleObjectFID">The single object FID.</param>
		/// <param name="singleObjectName">Name of the single object.</param>
		/// <returns>single object name</returns>
		private SoObjectName CreateNewSingleObjectName(long singleObjectFID, string singleObjectName)
		{
			SoObjectName soObjectName = SoObjectName.CreateNew(Document.Connection);
			soObjectName.SoSingleObjectFID = singleObjectFID;
			soObjectName.NameNumber = singleObjectName;
			return soObjectName;
		}

		/// <summary>
		/// Check the existence of centroid.
		/// </summary>
		/// <param name="owProperty">the property</param>
		/// <param name="owRealEstate">the Real estate</param>
		/// <param name="message">the message</param>
		/// <returns>true, if a message is available</returns>
		protected bool HasNoOrMultipleCentroids([NotNull]OwProperty owProperty, out OwRealEstate owRealEstate, out string message)
		{
			if (owProperty == null)
			{
				throw new ArgumentNullException("owProperty");
			}

			owRealEstate = null;
			message = null;
			// The property is valid only with exactly one real estate, its centroid. The return
			// value is true when there is a problem, and message then holds the text to show.
			FeatureItemCollection<OwRealEstate> owRealEstates = owProperty.GetOwRealEstates();
			if (owRealEstates == null || owRealEstates.Count == 0)
			{
				message = LandCHResources.CommandMessageSelectedPropertyIsInvalidMissingCentroid;
				return true;
			}

			if (owRealEstates.Count > 1)
			{
				message = LandCHResources.CommandMessageSelectedPropertyIsInvalidMoreThanOneCentroid;
				return true;
			}

			owRealEstate = owRealEstates[0];
			return false;
		}
		#endregion
	}
}
