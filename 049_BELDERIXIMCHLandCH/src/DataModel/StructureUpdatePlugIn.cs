/*
 * Plugs a land data model into the document structure update framework. The plug-in is compatible
 * only when another active plug-in reports data model code 2.12.0, and available only on
 * enterprise-mode connections. It points the base class at an embedded .genx resource, lists
 * versioned update steps as delegates that receive a DocumentStructure, and hooks before/after
 * handlers onto selected versions of that model. Those handlers and steps work through the shared
 * TBConnection and DataModelResourceTranslator to convert feature classes, add columns, run SQL
 * and rewrite captions from resource keys built from object names. The 3.0.2 handlers share state:
 * the before-handler subscribes to feature class events that only the after-handler removes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Update.Xml;
using BELDERIX.IM.CH.LandCH.Properties;

using Version = Autodesk.Map.IM.Data.VersionNumber;

namespace BELDERIX.IM.CH.LandCH.DataModel
{
    /// <summary>
    /// Plugin for document structure updates.
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// Filename of the data model file.
        /// </summary>
        private const string dataModelFileName = "LandCHDataModel.genx";

        /// <summary>
        /// Check if a plugin is compatible to this one.
        /// </summary>
        /// <param name="updatePlugIns">The active plugins.</param>
        /// <param name="errorMessage">Possible error message</param>
        /// <returns><c>true</c> if compatible, <c>false</c> otherwise.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="updatePlugIns"/> is <c>null</c>.</exception>
        public override bool IsCompatible(List<DocumentStructureUpdatePlugIn> updatePlugIns, out string errorMessage)
        {
            // The list is required even though an empty list is allowed; an empty list simply ends
            // in the not-compatible branch below.
            if (updatePlugIns == null)
            {
                throw new ArgumentNullException("updatePlugIns");
            }

            // Reference code compared against each active plug-in's DataModelCode through Equals,
            // so a plug-in reporting 2.12.1 or 2.11.0 does not count.
            var plotPlugIn = new DMCodeNumber(2, 12, 0);
            // Stops at the first match; duplicates or other plug-ins in the list do not affect the
            // result.
            foreach (DocumentStructureUpdatePlugIn plugIn in updatePlugIns)
            {
                if (plotPlugIn.Equals(plugIn.DataModelCode))
                {
                    // On success no message is reported, so callers can treat a null errorMessage
                    // as "nothing to show".
                    errorMessage = null;
                    return true;
                }
            }

            // Reached when no plug-in matched, including for an empty list; the caller receives a
            // localized resource text.
            errorMessage = Resources.PlotExtensionNotFound;
            return false;
        }

        /// <summary>
        /// Checks if the module is available for the given database.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier which need to be checked for the module availability.</param>
        /// <returns>
        /// <c>true</c>, if the module is avaliable for the database, The connection identifier is already set. Do not reset in this method.
        /// <c>false</c>, otherwise.
        /// </returns>
        /// <remarks>
        /// The connection identifier of this plug-in is attached before calling this method.
        /// </remarks>
        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // The identifier is attached before this call, so only its EnterpriseMode flag
            // decides; any non-enterprise connection makes the module unavailable.
            return connectionIdentifier.EnterpriseMode;
        }

        /// <summary>
        /// Give the preferred unit for the measuring unit type.
        /// </summary>
        /// <param name="unitType">Type of the unit.</param>
        /// <returns>The unit or null if no preferred unit could be found</returns>
        public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
        {
            // Only length and area have a preference; any other unit type falls through to null,
            // meaning no preferred unit.
            switch (unitType)
            {
                case MeasuringUnitType.Length:
                    return MeasuringUnit.Meter;
                case MeasuringUnitType.Area:
                    return MeasuringUnit.SquareMeter;
            }
            return null;
        }

        /// <summary>
        /// Gets the data model file.
        /// </summary>
        /// <param name="xmlStructureUpdateFile">the data model as a FileInfo. If null, <paramref name="fullQualifiedXmlStructureUpdateResourceName"/> will be the preferred option</param>
        /// <param name="fullQualifiedXmlStructureUpdateResourceName">the full qualified resource name of the resource to be loaded</param>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // Leaving the FileInfo null means the model is read from the assembly's embedded
            // resource rather than from a file on disk.
            xmlStructureUpdateFile = null;
            // The resource name is built from this type's namespace, e.g.
            // "BELDERIX.IM.CH.LandCH.DataModel.LandCHDataModel.genx". Moving the class to another
            // namespace means the embedded .genx file must follow, or the lookup no longer
            // matches.
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + ".LandCHDataModel.genx";
        }

        /// <summary>
        /// Gets the available versions.
        /// </summary>
        /// <returns>all available versions</returns>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // Each entry pairs a target version, a localized description and the update delegate
            // run for that version; delegates are either static CreateOrUpdate-style methods or
            // instance methods of this class that take the DocumentStructure being updated.
            List<DocumentStructureUpdateVersionBase> structureVersions = new List<DocumentStructureUpdateVersionBase>
            {
                new DocumentStructureUpdateVersion(new Version(1, 0, 2), Resources.Version10002Description, CreateOrReplaceReferenceRows.CreateOrUpdate),
				new DocumentStructureUpdateVersion(new Version(4, 0, 2), Resources.Version40002Description, CreateOrReplacePositionFinders.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new Version(4, 0, 5), Resources.Version40005Description, CreateOrReplaceTbGnRedirectRows.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new Version(4, 0, 6), Resources.Version40006Description, CreateOrReplaceSettingsRegenerateLabel.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new Version(4, 0, 11), Resources.Version40011Description, this.UpdateCaptions40011),
                new DocumentStructureUpdateVersion(new Version(6, 0, 5), Resources.Version60005Description, CreateFeatureRules.DropMissingFeatureRules),
                new DocumentStructureUpdateVersion(new Version(6, 0, 9), Resources.Version60009Description, this.UpdateSettings60009),
                new DocumentStructureUpdateVersion(new Version(8, 0, 0), Resources.Version80000Description, CreateFeatureRules.Create),
                new DocumentStructureUpdateVersion(new Version(8, 0, 2), Resources.Version80002Description, CreateFeatureRules.DeactivateCheckPointIsOnLine),

                new DocumentStructureUpdateVersion(new Version(21, 0, 0), Resources.Version210000Description, Version210000.SetVersion),

                new DocumentStructureUpdateVersion(new Version(21, 0, 1), Resources.Version60004Description, CreateOrReplaceWorkflows.CreateOrUpdate),

                new DocumentStructureUpdateVersion(new Version(22, 0, 0), Resources.Version220000Description, Version220000.SetVersion),
                
            };

            try
            {
                // Extra update steps gathered at runtime are appended after the fixed entries
                // above, so the returned collection holds both.
                List<DocumentStructureUpdateVersionBase> customUpdateClasses = CollectAllStructureUpdateClasses();
                structureVersions.AddRange(customUpdateClasses);
            }

            catch (Exception ex)
            {
                // The message is written to the console before `throw;` rethrows the same
                // exception with its stack trace, so the caller still sees the failure and no
                // partial list is returned.
                Console.Write(ex.Message);
                throw;
            }


            return structureVersions;
        }

        /// <summary>
        /// Attach before and after events to the versions of the data model, which require further adjustments.
        /// </summary>
        /// <param name="versionEvents">full version events</param>
        protected override void AttachVersionEvents(IDictionary<System.Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            GetCurrentVersion();
            // The dictionary indexer needs each of these version keys to exist; reading a version
            // that is not in the dictionary fails instead of silently skipping the handler.
            versionEvents[new System.Version(1, 0, 0)].BeforeStructureUpdate += V10000_BeforeStructureUpdate;
            // Version 3.0.2 gets both a before and an after handler; the before handler installs
            // feature class hooks that the after handler removes, so the two must stay attached as
            // a pair.
            versionEvents[new System.Version(3, 0, 2)].BeforeStructureUpdate += V30002_BeforeStructureUpdate;
            versionEvents[new System.Version(3, 0, 2)].AfterStructureUpdate += V30002_AfterStructureUpdate;
            // The remaining versions only need post-processing once their structure has been
            // applied.
            versionEvents[new System.Version(4, 0, 7)].AfterStructureUpdate += V40007_AfterStructureUpdate;
			versionEvents[new System.Version(5, 0, 1)].AfterStructureUpdate += V50001_AfterStructureUpdate;
            versionEvents[new System.Version(6, 0, 1)].AfterStructureUpdate += V60001_AfterStructureUpdate;
            versionEvents[new System.Version(7, 0, 2)].AfterStructureUpdate += V70002_AfterStructureUpdate;
            versionEvents[new System.Version(8, 0, 1)].AfterStructureUpdate += V80001_AfterStructureUpdate;
        }

        #region Version 1
        /// <summary>
        /// AddColumn IS_MAINTENANCE in TB_JOB
        /// </summary>
        private void V10000_BeforeStructureUpdate(object sender, EventArgs e)
        {
            // add utility-job info
            ((DocumentStructure)sender).AddColumn("TB_JOB", "IS_MAINTENANCE", DataType.ManagedFloat, 1, 0, false, 0);
            // Rebuilds the job package once TB_JOB carries the new IS_MAINTENANCE column added
            // just above.
            TBConnection.Jobs.ReCompileJobPackage();
        }
        #endregion

        #region Version 3
        /// <summary>
        /// Feature class names whose removal is cancelled while the 3.0.2 update runs; the match is
        /// an exact, case-sensitive string comparison, so a differently cased name would not be
        /// protected.
        /// </summary>
        private static List<string> V30002_fcnames = new List<string>
        {
              "LM_AD_MUNICIP_BOUNDARY",
              "LM_AD_MUNICIP_BOUNDARY_L",
              "LM_BU_BUILD_BUILD_INSUR",
              "LM_BU_BUILD_INSURANCE_TBL",
              "LM_BU_BUILD_INSUR_TBL_L",
              "LM_BU_HOUSE_DESCRIPTION",
              "LM_BU_HOUSE_ENTRANCE",
              "LM_BU_HOUSE_ENTRANCE_TBL",
              "LM_BU_HOUSE_NAME",
              "LM_BU_HOUSE_NAME_TBL",
              "LM_BU_HOUSE_NAME_TBL_L",
              "LM_LC_CLASSIFICATION",
              "LM_LC_OBJECT_NAME",
              "LM_LC_OBJECT_NAME_TBL",
              "LM_LC_OBJECT_NUMBER",
              "LM_LC_OBJECT_NUMBER_TBL",
              "LM_LC_SYMBOL",
              "LM_LO_LOCALITY",
              "LM_LO_LOCALITY_NAME",
              "LM_LO_LOCALITY_NAME_TBL",
              "LM_LO_LOCATION_NAME",
              "LM_LO_LOCATION_NAME_TBL",
              "LM_LO_LOCATION_NAME_TBL_L",
              "LM_LO_NAMED_AREA",
              "LM_LO_NPA6",
              "LM_LO_ROAD_CLASSIFICATION",
              "LM_LO_ROAD_SECTION",
              "LM_LO_TARGET_POINT",
              "LM_LO_TARGET_POINT_TBL",
              "LM_LO_WAY",
              "LM_OW_DPR",
              "LM_OW_DPR_TBL",
              "LM_OW_DPR_TBL_L",
              "LM_OW_DPR_L",
              "LM_OW_DPR_PROJ",
              "LM_OW_DPR_PROJ_TBL",
              "LM_OW_DPR_PROJ_TBL_L",
              "LM_OW_DPR_PROJ_L",
              "LM_OW_MINE",
              "LM_OW_MINE_L",
              "LM_OW_MINE_PROJ",
              "LM_OW_MINE_PROJ_L",
              "LM_OW_PROP_ADDRESS_PROJ",
              "LM_OW_PROPERTY_ADDRESS",
              "LM_OW_REAL_ESTATE",
              "LM_OW_REAL_ESTATE_TBL",
              "LM_OW_REAL_ESTATE_TBL_L",
              "LM_OW_REAL_ESTATE_L",
              "LM_OW_RE_PROJ",
              "LM_OW_RE_PROJ_TBL",
              "LM_OW_RE_PROJ_TBL_L",
              "LM_OW_RE_PROJ_L",
              "LM_PA_OBJECT_NAME_PROJ",
              "LM_PA_OBJ_NAME_PROJ_TBL",
              "LM_PA_OBJECT_NUMBER_PROJ",
              "LM_PA_OBJ_NUMBER_PROJ_TBL",
              "LM_PA_SURFACE_PROJ",
              "LM_PA_SURFACE_PROJ_L",
              "LM_PA_SYMBOL_PROJ",
              "LM_PI_LINE_ELEMENT",
              "LM_PI_POINT_ELEMENT",
              "LM_PI_SIGNAL_POINT",
              "LM_PI_SIGNAL_POINT_TBL",
              "LM_PI_SINGLE_POINT",
              "LM_PI_SINGLE_POINT_TBL",
              "LM_PI_SURFACE_ELEMENT",
              "LM_PI_SURFACE_ELEMENT_L",
              "LM_PL_PLAN_GEOMETRY",
              "LM_PL_PLAN_GEOMETRY_L",
              "LM_SE_LINE_ELEMENT",
              "LM_SE_POINT_ELEMENT",
              "LM_SE_SURFACE_ELEMENT",
              "LM_SO_LINE_ELEMENT",
              "LM_SO_OBJECT_NAME",
              "LM_SO_OBJECT_NAME_TBL",
              "LM_SO_OBJECT_NUMBER",
              "LM_SO_OBJECT_NUMBER_TBL",
              "LM_SO_OBJECT_NUMBER_TBL_L",
              "LM_SO_POINT_ELEMENT",
              "LM_SO_SURFACE_ELEMENT",
              "LM_SO_SURFACE_ELEMENT_L",
              "LM_SO_SYMBOL",
        };

        /// <summary>
        /// Names that are forced to be created as views, not tables, while the 3.0.2 update adds
        /// feature classes; matched exactly and case-sensitively like the list above.
        /// </summary>
        private static List<string> V30002_viewnames = new List<string>
        {
              "LM_V_DSP_ACP_TBL",
              "LM_V_DSP_BOUNDARYP_TBL",
              "LM_V_DSP_LC_HOUSE_ENT_TBL",
              "LM_V_DSP_LC_HOUSE_INS_TBL",
              "LM_V_DSP_LC_HOUSENAME_TBL",
              "LM_V_DSP_LC_OBJ_NAME_TBL",
              "LM_V_DSP_PCP_TBL",
              "LM_V_DSP_PROPERTY_TBL",
              "LM_V_DSP_SO_HOUSE_ENT_TBL",
              "LM_V_DSP_SO_HOUSE_INS_TBL",
              "LM_V_DSP_SO_HOUSENAME_TBL",
              "LM_V_DSP_SO_OBJ_NAME_TBL",
        };


        /// <summary>
        /// create compounds for surface elements with plgon geometries
        /// </summary>
        private void V30002_BeforeStructureUpdate(object sender, EventArgs e)
        {
            // Converts only when the class exists and is still Basic, so running this again on a
            // class that is already compound does nothing.
            if ((TBConnection.FeatureClasses.Contains("LM_SE_SURFACE_ELEMENT")) &&
                 (TBConnection.FeatureClasses["LM_SE_SURFACE_ELEMENT"].Type == FeatureClassType.Basic))
            {
                TBConnection.FeatureClasses["LM_SE_SURFACE_ELEMENT"].ConvertToCompoundFeatureClass();
                // Metadata is reloaded after the conversion so that the lookups below, including
                // the _L class, see the new compound structure.
                TBConnection.LoadMetaTables(false);

                // The _L class is job-enabled only when the connection itself uses jobs, the class
                // exists and it is not job-enabled yet; otherwise it is left as is.
                if ((TBConnection.IsJobEnabled) &&
                    (TBConnection.FeatureClasses.Contains("LM_SE_SURFACE_ELEMENT_L")) &&
                    (!TBConnection.FeatureClasses["LM_SE_SURFACE_ELEMENT_L"].IsJobEnabled))
                {
                    TBConnection.FeatureClasses["LM_SE_SURFACE_ELEMENT_L"].JobEnable();
                }
            }


            // These subscriptions stay active for the whole 3.0.2 structure update and are
            // detached again in V30002_AfterStructureUpdate.
            TBConnection.FeatureClasses.Removing += V30002_FeatureClasses_Removing;
            TBConnection.FeatureClasses.Adding += V30002_FeatureClasses_Adding;

        }
        

        /// <summary>
        /// suppress the smartRemove for the tables not created yet from the datamodel
        /// </summary>
        private void V30002_FeatureClasses_Removing(object sender, FeatureClassCancelEventArgs e)
        {
            // Cancelling the event keeps a listed feature class from being removed during the
            // update; names not in the list are removed normally.
            if (V30002_fcnames.Contains(e.FeatureClass.Name))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// make sure that the tables to be created will be views
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void V30002_FeatureClasses_Adding(object sender, FeatureClassCancelEventArgs e)
        {
            if (V30002_viewnames.Contains(e.FeatureClass.Name))
            {
                // The type is changed on the class being added, before it is created, so a listed
                // name ends up as a view instead of a table.
                e.FeatureClass.Type = FeatureClassType.View;
            }
        }

        /// <summary>
        /// updates intersection properties, add 'old' and 'new' fields to estateinfo
        /// </summary>
        private void V30002_AfterStructureUpdate(object sender, EventArgs e)
        {
            // The framework's sender is cast to DocumentStructure; any other sender type would
            // throw an InvalidCastException here.
            DocumentStructure updateHelper = (DocumentStructure)sender;
            // Intersection captions and job states are refreshed while the 3.0.2 hooks are still
            // attached; the hooks are removed only afterwards.
            UpdateIntersectionProperties(updateHelper, VersionGraph, DataModelResourceTranslator);
            // Detaching here ends the window opened in V30002_BeforeStructureUpdate, so later
            // versions can remove tables and create feature classes without these overrides.
            TBConnection.FeatureClasses.Removing -= V30002_FeatureClasses_Removing;
            TBConnection.FeatureClasses.Adding -= V30002_FeatureClasses_Adding;

            //Add extra columns to LM_IS_ESTATE_OLDNEW
            updateHelper.AddColumn("LM_IS_ESTATE_OLDNEW", "PRIM_4", DataType.ManagedFloat, 20, 8);
            // The _4 to _6 columns are added with 20 and 8, while the _7 columns below get 10 and
            // 0; the SEC_ columns mirror the PRIM_ ones.
            updateHelper.AddColumn("LM_IS_ESTATE_OLDNEW", "PRIM_5", DataType.ManagedFloat, 20, 8);
            updateHelper.AddColumn("LM_IS_ESTATE_OLDNEW", "PRIM_6", DataType.ManagedFloat, 20, 8);
            updateHelper.AddColumn("LM_IS_ESTATE_OLDNEW", "PRIM_7", DataType.ManagedFloat, 10, 0);
            updateHelper.AddColumn("LM_IS_ESTATE_OLDNEW", "SEC_4", DataType.ManagedFloat, 20, 8);
            updateHelper.AddColumn("LM_IS_ESTATE_OLDNEW", "SEC_5", DataType.ManagedFloat, 20, 8);
            updateHelper.AddColumn("LM_IS_ESTATE_OLDNEW", "SEC_6", DataType.ManagedFloat, 20, 8);
            updateHelper.AddColumn("LM_IS_ESTATE_OLDNEW", "SEC_7", DataType.ManagedFloat, 10, 0);
            
        }
        #endregion

        #region Version 4
        /// <summary>
        /// redefinition of LM_V_DSP_GEOBAU_01219_TBL and LM_V_DSP_GEOBAU_01329_TBL as views
        /// </summary>
        private void V40007_AfterStructureUpdate(object sender, EventArgs e)
        {
            // Turns two already existing display classes into views; a class that is not found is
            // skipped.
            FeatureClasses featureClasses = TBConnection.FeatureClasses;

            FeatureClass fc = featureClasses["LM_V_DSP_GEOBAU_01219_TBL"];
            if (fc != null)
            {
                fc.Type = FeatureClassType.View;
                // Update writes the changed Type back; without it the view type would only exist
                // in memory.
                fc.Update();
            }

            // Same treatment for the second class, independently of whether the first one existed.
            fc = featureClasses["LM_V_DSP_GEOBAU_01329_TBL"];
            if (fc != null)
            {
                fc.Type = FeatureClassType.View;
                fc.Update();
            }
        }
        #endregion

        #region Version 4.0.11
        /// <summary>
        /// Update captions for 4.0.11
        /// </summary>
        private void UpdateCaptions40011(DocumentStructure updateHelper)
        {
            //Update domain labels
            UpdateLabelDefName(1200);
            // Each label id becomes a resource key such as "lblDef1201Name"; a label that does not
            // exist or has no translation is left unchanged.
            UpdateLabelDefName(1201);
            UpdateLabelDefName(1202);

            // Key built as "topic" plus the upper-cased name, here "topicLM_NUMBERING_DOMAIN".
            UpdateTopicCaption("LM_NUMBERING_DOMAIN");
            UpdateFeatureClassCaption("LM_ND_NUMBER_DOMAIN");

            UpdateFeatureClassCaption("LM_PA_SURFACE_PROJ");
            UpdateFeatureClassCaption("LM_PA_SURFACE_PROJ_L");

            // This caption is updated for every UI language; the domain updates in the block below
            // depend on the culture.
            UpdateDomainCaption("LM_PL_PLAN_SCALE_TBD");

            //only update captions for IT. French is correct.
            if (CultureInfo.CurrentUICulture.Parent.Name.Equals("it", StringComparison.InvariantCultureIgnoreCase))
            {
                // Runs only when the UI culture's parent is "it": for "it-CH" the parent is "it"
                // and matches, while a neutral "it" culture has the invariant culture as parent,
                // whose name is empty, so it does not match.
                UpdateDomainCaption("LM_CP_PCP_MARK_TBD");
                // Entry values use keys like "domainValueLM_CP_PCP_MARK_TBD_3": domain name
                // upper-cased, an underscore, then the entry id.
                UpdateDomainEntryValue("LM_CP_PCP_MARK_TBD", 3);

                UpdateDomainCaption("LM_CP_ACP_MARK_TBD");
                UpdateDomainEntryValue("LM_CP_ACP_MARK_TBD", 2);

                UpdateDomainCaption("LM_LC_CATEGORY_TBD");
                // Only the listed entry ids of this domain are retranslated; other entries keep
                // their current values.
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 11);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 19);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 60);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 67);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 68);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 69);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 70);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 72);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 73);

                // Each domain's caption is refreshed first, then its listed entries, all through
                // the same translator lookups.
                UpdateDomainCaption("LM_SO_OBJECT_CATEGORY_TBD");
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 52);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 54);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 77);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 90);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 92);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 100);

                UpdateDomainCaption("LM_OW_POINT_MARK_TBD");
                UpdateDomainEntryValue("LM_OW_POINT_MARK_TBD", 4);

                UpdateDomainCaption("LM_SO_LINETYPE_TBD");
                UpdateDomainEntryValue("LM_SO_LINETYPE_TBD", 32);
            }
        }
        #endregion

        #region Version 5
        /// <summary>
        /// This update changes the term "Drift" to "Stolleneingang", plus harmonizes the it translations
        /// </summary>
        private void V50001_AfterStructureUpdate(object sender, EventArgs e)
        {
            // Unlike the 4.0.11 and 6.0.1 steps, these entry updates run for every UI language;
            // each one is skipped when its domain, entry or translation is missing.
            UpdateDomainEntryValue("LM_CP_PCP_MARK_TBD", 27);
            UpdateDomainEntryValue("LM_CP_PCP_MARK_TBD", 28);
            UpdateDomainEntryValue("LM_CP_PCP_MARK_TBD", 29);
            UpdateDomainEntryValue("LM_CP_PCP_MARK_TBD", 30);

            // Keys resolve e.g. to "domainValueLM_CP_PROTECTIONTYPE_TBD_10".
            UpdateDomainEntryValue("LM_CP_PROTECTIONTYPE_TBD", 10);
            UpdateDomainEntryValue("LM_CP_PROTECTIONTYPE_TBD", 11);

            UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 81);
            UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 82);

            UpdateDomainEntryValue("LM_OW_POINT_MARK_TBD", 16);
            UpdateDomainEntryValue("LM_OW_POINT_MARK_TBD", 17);
            UpdateDomainEntryValue("LM_OW_POINT_MARK_TBD", 18);
            UpdateDomainEntryValue("LM_OW_POINT_MARK_TBD", 19);

            // Line type entries 41 and 42 are retranslated in the same way.
            UpdateDomainEntryValue("LM_SO_LINETYPE_TBD", 41);
            UpdateDomainEntryValue("LM_SO_LINETYPE_TBD", 42);

            UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 106);
            UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 107);
            UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 108);
            UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 109);
        }
        #endregion

        #region Version 6
        /// <summary>
        /// After the 6.0.1 structure is applied, refreshes entry 83 of LM_LC_CATEGORY_TBD for every
        /// culture and, only for a French parent UI culture, a longer set of entries across several
        /// domains; each call changes nothing if the domain, entry or resource key is missing.
        /// </summary>
        private void V60001_AfterStructureUpdate(object sender, EventArgs e)
        {
            // Applied regardless of the UI culture, before the culture check.
            UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 83);

            //only update captions for FR. Italian is correct.
            if (CultureInfo.CurrentUICulture.Parent.Name.Equals("fr", StringComparison.InvariantCultureIgnoreCase))
            {
                // Reached only when CurrentUICulture.Parent.Name is "fr", e.g. for "fr-CH"; other
                // cultures keep their current values for all entries below.
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 5);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 6);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 29);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 51);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 65);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 85);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 86);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 87);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 89);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 97);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 98);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 99);
                UpdateDomainEntryValue("LM_SO_OBJECT_CATEGORY_TBD", 105);

                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 20);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 22);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 27);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 28);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 29);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 30);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 31);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 32);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 33);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 34);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 35);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 36);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 37);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 38);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 39);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 53);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 55);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 56);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 58);
                UpdateDomainEntryValue("LM_LC_CATEGORY_TBD", 59);

                // Building categories follow the same key scheme, e.g.
                // "domainValueLM_BU_BUILDING_CATEGORY_TBD_3".
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 3);
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 5);
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 28);
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 30);
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 41);
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 42);
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 43);
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 45);
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 46);
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 47);
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 48);
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 49);
                UpdateDomainEntryValue("LM_BU_BUILDING_CATEGORY_TBD", 50);

                UpdateDomainEntryValue("LM_LC_LINETYPE_TBD", 2);
                UpdateDomainEntryValue("LM_LC_LINETYPE_TBD", 4);
                UpdateDomainEntryValue("LM_LC_LINETYPE_TBD", 25);

                UpdateDomainEntryValue("LM_OW_PROP_CATEGORY_TBD", 2);
                UpdateDomainEntryValue("LM_OW_PROP_CATEGORY_TBD", 3);
                UpdateDomainEntryValue("LM_OW_PROP_CATEGORY_TBD", 4);
                UpdateDomainEntryValue("LM_OW_PROP_CATEGORY_TBD", 5);
                UpdateDomainEntryValue("LM_OW_PROP_CATEGORY_TBD", 9);
                UpdateDomainEntryValue("LM_OW_PROP_CATEGORY_TBD", 10);
                UpdateDomainEntryValue("LM_OW_PROP_CATEGORY_TBD", 11);

                UpdateDomainEntryValue("LM_PL_ISLAND_TYPE_TBD", 2);
                UpdateDomainEntryValue("LM_PL_ISLAND_TYPE_TBD", 3);

                UpdateDomainEntryValue("LM_PL_CROSSHAIRTYPE_TBD", 3);

                UpdateDomainEntryValue("LM_OW_RE_LINETYPE_TBD", 7);

                // Single or few entries per domain are still looked up one by one; a missing id
                // just skips that call.
                UpdateDomainEntryValue("LM_LO_NUMBERING_PRINCIP_TBD", 2);
                UpdateDomainEntryValue("LM_LO_NUMBERING_PRINCIP_TBD", 6);

                UpdateDomainEntryValue("LM_TEXTSTYLE_TBD", 4);

                UpdateDomainEntryValue("LM_PL_DESCRIPTIONTYPE_TBD", 3);
                UpdateDomainEntryValue("LM_PL_DESCRIPTIONTYPE_TBD", 4);
                UpdateDomainEntryValue("LM_PL_DESCRIPTIONTYPE_TBD", 5);
                UpdateDomainEntryValue("LM_PL_DESCRIPTIONTYPE_TBD", 6);
                UpdateDomainEntryValue("LM_PL_DESCRIPTIONTYPE_TBD", 7);
                UpdateDomainEntryValue("LM_PL_DESCRIPTIONTYPE_TBD", 8);
                UpdateDomainEntryValue("LM_PL_DESCRIPTIONTYPE_TBD", 15);
                UpdateDomainEntryValue("LM_PL_DESCRIPTIONTYPE_TBD", 16);
                UpdateDomainEntryValue("LM_PL_DESCRIPTIONTYPE_TBD", 17);

                UpdateDomainEntryValue("LM_SO_LINETYPE_TBD", 4);
                UpdateDomainEntryValue("LM_SO_LINETYPE_TBD", 7);
                UpdateDomainEntryValue("LM_SO_LINETYPE_TBD", 21);
                UpdateDomainEntryValue("LM_SO_LINETYPE_TBD", 27);
                UpdateDomainEntryValue("LM_SO_LINETYPE_TBD", 31);

                UpdateDomainEntryValue("LM_LO_STATE_TBD", 6);

                // Last entry of the French-only block.
                UpdateDomainEntryValue("LM_VALIDITY_TBD", 6);
            }
        }
        #endregion

        #region 6.0.9 update settings entry from AUTODESK.LANDCH.EGRID to BELDERIX.IM.CH.LANDCH.EGRID
        /// <summary>
        /// Updates the settings entry from AUTODESK.LANDCH.EGRID to BELDERIX.IM.CH.LANDCH.EGRID
        /// </summary>
        private void UpdateSettings60009(DocumentStructure updateHelper) 
        {
            // The command is created on the connection of the structure being updated and disposed
            // by the using block after the statement runs.
            using (Command c = updateHelper.TBConnection.CreateCommand())
            {
                // Only rows still holding the old theme value change; running the statement a
                // second time matches no rows and changes nothing.
                c.CommandText = "update TB_SETTINGS set ITEMTHEMA = 'BELDERIX.IM.CH.LANDCH.EGRID' where ITEMTHEMA='AUTODESK.LANDCH.EGRID'";
                c.ExecuteNonQuery();
            }
        }
        #endregion

        #region Version 7
        /// <summary>
        /// redefinition of LM_V_DSP_GEOBAU_01229_TBL as a view
        /// </summary>
        private void V70002_AfterStructureUpdate(object sender, EventArgs e)
        {
            // Single class turned into a view; if the lookup finds nothing the step does nothing.
            FeatureClass fc = TBConnection.FeatureClasses["LM_V_DSP_GEOBAU_01229_TBL"];
            if (fc != null)
            {
                fc.Type = FeatureClassType.View;
                // Persists the type change just as in the 4.0.7 handler.
                fc.Update();
            }
        }
        #endregion

        #region Version 8
        /// <summary>
        /// updates the intersectioncaptions of the detection layers
        /// </summary>
        private void V80001_AfterStructureUpdate(object sender, EventArgs e)
        {
            // Reuses the same intersection refresh as the 3.0.2 after-handler, now against the
            // graph and translator at this point of the update.
            DocumentStructure updateHelper = (DocumentStructure)sender;
            UpdateIntersectionProperties(updateHelper, VersionGraph, DataModelResourceTranslator);
        }
        #endregion

        #region Version figures out
        /// <summary>
        /// Calls Update on every intersection of the connection in turn; the version graph and
        /// translator arguments are not read by this method.
        /// </summary>
        internal void UpdateIntersectionPropertiesNew(DocumentStructure updateHelper, VersionGraph versiongraph, ResourceTranslator resxtranslator)
        {
            foreach (Intersection intersection in updateHelper.TBConnection.Intersections)
            {
                intersection.Update();
            }
        }

        /// <summary>
        /// Static so it can be called with any DocumentStructure, graph and translator; the 3.0.2
        /// and 8.0.1 handlers pass this plug-in's VersionGraph and DataModelResourceTranslator.
        /// </summary>
        internal static void UpdateIntersectionProperties(DocumentStructure updateHelper, VersionGraph versiongraph, ResourceTranslator resxtranslator)
        {

            // Intersections are taken from the full version node of the graph, so every
            // intersection the data model defines is visited, not just those of one version.
            UpdateVersionNode fullVersion = versiongraph.GetFullVersion(false, false, false);

            // One parameterized command is built once and reused for each intersection by changing
            // only the parameter values.
            using (Command comm = updateHelper.TBConnection.CreateCommand())
            {
                //
                // Update the caption of the existing intersections including registration of job state.
                //
                comm.CommandText = "update TB_INTERSECTION set CAPTION = :caption where ID = :id";

                // Named parameters use the ":name" form that the statement above refers to;
                // caption is a string, id a 32-bit integer.
                DataParameter parameterCaption = new DataParameter("caption", DbDataType.String, System.Data.ParameterDirection.Input);
                comm.Parameters.Add(parameterCaption);

                DataParameter parameterID = new DataParameter("id", DbDataType.ManagedInteger32, System.Data.ParameterDirection.Input);
                comm.Parameters.Add(parameterID);

                // Graph nodes are matched to existing intersections by name.
                foreach (IntersectionNode intersectionNode in fullVersion.Intersections)
                {
                    // An intersection defined by the data model but not present in the database is
                    // skipped, so nothing is created here.
                    Intersection lmIntersection = updateHelper.TBConnection.Intersections[intersectionNode.Name];
                    if (lmIntersection != null)
                    {
                        // Job states come from the data model node and are written by the Update
                        // call that follows.
                        lmIntersection.JobStates = intersectionNode.ExecuteInJobStates;

                        //Update metadata to write job states
                        lmIntersection.Update();

                        // The node caption is treated as a resource reference and translated
                        // before being written.
                        parameterCaption.Value = resxtranslator.GetLocalizedString(intersectionNode.Caption);
                        // The row is addressed by the database ID of the found intersection, not
                        // by its name.
                        parameterID.Value = lmIntersection.ID;
                        // Runs once per matched intersection, after Update, so the translated
                        // caption is the last thing written to that row in this loop.
                        comm.ExecuteNonQuery();
                    }   
                }
            }
        }
        #endregion

        //Bietet die Moeglichkeit die Beschriftung von einem Label anzupassen, z.b. veraendert sich die Beschriftung ergaenzenzd zur Wechselsprache.
        private void UpdateLabelDefName(long labelId)
        {
            // A label id that does not exist leaves everything unchanged.
            if (TBConnection.LabelDefs.Contains(labelId))
            {
                LabelDef labelDef = TBConnection.LabelDefs[labelId];

                ResourceElement resourceElement = new ResourceElement();
                // Key example: labelId 1200 gives "lblDef1200Name".
                resourceElement.Key = string.Format("lblDef{0}Name", labelId.ToString());

                string translateText = null;
                // Name and Update are applied only when the translator finds the key; without a
                // translation the label keeps its current name.
                if (DataModelResourceTranslator.TryGetLocalizedString(resourceElement, ref translateText))
                {
                    labelDef.Name = translateText;
                    labelDef.Update();
                }
            }
        }

        //Bietet die Moeglichkeit die Beschriftung von einem Topic (Menueeintrag) anzupassen, z.b. veraendert sich die Beschriftung ergaenzenzd zur Wechselsprache.
        private void UpdateTopicCaption(string topicName)
        {
            // Only existing topics are touched; a missing topic is a silent no-op.
            if (TBConnection.Topics.Contains(topicName))
            {
                Topic topic = TBConnection.Topics[topicName];

                ResourceElement resourceElement = new ResourceElement();
                // The name is upper-cased before building the key, so "lm_numbering_domain" and
                // "LM_NUMBERING_DOMAIN" both look up "topicLM_NUMBERING_DOMAIN".
                resourceElement.Key = string.Format("topic{0}", topicName.ToUpper());

                string translateText = null;
                // Caption and Update are set only when a translation exists.
                if (DataModelResourceTranslator.TryGetLocalizedString(resourceElement, ref translateText))
                {
                    topic.Caption = translateText;
                    topic.Update();
                }
            }
        }

        //Bietet die Moeglichkeit die Beschriftung von einem Thema (FeatureClass) anzupassen, z.b. veraendert sich die Beschriftung ergaenzenzd zur Wechselsprache.
        private void UpdateFeatureClassCaption(string featureClassName)
        {
            // A feature class that is not present is skipped without error.
            if (TBConnection.FeatureClasses.Contains(featureClassName))
            {
                FeatureClass fc = TBConnection.FeatureClasses[featureClassName];

                ResourceElement resourceElement = new ResourceElement();
                // Key example: "LM_PA_SURFACE_PROJ" gives "fcLM_PA_SURFACE_PROJ".
                resourceElement.Key = string.Format("fc{0}", featureClassName.ToUpper());

                string translateText = null;
                // Without a translation for the key the caption stays as it is and nothing is
                // written.
                if (DataModelResourceTranslator.TryGetLocalizedString(resourceElement, ref translateText))
                {
                    fc.Caption = translateText;
                    fc.Update();
                }
            }
        }

        //Bietet die Moeglichkeit die Beschriftung von einem Attribut (Domain) anzupassen, z.b. veraendert sich die Beschriftung ergaenzenzd zur Wechselsprache.
        private void UpdateDomainCaption(string domainName)
        {
            // A domain that does not exist leaves everything unchanged.
            if (TBConnection.Domains.Contains(domainName))
            {
                Domain domain = TBConnection.Domains[domainName];

                ResourceElement resourceElement = new ResourceElement();
                // Key example: "LM_PL_PLAN_SCALE_TBD" gives "domainLM_PL_PLAN_SCALE_TBD".
                resourceElement.Key = string.Format("domain{0}", domainName.ToUpper());

                string translateText = null;
                // Caption and Update follow only a successful lookup.
                if (DataModelResourceTranslator.TryGetLocalizedString(resourceElement, ref translateText))
                {
                    domain.Caption = translateText;
                    domain.Update();
                }
            }
        }

        //Bietet die Moeglichkeit die Beschriftung von einem Attributwert (DomainEntry) anzupassen, z.b. veraendert sich die Beschriftung ergaenzenzd zur Wechselsprache.
        private void UpdateDomainEntryValue(string domainName, long domainEntryId)
        {
            // Both the domain and the entry id must exist; if either is missing the call does
            // nothing.
            if (TBConnection.Domains.Contains(domainName))
            {
                Domain domain = TBConnection.Domains[domainName];

                if (domain.Entries.Contains(domainEntryId))
                {
                    DomainEntry domainEntry = domain.Entries[domainEntryId];

                    ResourceElement resourceElement = new ResourceElement();
                    // Key example: domain "LM_SO_LINETYPE_TBD" with id 32 gives
                    // "domainValueLM_SO_LINETYPE_TBD_32".
                    resourceElement.Key = string.Format("domainValue{0}_{1}", domainName.ToUpper(), domainEntryId.ToString());

                    string translateText = null;
                    // The entry's Value is replaced by the translated text and saved only when the
                    // key is found; otherwise the entry keeps its current value.
                    if (DataModelResourceTranslator.TryGetLocalizedString(resourceElement, ref translateText))
                    {
                        domainEntry.Value = translateText;
                        domainEntry.Update();
                    }
                }
            }
        }
    }
}
