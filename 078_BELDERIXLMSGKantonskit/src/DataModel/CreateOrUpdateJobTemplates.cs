/*
 * Creates or updates one job template per category code, and gives each template a fixed set of
 * feature classes. The list of category codes drives the loop. For each code, a switch picks the
 * template name from the resources and copies that code's array of class names. If a template with
 * that name already exists it is reused; otherwise a new one is built on the same connection and
 * added to the collection. Feature classes are then looked up by name on the same connection and
 * attached, and the template is written back with Update. Any exception ends the whole run with
 * one generic info message.
 */
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Update;
using System;
using System.Linq;

namespace BELDERIX.LM.SG.Kantonskit.DataModel
{
    /// <summary>
    /// Stellt die Funktion für die Erstellung der Jobtemplates.
    /// </summary>
    internal static class CreateOrUpdateJobTemplates
    {
        /// <summary>
        /// Erstellt bzw. aktualisiert die Job Templates in der
        /// Datenbank.
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            // The try wraps the whole loop, so the first exception stops all categories that come
            // after it. Templates handled earlier have already been passed to Update by then.
            try
            {
                // Erstellung der Hauptkategorien für die Job Templates
                string[] hauptkategorien = new string[] { "OW", "LC", "PA", "CP", "TB", "HE", "AD", "MJ", "MO", "SE" };

                // Absplitten der Informationen der einzelnen Job Templates
                // Eigentumswesen
                string[] classesOW = new string[]
                {"LM_AD_MUTPERIMETER","LM_OW_BOUNDARYPOINT","LM_OW_BOUNDARYPOINT_TBL","LM_OW_BOUNDARYPOINT_TBL_L","LM_OW_DPR","LM_OW_DPR_L",
                "LM_OW_DPR_TBL","LM_OW_DPR_TBL_L","LM_OW_MINE","LM_OW_MINE_L","LM_OW_PROPERTY","LM_OW_PROPERTY_TBL","LM_OW_PROP_TBL_L","LM_OW_PROPERTY_DPR","LM_OW_REAL_ESTATE","LM_OW_REAL_ESTATE_TBL",
                "LM_OW_REAL_ESTATE_TBL_L","LM_OW_REAL_ESTATE_L","LM_REAL_ESTATE_TSUR","LM_REAL_ESTATE_TISL","LM_REAL_ESTATE_TSER",
                "LM_REAL_ESTATE_TCEN","LM_REAL_ESTATE_TEDG"};

                // Landbedeckungsobjekte
                string[] classesLC = new string[]
                { "LM_AD_MUTPERIMETER","LM_BU_BUILD_BUILD_INSUR","LM_BU_BUILD_INSURANCE_TBL","LM_BU_BUILD_INSUR_TBL_L","LM_BU_BUILDING",
                "LM_BU_BUILDING_TBL","LM_BU_BUILDING_INSURANCE","LM_BU_HOUSE_DESCRIPTION","LM_BU_HOUSE_ENTRANCE","LM_BU_HOUSE_ENTRANCE_TBL",
                "LM_BU_HOUSE_NAME","LM_BU_HOUSE_NAME_TBL","LM_BU_HOUSE_NAME_TBL_L","LM_CP_ACP_TBL","LM_CP_PCP_TBL","LM_LC_CLASSIFICATION",
                "LM_LC_CODE","LM_LC_OBJECT_NAME","LM_LC_OBJECT_NAME_TBL","LM_LC_OBJECT_NUMBER","LM_LC_OBJECT_NUMBER_TBL","LM_LC_SINGLE_POINT",
                "LM_LC_SINGLE_POINT_TBL","LM_LC_SURFACE","LM_LC_SURFACE_L","LM_LC_SYMBOL","LM_LO_LOCALITY_NAME_TBL","LM_LO_LOCATION_NAME_TBL",
                "LM_LO_LOCATION_NAME_TBL_L","LM_NA_LOCAL_NAME_TBL","LM_NA_NAMED_LOCALITY_TBL","LM_NA_PLACE_NAME_TBL","LM_OW_BOUNDARYPOINT_TBL",
                "LM_OW_BOUNDARYPOINT_TBL_L","LM_OW_DPR_TBL","LM_OW_DPR_TBL_L","LM_OW_PROPERTY_TBL","LM_OW_PROP_TBL_L","LM_OW_REAL_ESTATE_TBL","LM_OW_REAL_ESTATE_TBL_L","LM_PI_PIPE_OBJECT_TBL",
                "LM_PI_SIGNAL_POINT_TBL","LM_PI_SINGLE_POINT_TBL","LM_PL_PLAN_TBL","LM_PA_OBJECT_NAME_PROJ","LM_PA_OBJ_NAME_PROJ_TBL","LM_PA_OBJECT_NUMBER_PROJ",
                "LM_PA_OBJ_NUMBER_PROJ_TBL","LM_PA_PLANNING_PERMISSION","LM_PA_SURFACE_PROJ","LM_PA_SURFACE_PROJ_L","LM_PA_SYMBOL_PROJ","LM_PO_FOREST_LIMIT",
                "LM_SE_SERVITUDE_TBL","LM_SE_SINGLE_POINT_TBL","LM_SO_CODE","LM_SO_LINE_ELEMENT","LM_SO_OBJECT_NAME","LM_SO_OBJECT_NAME_TBL",
                "LM_SO_OBJECT_NUMBER","LM_SO_OBJECT_NUMBER_TBL","LM_SO_OBJECT_NUMBER_TBL_L","LM_SO_POINT_ELEMENT","LM_SO_SINGLE_OBJECT",
                "LM_SO_SINGLE_OBJECT_TBL","LM_SO_SINGLE_POINT","LM_SO_SINGLE_POINT_TBL","LM_SO_SURFACE_ELEMENT","LM_SO_SURFACE_ELEMENT_L",
                "LM_SO_SYMBOL","LM_LAND_COVER_TSUR","LM_LAND_COVER_TISL","LM_LAND_COVER_TSER","LM_LAND_COVER_TCEN","LM_LAND_COVER_TEDG"};

                // Projektierung
                string[] classesPA = new string[]
                {"LM_AD_MUTPERIMETER", "LM_BU_BUILD_BUILD_INSUR", "LM_BU_BUILD_INSURANCE_TBL", "LM_BU_BUILD_INSUR_TBL_L", "LM_BU_BUILDING", "LM_BU_BUILDING_TBL", "LM_BU_BUILDING_INSURANCE", "LM_BU_HOUSE_DESCRIPTION", "LM_BU_HOUSE_ENTRANCE", "LM_BU_HOUSE_ENTRANCE_TBL", "LM_BU_HOUSE_NAME",
                "LM_BU_HOUSE_NAME_TBL", "LM_BU_HOUSE_NAME_TBL_L","LM_OW_PROPERTY_TBL", "LM_OW_PROP_TBL_L",  "LM_PA_STAKEOUT", "LM_PA_STAKEOUT_LINE", "LM_PA_STAKEOUT_POINT", "LM_PA_STAKEOUT_SURFACE", "LM_PA_OBJECT_NAME_PROJ", "LM_PA_OBJ_NAME_PROJ_TBL",
                "LM_PA_OBJECT_NUMBER_PROJ", "LM_PA_OBJ_NUMBER_PROJ_TBL", "LM_PA_PLANNING_PERMISSION", "LM_PA_SURFACE_PROJ","LM_PA_SURFACE_PROJ_L","LM_PA_SYMBOL_PROJ" };

                // Parzellen-Vermessungsdaten
                string[] classesCP = new string[]
                {"LM_AD_MUTPERIMETER", "LM_CP_ACP", "LM_CP_ACP_TBL", "LM_CP_PCP", "LM_CP_PCP_TBL"};

                // Toleranzbereiche
                string[] classesTB = new string[]
                { "LM_AD_CANTON_BOUNDARY","LM_AD_CANTON_BOUNDARY_L","LM_AD_COUNTRY_BOUNDARY","LM_AD_DISTRICT_BOUNDARY","LM_AD_DISTRICT_BOUNDARY_L",
                "LM_AD_MUNICIP_BOUNDARY","LM_AD_MUNICIP_BOUNDARY_L","LM_AD_MUNICIPALITY","LM_AD_MUNICIPALITY_TBL","LM_AD_MUTPERIMETER","LM_CP_ACP","LM_CP_ACP_TBL",
                "LM_CP_PCP","LM_CP_PCP_TBL","LM_OW_BOUNDARYPOINT","LM_OW_BOUNDARYPOINT_TBL","LM_OW_BOUNDARYPOINT_TBL_L","LM_CANTON_TSUR","LM_CANTON_TISL","LM_CANTON_TSER","LM_CANTON_TCEN",
                "LM_CANTON_TEDG","LM_DISTRICT_TSUR","LM_DISTRICT_TISL","LM_DISTRICT_TSER","LM_DISTRICT_TCEN","LM_DISTRICT_TEDG","LM_MUNICIPALITY_TSUR","LM_MUNICIPALITY_TISL","LM_MUNICIPALITY_TSER",
                "LM_MUNICIPALITY_TCEN","LM_MUNICIPALITY_TEDG"};

                // Höhen
                string[] classesHE = new string[]
                {"LM_AD_MUTPERIMETER","LM_HE_CONTOUR_LINE","LM_HE_CONTOUR_LINE_TBL","LM_HE_CUT_OUT_SURFACE","LM_HE_INDIV_POINT","LM_HE_INDIV_POINT_TBL","LM_HE_TERRAIN_EDGE"};

                // Amtliche Daten
                string[] classesAD = new string[]
                { "LM_AD_LOT", "LM_AD_MUTPERIMETER","LM_LS_LAND_SLIDE", "LM_LS_LAND_SLIDE_TBL","LM_LO_LOCALITY", "LM_LO_LOCALITY_GROUP", "LM_LO_LOCALITY_NAME","LM_LO_LOCALITY_NAME_TBL", "LM_LO_LOCATION",
                "LM_LO_LOCATION_NAME", "LM_LO_LOCATION_NAME_TBL", "LM_LO_LOCATION_NAME_TBL_L", "LM_LO_NAMED_AREA", "LM_LO_NPA6", "LM_LO_ROAD_CLASSIFICATION", "LM_LO_ROAD_SECTION", "LM_LO_TARGET_POINT",
                "LM_LO_TARGET_POINT_TBL", "LM_LO_WAY", "LM_NA_LOCAL_NAME", "LM_NA_LOCAL_NAME_TBL","LM_NA_LOCAL_NAME_L", "LM_NA_NAMED_LOCALITY", "LM_NA_NAMED_LOCALITY_TBL","LM_NA_PLACE_NAME",
                "LM_NA_PLACE_NAME_TBL","LM_ND_NDGEOMETRY","LM_ND_NUMBER_DOMAIN","LM_ND_NUMBER_DOMAIN_TBL", "LM_PI_LINE_ELEMENT","LM_PI_MULTIPURPOSE_POINT", "LM_PI_PIPE_OBJECT", "LM_PI_PIPE_OBJECT_TBL",
                "LM_PI_POINT_ELEMENT", "LM_PI_SIGNAL_POINT", "LM_PI_SIGNAL_POINT_TBL", "LM_PI_SINGLE_POINT","LM_PI_SINGLE_POINT_TBL", "LM_PI_SURFACE_ELEMENT","LM_PI_SURFACE_ELEMENT_L",
                "LM_PL_PLAN", "LM_PL_PLAN_TBL", "LM_PL_PLAN_GEOMETRY", "LM_PL_PLAN_GEOMETRY_L", "LM_TD_TOLERANCEDEGREE", "LM_TD_TOLERANCEDEGREE_TBL", "LM_TD_TOLERANCEDEGREE_L",
                "LM_LOCAL_NAME_TSUR","LM_LOCAL_NAME_TISL","LM_LOCAL_NAME_TSER","LM_LOCAL_NAME_TCEN","LM_LOCAL_NAME_TEDG",
                "LM_PLAN_TSUR","LM_PLAN_TISL","LM_PLAN_TSER","LM_PLAN_TCEN","LM_PLAN_TEDG",
                "LM_TOLERANCE_TSUR","LM_TOLERANCE_TISL","LM_TOLERANCE_TSER","LM_TOLERANCE_TCEN","LM_TOLERANCE_TEDG"};

                // Massgebende Tabellen
                string[] classesMJ = new string[]
                { "LM_BU_BUILD_INSURANCE_TBL",  "LM_BU_BUILD_INSUR_TBL_L", "LM_BU_BUILDING_TBL", "LM_BU_HOUSE_ENTRANCE_TBL", "LM_BU_HOUSE_NAME_TBL", "LM_BU_HOUSE_NAME_TBL_L",
                "LM_CP_ACP_TBL", "LM_CP_PCP_TBL", "LM_HE_CONTOUR_LINE_TBL", "LM_HE_INDIV_POINT_TBL","LM_LC_OBJECT_NAME_TBL", "LM_LC_OBJECT_NUMBER_TBL", "LM_LC_SINGLE_POINT_TBL",
                "LM_LC_SYMBOL", "LM_LS_LAND_SLIDE_TBL", "LM_LO_LOCALITY_NAME_TBL", "LM_LO_LOCATION_NAME_TBL", "LM_LO_LOCATION_NAME_TBL_L", "LM_LO_TARGET_POINT_TBL",
                "LM_NA_LOCAL_NAME_TBL", "LM_NA_NAMED_LOCALITY_TBL", "LM_NA_PLACE_NAME_TBL", "LM_ND_NUMBER_DOMAIN_TBL", "LM_OW_BOUNDARYPOINT_TBL", "LM_OW_BOUNDARYPOINT_TBL_L",
                "LM_OW_DPR_TBL", "LM_OW_DPR_TBL_L", "LM_OW_PROPERTY_TBL", "LM_OW_PROP_TBL_L", "LM_OW_REAL_ESTATE_TBL", "LM_OW_REAL_ESTATE_TBL_L", "LM_PI_PIPE_OBJECT_TBL",
                "LM_PI_SIGNAL_POINT_TBL", "LM_PI_SINGLE_POINT_TBL", "LM_PL_PLAN_TBL", "LM_PA_OBJ_NAME_PROJ_TBL", "LM_PA_OBJ_NUMBER_PROJ_TBL", "LM_SE_SERVITUDE_TBL", "LM_SE_SINGLE_POINT_TBL",
                "LM_SO_OBJECT_NAME_TBL", "LM_SO_OBJECT_NUMBER_TBL", "LM_SO_OBJECT_NUMBER_TBL_L", "LM_SO_SINGLE_OBJECT_TBL", "LM_SO_SINGLE_POINT_TBL"};

                // Mutationsobjekte
                string[] classesMO = new string[]
                { "LM_OW_BOUNDARYPOINT", "LM_OW_BOUNDARYPOINT_TBL", "LM_OW_BOUNDARYPOINT_TBL_L" };

                // Dienstbarkeiten
                string[] classesSE = new string[]
                { "LM_AD_MUTPERIMETER","LM_SE_LINE_ELEMENT","LM_SE_POINT_ELEMENT","LM_SE_SERVITUDE","LM_SE_SERVITUDE_TBL","LM_SE_SINGLE_POINT",
                "LM_SE_SINGLE_POINT_TBL","LM_SE_SURFACE_ELEMENT","LM_SE_SURFACE_ELEMENT_L"};

                // Hinzufügen der Job Templates mit den jeweiligen Objektklassen
                foreach (var item in hauptkategorien)
                {
                    // Every switch case sets this name and the default case throws, so no template
                    // is ever looked up or created with this initial value.
                    string jobTemplateName = "";

                    // This is left unassigned here. Every case fills it and the default throws,
                    // which meets C# definite assignment before the foreach further down reads it.
                    string[] requireFeatureClassnames;

                    // Each case copies its class list into a fresh array. A new category must be
                    // added to hauptkategorien, get its own case here and have a resource name,
                    // otherwise the default branch aborts all later templates.
                    switch (item)
                    {
                        // Every case has the same shape: a resource name plus a full-length copy
                        // of the list. Several lists share entries such as LM_AD_MUTPERIMETER or
                        // LM_OW_BOUNDARYPOINT_TBL, so one feature class can belong to many
                        // templates.
                        case "OW":
                            {
                                jobTemplateName = LM.SG.Kantonskit.Properties.Resources.JobTemplateNameOW;
                                requireFeatureClassnames = new string[classesOW.Length];
                                Array.Copy(classesOW, requireFeatureClassnames, classesOW.Length);
                                break;
                            }
                        case "LC":
                            {
                                jobTemplateName = LM.SG.Kantonskit.Properties.Resources.JobTemplateNameLC;
                                requireFeatureClassnames = new string[classesLC.Length];
                                Array.Copy(classesLC, requireFeatureClassnames, classesLC.Length);
                                break;
                            }
                        case "PA":
                            {
                                jobTemplateName = LM.SG.Kantonskit.Properties.Resources.JobTemplateNamePA;
                                requireFeatureClassnames = new string[classesPA.Length];
                                Array.Copy(classesPA, requireFeatureClassnames, classesPA.Length);
                                break;
                            }
                        // Worked example: CP gets the name JobTemplateNameCP and a five-element
                        // array, from LM_AD_MUTPERIMETER through LM_CP_PCP_TBL. That means five
                        // classes are attached in the loop further down.
                        case "CP":
                            {
                                jobTemplateName = LM.SG.Kantonskit.Properties.Resources.JobTemplateNameCP;
                                requireFeatureClassnames = new string[classesCP.Length];
                                Array.Copy(classesCP, requireFeatureClassnames, classesCP.Length);
                                break;
                            }
                        case "TB":
                            {
                                jobTemplateName = LM.SG.Kantonskit.Properties.Resources.JobTemplateNameTB;
                                requireFeatureClassnames = new string[classesTB.Length];
                                Array.Copy(classesTB, requireFeatureClassnames, classesTB.Length);
                                break;
                            }
                        case "HE":
                            {
                                jobTemplateName = LM.SG.Kantonskit.Properties.Resources.JobTemplateNameHE;
                                requireFeatureClassnames = new string[classesHE.Length];
                                Array.Copy(classesHE, requireFeatureClassnames, classesHE.Length);
                                break;
                            }
                        case "AD":
                            {
                                jobTemplateName = LM.SG.Kantonskit.Properties.Resources.JobTemplateNameAD;
                                requireFeatureClassnames = new string[classesAD.Length];
                                Array.Copy(classesAD, requireFeatureClassnames, classesAD.Length);
                                break;
                            }
                        case "MJ":
                            {
                                jobTemplateName = LM.SG.Kantonskit.Properties.Resources.JobTemplateNameMJ;
                                requireFeatureClassnames = new string[classesMJ.Length];
                                Array.Copy(classesMJ, requireFeatureClassnames, classesMJ.Length);
                                break;
                            }
                        // MO has the shortest list, three boundary point classes, all of which
                        // also appear in the OW, TB and MJ lists.
                        case "MO":
                            {
                                jobTemplateName = LM.SG.Kantonskit.Properties.Resources.JobTemplateNameMO;
                                requireFeatureClassnames = new string[classesMO.Length];
                                Array.Copy(classesMO, requireFeatureClassnames, classesMO.Length);
                                break;
                            }
                        case "SE":
                            {
                                jobTemplateName = LM.SG.Kantonskit.Properties.Resources.JobTemplateNameSE;
                                requireFeatureClassnames = new string[classesSE.Length];
                                Array.Copy(classesSE, requireFeatureClassnames, classesSE.Length);
                                break;
                            }
                        default:
                            {
                                // Reached only if a code in hauptkategorien has no case here.
                                // The outer catch turns this into an info message.
                                throw new InvalidOperationException("Fehler beim Hinzufügen!");
                            }
                    }

                    // Prüfen, ob Job Template schon vorhanden ist
                    JobTemplate tmpJobTemplate;
                    // The lookup uses the display name from the resources. If that resource text
                    // changes, the next run finds no match and creates a second template, leaving
                    // the old one in the collection.
                    if (updateHelper.TBConnection.JobTemplates.Contains(jobTemplateName))
                    {
                        // Wenn vorhanden ist, Job Template updaten
                        tmpJobTemplate = updateHelper.TBConnection.JobTemplates[jobTemplateName];
                        // A reused template keeps whatever classes it already holds. The loop
                        // further down only calls AddFeatureClass and never removes a class, so
                        // names dropped from a list stay attached.
                        updateHelper.SendUpdateInfoMessage(string.Format("Job-Template {0} wird aktualisiert.", jobTemplateName));
                    }
                    else
                    {
                        // Neues Job Template erstellen & benennen
                        tmpJobTemplate = new JobTemplate(updateHelper.TBConnection);
                        // The name is set before Add, so the collection receives a named template
                        // and later runs can find it through Contains.
                        tmpJobTemplate.Name = jobTemplateName;
                        // The new template is added to the collection before any classes are
                        // attached. The single Update at the end of the iteration then serves both
                        // new and reused templates.
                        updateHelper.TBConnection.JobTemplates.Add(tmpJobTemplate);
                        updateHelper.SendUpdateInfoMessage(string.Format("Job-Template {0} wird erstellt.", jobTemplateName));
                    }

                    // Die entsprechenden Feature-Klassen (abhängig vom Job Template) hinzufügen
                    foreach (var featureClass in requireFeatureClassnames)
                    {
                        // The class is resolved by its table name on the same connection the
                        // template belongs to. The result is passed straight to AddFeatureClass
                        // without a null check.
                        Autodesk.Map.IM.Data.FeatureClass tmpFeatureClass = updateHelper.TBConnection.FeatureClasses[featureClass];
                        // Classes are attached in the order of the array, one call per name.
                        tmpJobTemplate.AddFeatureClass(tmpFeatureClass);
                    }

                    // This persists the template once all its classes are attached, so each
                    // category causes one Update call, whether it was created or reused.
                    updateHelper.TBConnection.JobTemplates.Update(tmpJobTemplate);
                }
            }
            catch
            {
                // Every exception type ends here, including the one from the default case. Only
                // this fixed text is reported: the exception itself is neither logged nor
                // rethrown, and the message does not name the category that failed.
                updateHelper.SendUpdateInfoMessage("Job Templates konnten nicht eingetragen werden!");
            }
        }
    }
}
