/*
 * For every maintenance record from one import, this fills in missing references to its from
 * point, to point and section point using imported text values, then makes sure a connection
 * record links the maintenance to its construction and section. StartCleanUp loads the maintenance
 * features and resolves the connection feature class into a field. It then runs four steps per
 * feature in a fixed order: from point, to point, section point, connection. The section-point
 * fallback reads the FID_FROM_POINT and FID_TO_POINT values that the first two steps may have just
 * written, and the connection step reads FID_SECTION_P. References are resolved by searching
 * target classes for a DESIGNATION or ILI2_OID match, one class at a time, and are written only on
 * exactly one hit; every outcome is logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms.Report;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Logging;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API;
using BELDERIX.IM.CH.Wastewater.Properties;
using BELDERIX.API.Core.Logging;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal class MaintenanceCleanUpHelper
    {
        /// <summary>
        /// Receives an information or warning entry for each reference written, missed or ambiguous
        /// match, empty import attribute and connection checked or created.
        /// </summary>
        private ILogger logger;
        private TBConnection connection;
        /// <summary>
        /// Set only by InitConnectionFeatureClass inside StartCleanUp. If CheckAndCreateConnection
        /// is called while this is still null, the query in CheckIsMaConnectionExists throws, its
        /// catch returns true, and no connection is created.
        /// </summary>
        private FeatureClass maConnectionFeatureClass;
        /// <summary>
        /// Maps ILI2_OID to construction FID across all construction classes. It is filled on the
        /// first lookup and then kept for the life of this helper, so constructions added later are
        /// not seen.
        /// </summary>
        private Dictionary<string, long> wwConstructionDictionary = new Dictionary<string, long>();
        /// <summary>
        /// Read only by LogAndShowMessage to decide whether a message box is shown in addition to
        /// the log entry.
        /// </summary>
        private bool withFeedback;
        /// <summary>
        /// Construction classes scanned to build the ILI2_OID cache; names the connection does not
        /// know are skipped.
        /// </summary>
        private string[] constructionFeatureClasses = { "WW_PI_SEWER", "WW_PO_DI_DISCHARGE", "WW_PO_FI_FITTING", "WW_PO_MA_MANHOLE", "WW_PO_SC_SPEC_CONSTR", "WW_PO_SI_SEEPAGE_INST", "WW_PO_SW_SEWAGE_WORKS" };

        internal MaintenanceCleanUpHelper(ILogger logInstance, TBConnection connection, bool withFeedback = false)
        {
            this.logger = logInstance;
            this.connection = connection;
            this.withFeedback = withFeedback;
        }

        internal void StartCleanUp(long fidImport)
        {
            // Only maintenance records tied to this import FID are processed; a null or empty
            // result ends the run before the connection class is resolved.
            FeatureList maFeatures = connection.FeatureClasses["WW_MA_MAINTENANCE"].GetFeatures($"FID_MA_IMPORT = {fidImport}");
            if (maFeatures == null || maFeatures.Count < 1)
            {
                return;
            }
            // The connection class must be resolved before the loop because
            // CheckAndCreateConnection inserts into it.
            if (!InitConnectionFeatureClass())
            {
                return;
            }
            foreach (Feature maFeature in maFeatures)
            {
                // The order matters: the from and to points must be set before the section-point
                // fallback can use them, and the section point must be set before the connection
                // can derive FID_SECTION.
                SearchAndUpdateFromPoint(maFeature);
                SearchAndUpdateToPoint(maFeature);
                SearchAndUpdateSectionPoint(maFeature);
                CheckAndCreateConnection(maFeature);
            }
        }

        private bool InitConnectionFeatureClass()
        {
            if (connection == null)
            {
                return false;
            }
            maConnectionFeatureClass = connection.FeatureClasses["WW_MA_CONNECTION"];
            if (maConnectionFeatureClass == null)
            {
                return false;
            }
            return true;
        }

        internal void SearchAndUpdateFromPoint(Feature feature)
        {
            if (feature == null)
            {
                return;
            }
            // Proceeds only when FID_FROM_POINT is still empty and IMP_FROM_POINT has a value, so
            // references that are already set are never overwritten.
            if (IsAvailableForSetReferenceByOid(feature, "IMP_FROM_POINT", "FID_FROM_POINT"))
            {
                // The list order is the search order: manholes are queried first, and the first
                // class with any DESIGNATION match decides the result.
                List<FeatureClass> RelatedFeatureClasses = new List<FeatureClass>() { connection.FeatureClasses["WW_PO_MA_MANHOLE"], connection.FeatureClasses["WW_PO_SC_SPEC_CONSTR"], connection.FeatureClasses["WW_PO_SI_SEEPAGE_INST"], connection.FeatureClasses["WW_PO_DI_DISCHARGE"], connection.FeatureClasses["WW_PO_SW_SEWAGE_WORKS"], connection.FeatureClasses["WW_PO_FI_FITTING"] };
                SetReferenceByDesignation(feature, "IMP_FROM_POINT", "FID_FROM_POINT", RelatedFeatureClasses);
            }
        }

        internal void SearchAndUpdateToPoint(Feature feature)
        {
            if (feature == null)
            {
                return;
            }
            if (IsAvailableForSetReferenceByOid(feature, "IMP_TO_POINT", "FID_TO_POINT"))
            {
                // Same candidate classes in the same order as for the from point.
                List<FeatureClass> RelatedFeatureClasses = new List<FeatureClass>() { connection.FeatureClasses["WW_PO_MA_MANHOLE"], connection.FeatureClasses["WW_PO_SC_SPEC_CONSTR"], connection.FeatureClasses["WW_PO_SI_SEEPAGE_INST"], connection.FeatureClasses["WW_PO_DI_DISCHARGE"], connection.FeatureClasses["WW_PO_SW_SEWAGE_WORKS"], connection.FeatureClasses["WW_PO_FI_FITTING"] };
                SetReferenceByDesignation(feature, "IMP_TO_POINT", "FID_TO_POINT", RelatedFeatureClasses);
            }
        }

        internal void SearchAndUpdateSectionPoint(Feature feature)
        {
            if (feature == null)
            {
                return;
            }
            // First tries an exact ILI2_OID match on section points. If that finds no single
            // match, the section point is derived from the section that joins the from and to
            // points.
            if (IsAvailableForSetReferenceByOid(feature, "IMP_OID_SECTION_P", "FID_SECTION_P"))
            {
                FeatureClass RelatedFeatureClasses = connection.FeatureClasses["WW_PO_SE_SECTION_P"];
                if (!SetReferenceByOid(feature, "IMP_OID_SECTION_P", "FID_SECTION_P", RelatedFeatureClasses))
                {
                    UpdateSectionPointByFromToPoint(feature);
                }
            }
            else if (!CheckAttributIsNotNull(feature, "FID_SECTION_P", noWarning: true))
            {
                UpdateSectionPointByFromToPoint(feature);
            }
        }

        private void UpdateSectionPointByFromToPoint(Feature featureMaintenance)
        {
            FeatureClass sectionFeatureClass = connection.FeatureClasses["WW_PI_SECTION"];
            if (sectionFeatureClass == null)
            {
                return;
            }

            long? fidFromPoint = featureMaintenance.Attributes["FID_FROM_POINT"].ValueNullableLong;
            long? fidToPoint = featureMaintenance.Attributes["FID_TO_POINT"].ValueNullableLong;

            // Both ends are needed, because the section is found by the from point and then
            // confirmed by the to point.
            if (!fidFromPoint.HasValue || !fidToPoint.HasValue)
            {
                return;
            }

            // Finds every section that touches the from point at either end. Each one is then
            // checked to see whether its other end is the to point.
            string sqlString = $"FID_FEATURE_FROM = {fidFromPoint} or FID_FEATURE_TO = {fidFromPoint}";
            FeatureList sectionFeatures = sectionFeatureClass.GetFeatures(sqlString);
            if (!sectionFeatures.Any())
            {
                // Logs that no section touches the from point, naming both section attributes that
                // were searched.
                logger.WriteWarning(string.Format(Resources.MaintenanceCleanUpNoReferenceFound, featureMaintenance.FID,
                                                                                                featureMaintenance.Attributes["FID_SECTION_P"].Caption,
                                                                                                sectionFeatureClass.Caption,
                                                                                                $"[{sectionFeatureClass.Attributes["FID_FEATURE_FROM"].Caption}, {sectionFeatureClass.Attributes["FID_FEATURE_TO"].Caption}]",
                                                                                                fidFromPoint));
                return;
            }
            foreach (Feature sectionFeature in sectionFeatures)
            {
                SectionFromToHandler sectionFromToHandler = new SectionFromToHandler(sectionFeature, log4net.LogManager.GetLogger(GetType()));
                // Example: from = 10 and to = 20. A section whose From feature is 20 gives its To
                // section point, and a section whose To feature is 20 gives its From section
                // point. In both cases the chosen end is the one that does not match the to point.
                // The first matching section wins.
                if (sectionFromToHandler.GetFeature(SectionFromTo.From).FID == fidToPoint)
                {
                    SetSectionPointValue(sectionFromToHandler, featureMaintenance, SectionFromTo.To);
                    break;
                }
                else if (sectionFromToHandler.GetFeature(SectionFromTo.To).FID == fidToPoint)
                {
                    SetSectionPointValue(sectionFromToHandler, featureMaintenance, SectionFromTo.From);
                    break;
                }
            }
        }

        private void SetSectionPointValue(SectionFromToHandler sectionFromToHandler, Feature featureMaintenance, SectionFromTo getValueFromTo)
        {
            // When the handler returns no section point for that end, nothing is written and
            // nothing is logged.
            Feature sectionPointFeature = sectionFromToHandler.GetSectionPoint(getValueFromTo);
            if (sectionPointFeature == null)
            {
                return;
            }
            // Writes the reference and persists the maintenance at once, so later steps read the
            // stored value.
            featureMaintenance.Attributes["FID_SECTION_P"].Value = sectionPointFeature.FID;
            featureMaintenance.FeatureClass.UpdateFeature(ref featureMaintenance);
            logger.WriteInformation(string.Format(Resources.MaintenanceCleanUpReferenceUpdated,
                                                  featureMaintenance.FID,
                                                  featureMaintenance.Attributes["FID_SECTION_P"].Caption,
                                                  sectionPointFeature.FeatureClass.Caption,
                                                  sectionPointFeature.FeatureClass.Attributes["FID"],
                                                  sectionPointFeature.FID));
        }

        /// <summary>
        /// Returns true whether a connection already existed or a new one was inserted, and false
        /// only for a null feature.
        /// </summary>
        internal bool CheckAndCreateConnection(Feature feature)
        {
            if (feature == null)
            {
                return false;
            }
            // At most one connection per maintenance: any existing row with this FID_MAINTENANCE
            // ends the step.
            if (CheckIsMaConnectionExists(feature.FID))
            {
                logger.WriteInformation(string.Format(Resources.MaintenanceCleanUpConnectionExisting, feature.FID));
                return true;
            }
            Feature newMaConnectionFeature = CreateNewConnection(maConnectionFeatureClass, feature);
            // If IMP_OID_WW_CONSTRUCTION is empty, a warning is logged and FID_FEATURE is left
            // unset.
            if (CheckAttributIsNotNull(feature, "IMP_OID_WW_CONSTRUCTION"))
            {
                // Receives DBNull when no cached construction has this ILI2_OID.
                newMaConnectionFeature.Attributes["FID_FEATURE"].Value = GetFidWwConstruction(feature.Attributes["IMP_OID_WW_CONSTRUCTION"].ValueString);
            }
            if (CheckAttributIsNotNull(feature, "FID_SECTION_P"))
            {
                // FID_SECTION is taken from the section point's own FID_SECTION attribute, or
                // DBNull if the section point cannot be read.
                newMaConnectionFeature.Attributes["FID_SECTION"].Value = GetFidSectionByFidSectionPoint(feature.Attributes["FID_SECTION_P"].ValueLong);
            }
            // Inserting only after all attributes are set gives the new feature its FID, which the
            // log line then uses.
            maConnectionFeatureClass.InsertFeature(ref newMaConnectionFeature);
            logger.WriteInformation(string.Format(Resources.MaintenanceCleanUpConnectionCreated, feature.FID, newMaConnectionFeature.FID));
            return true;
        }

        private Feature CreateNewConnection(FeatureClass connectionFeatureClass, Feature maintenance)
        {
            // Builds the connection in memory only; the caller fills the construction and section
            // references and inserts it.
            Feature newMaConnectionFeature = connectionFeatureClass.CreateFeature();
            // The name is the GEN_ prefix, followed by the maintenance designation and FID.
            newMaConnectionFeature.Attributes["NAME_NUMBER"].Value = $"GEN_{maintenance.Attributes["DESIGNATION"].ValueString} ({maintenance.FID}";
            newMaConnectionFeature.Attributes["FID_MAINTENANCE"].Value = maintenance.FID;
            newMaConnectionFeature.Attributes["FID_CONTACT_DATA_OWNER"].Value = maintenance.Attributes["FID_CONTACT_DATA_OWNER"].Value;
            newMaConnectionFeature.Attributes["DATE_CREATION"].Value = maintenance.Attributes["DATE_CREATION"].Value;
            return newMaConnectionFeature;
        }

        private object GetFidWwConstruction(string ili2oid)
        {
            // The cache is loaded lazily. If no construction carries an ILI2_OID, it stays empty
            // and the scan runs again on every call.
            if (wwConstructionDictionary.Count < 1)
            {
                LoadConstructionDictionary();
            }
            if (wwConstructionDictionary.ContainsKey(ili2oid))
            {
                return wwConstructionDictionary[ili2oid];
            }
            else
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Returns DBNull rather than null when no FID is given or no section point exists, so the
        /// caller can assign the result straight to an attribute.
        /// </summary>
        private object GetFidSectionByFidSectionPoint(long? fidSectionPoint)
        {
            if (!fidSectionPoint.HasValue)
            {
                return DBNull.Value;
            }
            // The null-conditional call skips the lookup when the section point class is missing.
            Feature sectionPointFeature = connection.FeatureClasses["WW_PO_SE_SECTION_P"]?.GetFeature(fidSectionPoint.Value);
            if (sectionPointFeature == null)
            {
                return DBNull.Value;
            }
            return sectionPointFeature.Attributes["FID_SECTION"].Value;
        }

        private void LoadConstructionDictionary()
        {
            foreach (var constructionFCName in constructionFeatureClasses)
            {
                FeatureClass constructionFc = connection.FeatureClasses[constructionFCName];
                if (constructionFc != null)
                {
                    foreach (var feature in constructionFc.GetFeatures())
                    {
                        if (!feature.Attributes["ILI2_OID"].IsDBNull)
                        {
                            // Dictionary.Add throws if two constructions, in the same class or in
                            // different classes, share one ILI2_OID.
                            wwConstructionDictionary.Add(feature.Attributes["ILI2_OID"].ValueString, feature.FID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any exception from the query is treated as "exists", so on failure the caller skips
        /// creating a connection.
        /// </summary>
        internal bool CheckIsMaConnectionExists(long fidMaintenace)
        {
            try
            {
                if (maConnectionFeatureClass.GetFeatures("FID_MAINTENANCE = " + fidMaintenace.ToString()).Count == 0)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return true;
            }
        }

        private bool SetReferenceByDesignation(Feature feature, string designationAttributName, string relationToSetAttributName, List<FeatureClass> relatedFeatureClasses)
        {
            // Matches the related features by their DESIGNATION attribute.
            return SetReferenceByAttribute(feature, designationAttributName, relationToSetAttributName, relatedFeatureClasses, "DESIGNATION");
        }

        private bool SetReferenceByOid(Feature feature, string oidAttributName, string relationToSetAttributName, FeatureClass relatedFeatureClass)
        {
            // Matches a single related class by its ILI2_OID attribute.
            return SetReferenceByAttribute(feature, oidAttributName, relationToSetAttributName, relatedFeatureClass, "ILI2_OID");
        }

        private bool SetReferenceByAttribute(Feature feature, string attributName, string relationToSetAttributName, FeatureClass relatedFeatureClass, string relatedFeatureAttributName)
        {
            return SetReferenceByAttribute(feature, attributName, relationToSetAttributName, new List<FeatureClass>() { relatedFeatureClass }, relatedFeatureAttributName);
        }

        /// <summary>
        /// Queries the first class in the list and, when it has no match, recurses on the rest with
        /// isFirstFeatureClass false, so only the outermost call logs "not found". A match found in
        /// a later class still makes the outer call return false. The from/to callers ignore this
        /// return value, but the section-point caller acts on it.
        /// </summary>
        private bool SetReferenceByAttribute(Feature feature, string attributName, string relationToSetAttributName, List<FeatureClass> relatedFeatureClasses, string relatedFeatureAttributName, bool isFirstFeatureClass = true)
        {
            // The recursion stops here once every class has been tried.
            if (relatedFeatureClasses == null || relatedFeatureClasses.Count == 0)
            {
                return false;
            }
            string attributValue = feature.Attributes[attributName].ValueString;
            if (string.IsNullOrEmpty(attributValue))
            {
                return false;
            }
            // Single quotes are doubled to form a valid SQL string literal; for example, the value
            // A'1 becomes 'A''1'.
            string sqlQuery = $"{relatedFeatureAttributName} = '{attributValue.Replace("'", "''")}'";
            FeatureClass fc = relatedFeatureClasses.First();
            FeatureList features = fc.GetFeatures(sqlQuery);
            if (features.Count() == 0)
            {
                // Removes the class just queried so that the recursive call tries the next one.
                List<FeatureClass> remainingFeatureClasses = relatedFeatureClasses.Except(new List<FeatureClass>() { fc }).ToList();
                if (!SetReferenceByAttribute(feature, attributName, relationToSetAttributName, remainingFeatureClasses, relatedFeatureAttributName, false)
                    && isFirstFeatureClass)
                {
                    string fcCaptionString = string.Join(",", relatedFeatureClasses.Select(fc => fc.Caption)) ?? "";
                    // Brackets mark the caption as a list when several classes were searched.
                    if (relatedFeatureClasses.Count > 1)
                    {
                        fcCaptionString = "[" + fcCaptionString + "]";
                    }
                    logger.WriteWarning(string.Format(Resources.MaintenanceCleanUpNoReferenceFound, feature.FID,
                                                                                                    feature.Attributes[relationToSetAttributName].Caption,
                                                                                                    fcCaptionString,
                                                                                                    fc.Attributes[relatedFeatureAttributName],
                                                                                                    attributValue));
                }
                return false;
            }
            // Several matches in one class count as ambiguous: a warning is logged, nothing is
            // written, and the remaining classes are not searched.
            if (features.Count() > 1)
            {
                logger.WriteWarning(string.Format(Resources.MaintenanceCleanUpMoreThanOneReferenceFound, feature.FID,
                                                                                                            feature.Attributes[relationToSetAttributName].Caption,
                                                                                                            fc.Caption,
                                                                                                            fc.Attributes[relatedFeatureAttributName],
                                                                                                            attributValue));
                return false;
            }
            // Exactly one match: its FID is written and the feature is persisted immediately.
            feature.Attributes[relationToSetAttributName].Value = features[0].FID;
            feature.FeatureClass.UpdateFeature(ref feature);
            logger.WriteInformation(string.Format(Resources.MaintenanceCleanUpReferenceUpdated,
                                                  feature.FID,
                                                  feature.Attributes[relationToSetAttributName].Caption,
                                                  fc.Caption,
                                                  fc.Attributes[relatedFeatureAttributName],
                                                  attributValue));
            return true;
        }

        /// <summary>
        /// Returns true only when the target reference is empty (checked silently) and the import
        /// value is present (a warning is logged if it is empty).
        /// </summary>
        private bool IsAvailableForSetReferenceByOid(Feature feature, string impAttributName, string targetAttributName)
        {
            if (CheckAttributIsNotNull(feature, targetAttributName, noWarning: true))
            {
                //object is already set
                return false;
            }
            if (!CheckAttributIsNotNull(feature, impAttributName))
            {
                //no oid is available
                return false;
            }
            return true;
        }

        /// <summary>
        /// An attribute missing from the feature throws ArgumentNullException with the attribute
        /// name. A DB-null value returns false and logs a warning unless noWarning is set.
        /// </summary>
        private bool CheckAttributIsNotNull(Feature feature, string attributName, bool noWarning = false)
        {
            Autodesk.Map.IM.Data.Attribute att = feature.Attributes[attributName];
            if (att == null)
            {
                throw new ArgumentNullException(attributName);
            }
            if (att.IsDBNull)
            {
                if (noWarning)
                {
                    return false;
                }
                logger.WriteWarning(string.Format(Resources.MaintenanceCleanUpEmptyAttribute, feature.FID, att.Caption));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the message at the given level. For any level other than Error, Warning or
        /// Information, nothing is logged and the Information icon is kept.
        /// </summary>
        private void LogAndShowMessage(LogLevel logLevel, string message)
        {
            MessageBoxIcon messageBoxIcon = MessageBoxIcon.Information;
            switch (logLevel)
            {
                case LogLevel.Error:
                    logger.WriteError(message);
                    messageBoxIcon = MessageBoxIcon.Stop;
                    break;
                case LogLevel.Warning:
                    logger.WriteWarning(message);
                    messageBoxIcon = MessageBoxIcon.Warning;
                    break;
                case LogLevel.Information:
                    logger.WriteInformation(message);
                    messageBoxIcon = MessageBoxIcon.Information;
                    break;
            }
            if (withFeedback)
            {
                // Any failure to show the message box is swallowed, so the log entry alone
                // remains.
                try
                {
                    connection.GetDocument().ApplicationObject.MessageBox(message, Resources.genModulName, messageBoxIcon);
                }
                catch
                {
                }
            }
        }
    }
}
