/*
 * Registers a fixed set of job templates on the connection held by a DocumentStructure, each with
 * its own list of feature class names. CreateOrUpdate walks nine codes in array order, and a
 * switch turns each code into a template name from the project resources and a copy of that code's
 * layer list. The template is fetched by name if the connection already has it, otherwise created
 * and added. Each listed feature class is then looked up and attached, and the template is written
 * back with Update. One try block covers the whole loop, so the first failure ends the run and is
 * reported only as an info message.
 */
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Update;
using System;
using System.Linq;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    /// <summary>
    /// Holds no fields, so nothing carries over between calls; running it again repeats the same
    /// lookups and additions against whatever templates the connection holds at that time.
    /// </summary>
    internal static class CreateOrUpdateJobTemplates
    {

        /// <summary>
        /// Erstellen, ergänzen, aktualisieren der JobTemplates
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            // The try spans every template rather than each one separately: an exception in any
            // step skips all codes after the failing one, and templates already passed to Update
            // earlier in the loop are not revisited. The catch takes no exception variable, so the
            // cause is discarded, and exceptions from the loop do not reach the caller.
            try
            {
                #region CP
                // The processing order of the templates follows this array, CP first and MD last.
                // Every entry needs a matching case in the switch below; a code without one
                // reaches the default branch and ends the run through the catch. Adding a template
                // means adding a code here, a layer array, a case and a resource string.
                var names = new[] {
                        "CP",
                        "OW",
                        "LC",
                        "AD",
                        "PA",
                        "MJ",
                        "MO",
                        "MF",
                        "MD",

                };

                // Layer list for the CP code. Its entries are feature class names used verbatim as
                // keys into TBConnection.FeatureClasses, so their spelling must match exactly.
                // Names repeat across lists: LM_AD_MUTPERIMETER and LM_CP_ACP are also in the OW,
                // LC and PA lists, so one feature class can belong to several templates.
                var touchedLayers = new[]
                {
                		   "LM_AD_MUTPERIMETER",
                		   "LM_CP_ACP",
                		   "LM_CP_ACP_TBL",
                		   "LM_CP_PCP",
                		   "LM_CP_PCP_TBL",

                };
                #endregion

                #region OW
                // Layer list for the OW code. Besides the LM_AD, LM_CP and LM_OW layers, it ends
                // with five entries per prefix, carrying the suffixes TSUR, TISL, TSER, TCEN and
                // TEDG. The loop attaches these like any other name, since it treats every entry
                // the same.
                var OWtouchedLayers = new[]
                {
                        "LM_AD_CANTON_BOUNDARY",
                        "LM_AD_CANTON_BOUNDARY_L",
                        "LM_AD_COUNTRY_BOUNDARY",
                        "LM_AD_DISTRICT_BOUNDARY",
                        "LM_AD_DISTRICT_BOUNDARY_L",
                        "LM_AD_MUNICIPALITY",
                        "LM_AD_MUNICIPALITY_TBL",
                        "LM_AD_MUNICIP_BOUNDARY",
                        "LM_AD_MUNICIP_BOUNDARY_L",
                        "LM_AD_MUTPERIMETER",
                        "LM_CP_ACP",
                        "LM_CP_ACP_TBL",
                        "LM_CP_PCP",
                        "LM_CP_PCP_TBL",
                        "LM_OW_BOUNDARYPOINT",
                        "LM_OW_BOUNDARYPOINT_TBL",
                        "LM_OW_DPR",
                        "LM_OW_DPR_L",
                        "LM_OW_DPR_TBL",
                        "LM_OW_DPR_TBL_L",
                        "LM_OW_MINE",
                        "LM_OW_MINE_L",
                        "LM_OW_PROPERTY",
                        "LM_OW_PROPERTY_TBL",
                        "LM_OW_PROP_TBL_L",
                        "LM_OW_PROPERTY_DPR",
                        "LM_OW_REAL_ESTATE",
                        "LM_OW_REAL_ESTATE_TBL",
                        "LM_OW_REAL_ESTATE_TBL_L",
                        "LM_OW_REAL_ESTATE_L",
                        "LM_CANTON_TSUR",
                        "LM_CANTON_TISL",
                        "LM_CANTON_TSER",
                        "LM_CANTON_TCEN",
                        "LM_CANTON_TEDG",
                        "LM_DISTRICT_TSUR",
                        "LM_DISTRICT_TISL",
                        "LM_DISTRICT_TSER",
                        "LM_DISTRICT_TCEN",
                        "LM_DISTRICT_TEDG",
                        "LM_REAL_ESTATE_TSUR",
                        "LM_REAL_ESTATE_TISL",
                        "LM_REAL_ESTATE_TSER",
                        "LM_REAL_ESTATE_TCEN",
                        "LM_REAL_ESTATE_TEDG",
                        "LM_MUNICIPALITY_TSUR",
                        "LM_MUNICIPALITY_TISL",
                        "LM_MUNICIPALITY_TSER",
                        "LM_MUNICIPALITY_TCEN",
                        "LM_MUNICIPALITY_TEDG"
                };
                #endregion

                #region LC
                // Layer list for the LC code. It mixes LM_ and LMAG_ prefixes, for example
                // LMAG_LO_ROAD_SECTION_TBL. The prefix is part of the key, so each name is looked
                // up exactly as written, and if a lookup fails the shared catch ends the whole
                // run.
                var LCtouchedLayers = new[]
                {
                        "LM_AD_MUTPERIMETER",
                        "LM_BU_BUILD_BUILD_INSUR",
                        "LM_BU_BUILDING",
                        "LM_BU_BUILDING_TBL",
                        "LM_BU_BUILDING_INSURANCE",
                        "LM_BU_BUILD_INSURANCE_TBL",
                        "LM_BU_BUILD_INSUR_TBL_L",
                        "LM_BU_HOUSE_DESCRIPTION",
                        "LM_BU_HOUSE_ENTRANCE",
                        "LM_BU_HOUSE_ENTRANCE_TBL",
                        "LM_BU_HOUSE_NAME",
                        "LM_BU_HOUSE_NAME_TBL",
                        "LM_BU_HOUSE_NAME_TBL_L",
                        "LM_CP_ACP",
                        "LM_CP_ACP_TBL",
                        "LM_CP_PCP",
                        "LM_CP_PCP_TBL",
                        "LM_LC_CLASSIFICATION",
                        "LM_LC_CODE",
                        "LM_LC_OBJECT_NAME",
                        "LM_LC_OBJECT_NAME_TBL",
                        "LM_LC_OBJECT_NUMBER",
                        "LM_LC_OBJECT_NUMBER_TBL",
                        "LM_LC_SINGLE_POINT",
                        "LM_LC_SINGLE_POINT_TBL",
                        "LM_LC_SURFACE",
                        "LM_LC_SURFACE_L",
                        "LM_LC_SYMBOL",
                        "LM_LO_LOCALITY_NAME_TBL",
                        "LM_LO_LOCATION",
                        "LM_LO_LOCATION_NAME",
                        "LM_LO_LOCATION_NAME_TBL",
                        "LM_LO_LOCATION_NAME_TBL_L",
                        "LM_LO_NAMED_AREA",
                        "LM_LO_ROAD_CLASSIFICATION",
                        "LM_LO_ROAD_SECTION",
                        "LMAG_LO_ROAD_SECTION_TBL",
                        "LM_LO_TARGET_POINT",
                        "LM_LO_TARGET_POINT_TBL",
                        "LM_LO_WAY",
                        "LM_NA_LOCAL_NAME_TBL",
                        "LM_NA_NAMED_LOCALITY_TBL",
                        "LM_NA_PLACE_NAME_TBL",
                        "LM_OW_BOUNDARYPOINT_TBL",
                        "LM_OW_DPR_TBL",
                        "LM_OW_DPR_TBL_L",
                        "LM_OW_PROPERTY_TBL",
                        "LM_OW_PROP_TBL_L",
                        "LM_OW_REAL_ESTATE_TBL",
                        "LM_OW_REAL_ESTATE_TBL_L",
                        "LM_PA_OBJECT_NAME_PROJ",
                        "LM_PA_OBJ_NAME_PROJ_TBL",
                        "LM_PA_OBJECT_NUMBER_PROJ",
                        "LM_PA_OBJ_NUMBER_PROJ_TBL",
                        "LM_PA_PLANNING_PERMISSION",
                        "LM_PA_SURFACE_PROJ",
                        "LM_PA_SURFACE_PROJ_L",
                        "LM_PA_SYMBOL_PROJ",
                        "LM_PI_LINE_ELEMENT",
                        "LM_PI_MULTIPURPOSE_POINT",
                        "LM_PI_PIPE_OBJECT",
                        "LM_PI_PIPE_OBJECT_TBL",
                        "LM_PI_POINT_ELEMENT",
                        "LM_PI_SIGNAL_POINT",
                        "LM_PI_SIGNAL_POINT_TBL",
                        "LM_PI_SINGLE_POINT",
                        "LM_PI_SINGLE_POINT_TBL",
                        "LM_PI_SURFACE_ELEMENT",
                        "LM_PI_SURFACE_ELEMENT_L",
                        "LM_PL_PLAN_TBL",
                        "LM_PO_FOREST_LIMIT",
                        "LM_PO_FOREST_LIMIT_PROJ",
                        "LM_SE_LINE_ELEMENT",
                        "LM_SE_POINT_ELEMENT",
                        "LM_SE_SERVITUDE",
                        "LM_SE_SERVITUDE_TBL",
                        "LM_SE_SINGLE_POINT",
                        "LM_SE_SINGLE_POINT_TBL",
                        "LM_SE_SURFACE_ELEMENT",
                        "LM_SE_SURFACE_ELEMENT_L",
                        "LM_SO_CODE",
                        "LM_SO_LINE_ELEMENT",
                        "LM_SO_OBJECT_NAME",
                        "LM_SO_OBJECT_NAME_TBL",
                        "LM_SO_OBJECT_NUMBER",
                        "LM_SO_OBJECT_NUMBER_TBL",
                        "LM_SO_OBJECT_NUMBER_TBL_L",
                        "LM_SO_POINT_ELEMENT",
                        "LM_SO_SINGLE_OBJECT",
                        "LM_SO_SINGLE_OBJECT_TBL",
                        "LM_SO_SINGLE_POINT",
                        "LM_SO_SINGLE_POINT_TBL",
                        "LM_SO_SURFACE_ELEMENT",
                        "LM_SO_SURFACE_ELEMENT_L",
                        "LM_SO_SYMBOL",
                        "LM_LAND_COVER_TSUR",
                        "LM_LAND_COVER_TISL",
                        "LM_LAND_COVER_TSER",
                        "LM_LAND_COVER_TCEN",
                        "LM_LAND_COVER_TEDG"
                };
                #endregion

                #region AD
                // Layer list for the AD code. Order inside a list only sets the order of the
                // lookups and AddFeatureClass calls; nothing else in this method depends on it.
                var ADtouchedLayers = new[]
                {
                        "LM_AD_LOT",
                        "LM_AD_MUTPERIMETER",
                        "LM_LO_LOCALITY",
                        "LM_LO_LOCALITY_GROUP",
                        "LM_LO_LOCALITY_NAME",
                        "LM_LO_LOCALITY_NAME_TBL",
                        "LM_LO_LOCATION",
                        "LM_LO_LOCATION_NAME",
                        "LM_LO_LOCATION_NAME_TBL",
                        "LM_LO_LOCATION_NAME_TBL_L",
                        "LM_LO_NAMED_AREA",
                        "LM_LO_NPA6",
                        "LM_LO_ROAD_CLASSIFICATION",
                        "LM_LO_ROAD_SECTION",
                        "LMAG_LO_ROAD_SECTION_TBL",
                        "LM_LO_TARGET_POINT",
                        "LM_LO_TARGET_POINT_TBL",
                        "LM_LO_WAY",
                        "LM_LS_LAND_SLIDE",
                        "LM_LS_LAND_SLIDE_TBL",
                        "LM_NA_LOCAL_NAME",
                        "LM_NA_LOCAL_NAME_TBL",
                        "LM_NA_LOCAL_NAME_L",
                        "LM_NA_NAMED_LOCALITY",
                        "LM_NA_NAMED_LOCALITY_TBL",
                        "LM_NA_PLACE_NAME",
                        "LM_NA_PLACE_NAME_TBL",
                        "LM_ND_NDGEOMETRY",
                        "LM_ND_NUMBER_DOMAIN",
                        "LM_ND_NUMBER_DOMAIN_TBL",
                        "LM_PL_PLAN",
                        "LM_PL_PLAN_TBL",
                        "LM_PL_PLAN_GEOMETRY",
                        "LM_PL_PLAN_GEOMETRY_L",
                        "LM_TD_TOLERANCEDEGREE",
                        "LM_TD_TOLERANCEDEGREE_TBL",
                        "LM_TD_TOLERANCEDEGREE_L",
                        "LM_LOCAL_NAME_TSUR",
                        "LM_LOCAL_NAME_TISL",
                        "LM_LOCAL_NAME_TSER",
                        "LM_LOCAL_NAME_TCEN",
                        "LM_LOCAL_NAME_TEDG",
                        "LM_PLAN_TSUR",
                        "LM_PLAN_TISL",
                        "LM_PLAN_TSER",
                        "LM_PLAN_TCEN",
                        "LM_PLAN_TEDG",
                        "LM_TOLERANCE_TSUR",
                        "LM_TOLERANCE_TISL",
                        "LM_TOLERANCE_TSER",
                        "LM_TOLERANCE_TCEN",
                        "LM_TOLERANCE_TEDG"
                };
                #endregion

                #region PA
                // Layer list for the PA code. It repeats the LM_BU and LM_PA_..._PROJ entries that
                // also appear in the LC list, but the two arrays are independent, so an edit to
                // one does not carry over to the other.
                var PAtouchedLayers = new[]
                {
                        "LM_AD_MUTPERIMETER",
                        "LM_BU_BUILD_BUILD_INSUR",
                        "LM_BU_BUILDING",
                        "LM_BU_BUILDING_TBL",
                        "LM_BU_BUILDING_INSURANCE",
                        "LM_BU_BUILD_INSURANCE_TBL",
                        "LM_BU_BUILD_INSUR_TBL_L",
                        "LM_BU_HOUSE_DESCRIPTION",
                        "LM_BU_HOUSE_ENTRANCE",
                        "LM_BU_HOUSE_ENTRANCE_TBL",
                        "LM_BU_HOUSE_NAME",
                        "LM_BU_HOUSE_NAME_TBL",
                        "LM_BU_HOUSE_NAME_TBL_L",
                        "LM_CO_CONS_LINE",
                        "LM_CO_CONS_LINE_TBL",
                        "LM_CO_CONS_POINT",
                        "LM_CO_CONS_POINT_TBL",
                        "LM_CO_DTM_EDGE",
                        "LM_CO_DTM_EDGE_TBL",
                        "LM_CO_DTM_POINT",
                        "LM_CO_DTM_POINT_TBL",
                        "LM_CP_ACP",
                        "LM_CP_ACP_TBL",
                        "LM_CP_PCP",
                        "LM_CP_PCP_TBL",
                        "LM_HE_CONTOUR_LINE",
                        "LM_HE_CONTOUR_LINE_TBL",
                        "LM_HE_CUT_OUT_SURFACE",
                        "LM_HE_INDIV_POINT",
                        "LM_HE_INDIV_POINT_TBL",
                        "LM_HE_TERRAIN_EDGE",
                        "LM_OW_BOUNDARYPOINT_TBL",
                        "LM_OW_PROPERTY_TBL",
                        "LM_OW_PROP_TBL_L",
                        "LM_PA_STAKEOUT",
                        "LM_PA_STAKEOUT_LINE",
                        "LMAG_PA_SO_LINE_TBL",
                        "LM_PA_STAKEOUT_POINT",
                        "LMAG_PA_SO_POINT_TBL",
                        "LM_PA_STAKEOUT_SURFACE",
                        "LMAG_PA_SO_SURFACE_TBL",
                        "LM_PA_OBJECT_NAME_PROJ",
                        "LM_PA_OBJ_NAME_PROJ_TBL",
                        "LM_PA_OBJECT_NUMBER_PROJ",
                        "LM_PA_OBJ_NUMBER_PROJ_TBL",
                        "LM_PA_PLANNING_PERMISSION",
                        "LM_PA_SURFACE_PROJ",
                        "LM_PA_SURFACE_PROJ_L",
                        "LM_PA_SYMBOL_PROJ"
                };

                #endregion

                #region FN_MJ
                // Layer list for the MJ code, held in a region labelled FN_MJ. The switch below
                // matches on the plain string "MJ" from names; region labels have no effect on the
                // code.
                var MJtouchedLayers = new[]
                {
                        "LM_BU_BUILD_BUILD_INSUR",
                        "LM_BU_BUILDING_TBL",
                        "LM_BU_BUILDING_INSURANCE",
                        "LM_BU_BUILD_INSURANCE_TBL",
                        "LM_BU_BUILD_INSUR_TBL_L",
                        "LM_BU_HOUSE_ENTRANCE_TBL",
                        "LM_BU_HOUSE_NAME_TBL",
                        "LM_BU_HOUSE_NAME_TBL_L",
                        "LM_CP_ACP_TBL",
                        "LM_CP_PCP_TBL",
                        "LM_HE_CONTOUR_LINE_TBL",
                        "LM_HE_INDIV_POINT_TBL",
                        "LM_LC_OBJECT_NAME_TBL",
                        "LM_LC_OBJECT_NUMBER_TBL",
                        "LM_LC_SINGLE_POINT_TBL",
                        "LM_LC_SYMBOL",
                        "LM_LO_LOCALITY_NAME_TBL",
                        "LM_LO_LOCATION_NAME_TBL",
                        "LM_LO_LOCATION_NAME_TBL_L",
                        "LMAG_LO_ROAD_SECTION_TBL",
                        "LM_LO_TARGET_POINT_TBL",
                        "LM_LS_LAND_SLIDE_TBL",
                        "LM_NA_LOCAL_NAME_TBL",
                        "LM_NA_NAMED_LOCALITY_TBL",
                        "LM_NA_PLACE_NAME_TBL",
                        "LM_ND_NUMBER_DOMAIN_TBL",
                        "LM_OW_BOUNDARYPOINT_TBL",
                        "LM_OW_DPR_TBL",
                        "LM_OW_DPR_TBL_L",
                        "LM_OW_PROPERTY_TBL",
                        "LM_OW_PROP_TBL_L",
                        "LM_OW_REAL_ESTATE_TBL",
                        "LM_OW_REAL_ESTATE_TBL_L",
                        "LMAG_PA_SO_LINE_TBL",
                        "LMAG_PA_SO_POINT_TBL",
                        "LMAG_PA_SO_SURFACE_TBL",
                        "LM_PA_OBJ_NAME_PROJ_TBL",
                        "LM_PA_OBJ_NUMBER_PROJ_TBL",
                        "LM_PI_PIPE_OBJECT_TBL",
                        "LM_PI_SIGNAL_POINT_TBL",
                        "LM_PI_SINGLE_POINT_TBL",
                        "LM_PL_PLAN_TBL",
                        "LM_SE_SERVITUDE_TBL",
                        "LM_SE_SINGLE_POINT_TBL",
                        "LM_SO_OBJECT_NAME_TBL",
                        "LM_SO_OBJECT_NUMBER_TBL",
                        "LM_SO_OBJECT_NUMBER_TBL_L",
                        "LM_SO_SINGLE_OBJECT_TBL",
                        "LM_SO_SINGLE_POINT_TBL"
                };
                #endregion

                #region MO
                // Layer list for the MO code. Both names are also in the OW list, so the classes
                // attached to the MO template are a subset of those attached to OW.
                var MOtouchedLayers = new[]
                {
                        "LM_OW_BOUNDARYPOINT",
                        "LM_OW_BOUNDARYPOINT_TBL",
                };
                #endregion

                #region MF
                // Layer list for the MF code. Its two LMAG_FL names appear in no other list here,
                // so this is the only one of the nine templates that receives them.
                var MFtouchedLayers = new[]
                {
                        "LMAG_FL_SURFACE_ELEMENT",
                        "LMAG_FL_SURFACE_ELEMENT_L"
                };

                #endregion

                #region MD
                // Layer list for the MD code, again made of LMAG_FL names that no other code uses.
                var MDtouchedLayers = new[]
                {
                        "LMAG_FL_DEFORESTATION",
                        "LMAG_FL_DEFOREST_AREA",
                        "LMAG_FL_DEFOREST_AREA_TBL"
                };

                #endregion

                // Each pass does four things in order: resolve the name and layers, find or create
                // the template, attach the layers, and write the template back. jobTemplate is
                // declared inside the loop, so no template object carries from one code to the
                // next.
                foreach (string name in names)
                {
                    string jobTemplateName = string.Empty;
                    // classnames is left unassigned here. Each case sets it and default throws, so
                    // the compiler treats it as definitely assigned at the foreach after the
                    // switch.
                    string[] classnames;
                    // Example: for "MO" the case sets jobTemplateName to
                    // Resources.JobTemplateNameMO and classnames to a two-element copy holding
                    // LM_OW_BOUNDARYPOINT and LM_OW_BOUNDARYPOINT_TBL. The rest of the iteration
                    // handles exactly those two classes.
                    switch (name)
                    {
                        case "CP":
                            // Template names come from the project resources, and the Contains
                            // check below matches on them. If a resource value is renamed, the
                            // next run finds no template under the new name and creates a new one;
                            // the template under the old name is left as it is.
                            jobTemplateName = BELDERIX.LM.AG.Kantonskit.Properties.Resources.JobTemplateNameCP;
                            classnames = new string[touchedLayers.Length];
                            // Array.Copy fills a new array of the same length, so classnames is a
                            // separate array from touchedLayers that holds the same strings.
                            Array.Copy(touchedLayers, classnames, touchedLayers.Length);

                            break;

                        case "OW":
                            jobTemplateName = BELDERIX.LM.AG.Kantonskit.Properties.Resources.JobTemplateNameOW;
                            classnames = new string[OWtouchedLayers.Length];
                            Array.Copy(OWtouchedLayers, classnames, OWtouchedLayers.Length);

                            break;

                        case "LC":
                            jobTemplateName = BELDERIX.LM.AG.Kantonskit.Properties.Resources.JobTemplateNameLC;
                            classnames = new string[LCtouchedLayers.Length];
                            Array.Copy(LCtouchedLayers, classnames, LCtouchedLayers.Length);

                            break;

                        case "AD":
                            jobTemplateName = BELDERIX.LM.AG.Kantonskit.Properties.Resources.JobTemplateNameAD;
                            classnames = new string[ADtouchedLayers.Length];
                            Array.Copy(ADtouchedLayers, classnames, ADtouchedLayers.Length);

                            break;

                        case "PA":
                            jobTemplateName = BELDERIX.LM.AG.Kantonskit.Properties.Resources.JobTemplateNamePA;
                            classnames = new string[PAtouchedLayers.Length];
                            Array.Copy(PAtouchedLayers, classnames, PAtouchedLayers.Length);

                            break;

                        case "MJ":
                            jobTemplateName = BELDERIX.LM.AG.Kantonskit.Properties.Resources.JobTemplateNameMJ;
                            classnames = new string[MJtouchedLayers.Length];
                            Array.Copy(MJtouchedLayers, classnames, MJtouchedLayers.Length);

                            break;

                        case "MO":
                            jobTemplateName = BELDERIX.LM.AG.Kantonskit.Properties.Resources.JobTemplateNameMO;
                            classnames = new string[MOtouchedLayers.Length];
                            Array.Copy(MOtouchedLayers, classnames, MOtouchedLayers.Length);

                            break;

                        case "MF":
                            jobTemplateName = BELDERIX.LM.AG.Kantonskit.Properties.Resources.JobTemplateNameMF;
                            classnames = new string[MFtouchedLayers.Length];
                            Array.Copy(MFtouchedLayers, classnames, MFtouchedLayers.Length);

                            break;

                        // MD is the last code in names. When the loop reaches this case without a
                        // failure, every earlier template has already gone through Update.
                        case "MD":
                            jobTemplateName = BELDERIX.LM.AG.Kantonskit.Properties.Resources.JobTemplateNameMD;
                            classnames = new string[MDtouchedLayers.Length];
                            Array.Copy(MDtouchedLayers, classnames, MDtouchedLayers.Length);

                            break;

                        default:
                            // Reached only for a code in names that has no case. The outer catch
                            // takes this exception and the loop ends, so no code listed after it
                            // is processed.
                            throw new InvalidOperationException("Fehler beim Hinzufügen!");
                    }
                    //InsertJobTemplate
                    JobTemplate jobTemplate = null;
                    // The match is by name only. An existing template with this name is reused,
                    // and the classes already attached to it stay, because the steps below only
                    // add.
                    if (updateHelper.TBConnection.JobTemplates.Contains(jobTemplateName))
                    {
                        // The stored template is fetched so that the additions below extend it
                        // rather than replacing it.
                        jobTemplate = updateHelper.TBConnection.JobTemplates[jobTemplateName];
                        updateHelper.SendUpdateInfoMessage(string.Format("Job-Template {0} wird aktualisiert.", jobTemplateName));
                    }
                    else
                    {
                        // A new template is built against the same connection and named before
                        // Add, so the Contains check can find it under this name on later runs.
                        jobTemplate = new JobTemplate(updateHelper.TBConnection);
                        jobTemplate.Name = jobTemplateName;
                        updateHelper.TBConnection.JobTemplates.Add(jobTemplate);
                        // The message is sent after Add, so if Add throws, this line is skipped
                        // and the log shows only the failure message.
                        updateHelper.SendUpdateInfoMessage(string.Format("Job-Template {0} wird erstellt.", jobTemplateName));
                    }
                    // Every listed class is attached in array order and none is removed. A name
                    // dropped from a list later is therefore not taken off existing templates by
                    // this code.
                    foreach (string classname in classnames)
                    {
                        // Lookup is by exact feature class name. If the lookup or AddFeatureClass
                        // throws, the shared catch ends the run, and this template is not passed
                        // to Update in this iteration.
                        var fc = updateHelper.TBConnection.FeatureClasses[classname];
                        jobTemplate.AddFeatureClass(fc);
                    }
                    // Update is called once per template, after all of its classes are attached,
                    // for created and reused templates alike.
                    updateHelper.TBConnection.JobTemplates.Update(jobTemplate);
                }
            }
            catch
            {
                // One message covers every failure in the loop and names no template or layer. The
                // last "wird erstellt" or "wird aktualisiert" message before it shows the template
                // being processed, unless the failure came from the switch or the Contains check,
                // which run before that iteration's own message.
                updateHelper.SendUpdateInfoMessage("Job Templates konnten nicht eingetragen werden!");
            }
        }
    }
}
