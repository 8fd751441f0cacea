/*
 * Assigns point geometries to manhole damage records (WW_MA_IN_DA_MANHOLE) by giving each damage
 * the geometry of the manhole construction feature that its maintenance record references through
 * FID_FROM_POINT. The entry points take either one maintenance feature or all maintenance records
 * of an import, and pass every damage linked by FID_MAINTENANCE to CreateDamageManholePoint. That
 * method applies an overwrite mode to damages that already have a geometry and resolves the
 * maintenance. It looks up the construction feature once per maintenance FID and caches the
 * result, or the failure message, for later damages. Outcomes are written to the logger, and the
 * maintenance-based entry point also reports failures to a MultiExecutionHandler.
 */
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static BELDERIX.IM.CH.Wastewater.Functions.DamageGeometries;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal class DamageManholePointHelper
    {
        private ILogger logger;
        private Autodesk.Map.IM.Data.TBConnection connection;
        /// <summary>
        /// Cache keyed by maintenance FID. Each entry holds the resolved construction utility
        /// feature, or null with the reason it was not found. It lives as long as the helper
        /// instance and nothing clears it, so a maintenance that failed once fails again for later
        /// damages without a new query.
        /// </summary>
        private Dictionary<long, (Autodesk.Map.IM.Utilities.UtilityFeature? geom, string message)> maintenances = new Dictionary<long, (Autodesk.Map.IM.Utilities.UtilityFeature? geom, string message)>();


        public DamageManholePointHelper(ILogger logger, Autodesk.Map.IM.Data.TBConnection connection)
        {
            this.logger = logger;
            this.connection = connection;
        }

        internal void CreateDamageManholePointByMaintenance(Autodesk.Map.IM.Data.Feature feature, MultiExecutionHandler multiExecutionHandler, Overwrite overwrite = Overwrite.Never)
        {
            // Receives the maintenance FID, not the damage FID, so a maintenance with three
            // failing damages adds three errors with the same FID.
            Action<long> onFail = (fid) => { multiExecutionHandler.AddError(String.Format(Resources.DamagePointCouldNotCreateGeometry, fid)); };
            CreateDamageManholePointByMaintenance(
                feature,
                onFail,
                overwrite
                );
        }

        internal void CreateDamageManholePointByFidImport(long fidImport)
        {
            Autodesk.Map.IM.Data.FeatureList damageManholePoints = connection.FeatureClasses["WW_MA_MAINTENANCE"].GetFeatures($"FID_MA_IMPORT = {fidImport}");
            if (damageManholePoints == null || damageManholePoints.Count < 1)
            {
                return;
            }
            // Failures are not collected here and show up only in the log entries written by
            // CreateDamageManholePoint. Overwrite.Never keeps existing damage geometries.
            Action<long> onFail = (fid) => { };
            foreach (Autodesk.Map.IM.Data.Feature f in damageManholePoints)
            {
                CreateDamageManholePointByMaintenance(f, onFail, Overwrite.Never);
            }
        }

        /// <summary>
        /// Creates the damage points of all manhole damages related to the maintenance.
        /// </summary>
        /// <exception cref="Autodesk.Map.IM.Data.FeatureClassNotFoundException"></exception>
        private void CreateDamageManholePointByMaintenance(Autodesk.Map.IM.Data.Feature feature, Action<long> onFail, Overwrite overwrite)
        {
            long fidMaintenance = feature.FID;
            Autodesk.Map.IM.Data.FeatureClass fcDamage = feature.FeatureClass.Connection.FeatureClasses["WW_MA_IN_DA_MANHOLE"];
            if (fcDamage == null)
            {
                throw new Autodesk.Map.IM.Data.FeatureClassNotFoundException("WW_MA_IN_DA_MANHOLE");
            }
            Autodesk.Map.IM.Data.FeatureList relatedDamages = fcDamage.GetFeatures($"FID_MAINTENANCE = {fidMaintenance}");
            // A failing damage does not stop the loop, so the remaining damages of the maintenance
            // are still processed.
            foreach (Autodesk.Map.IM.Data.Feature f in relatedDamages)
            {
                bool success = CreateDamageManholePoint(f, overwrite);
                if (!success)
                {
                    onFail.Invoke(feature.FID);
                }
            }
        }

        /// <summary>
        /// Returns true both when a geometry was written and when an existing geometry is
        /// deliberately kept, so only lookup or update problems count as failure.
        /// </summary>
        internal bool CreateDamageManholePoint(Autodesk.Map.IM.Data.Feature feature, Overwrite overwrite)
        {
            if (!feature.Attributes["GEOM"].IsDBNull)
            {
                if (overwrite == Overwrite.Ask)
                {
                    // The second button (No) is the default, so pressing Enter keeps the existing
                    // geometry. The question is asked separately for every damage that already has
                    // a geometry.
                    DialogResult result = MessageBox.Show(
                        Resources.DamageManholePointHelperOverwriteQuestion,
                        Resources.genModulName,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.No)
                    {
                        return true;
                    }
                }
                else if (overwrite == Overwrite.Never)
                {
                    logger.WriteInformation(string.Format(Resources.DamageManholePointGeometrieExisting, feature.FID));
                    return true;
                }
            }

            // Reached for damages without a geometry, after a Yes in Ask mode, or for any
            // Overwrite value other than Ask and Never.
            Autodesk.Map.IM.Data.Feature? fMaintenance = GetRelatedFeature("WW_MA_MAINTENANCE", "FID_MAINTENANCE", feature, logger);
            if (fMaintenance == null)
            {
                logger.WriteError(String.Format(Resources.DamagePointCouldNotCreateGeometry, feature.FID));
                return false;
            }
            long fidMaintenance = fMaintenance.FID;
            // The first damage of a maintenance resolves the construction feature, and later
            // damages of the same maintenance reuse the cached result.
            if (!maintenances.ContainsKey(fidMaintenance))
            {
                maintenances.Add(fMaintenance.FID, GetMaintenanceFromPoint(fMaintenance));
            }
            if (maintenances[fidMaintenance].geom == null)
            {
                logger.WriteError(String.Format(Resources.DamagePointCouldNotCreateGeometryWithMessage, feature.FID, maintenances[fidMaintenance].message));
                return false;
            }
            try
            {
                // All damages of one maintenance receive the geometry of the same construction
                // feature. An exception from either the assignment or UpdateFeature is logged and
                // turned into false.
                feature.Geometry = maintenances[fidMaintenance].geom.GeomFeature.Geometry;
                feature.FeatureClass.UpdateFeature(ref feature);
            }
            catch (Exception ex)
            {
                {
                    logger.WriteError(String.Format(Resources.DamagePointCouldNotCreateGeometryWithMessage, feature.FID, ex.Message));
                    return false;
                }
            }

            logger.WriteInformation(string.Format(Resources.DamageManholePointSuccess, feature.FID));
            return true;
        }

        /// <summary>
        /// Resolves the construction feature in three steps: it reads FID_FROM_POINT, loads the
        /// feature with that FID from whichever feature class of the connection holds it, and then
        /// obtains its utility feature, which carries the geometry. Any step that does not yield
        /// exactly one result returns null with a message, and the message is empty on success.
        /// </summary>
        private (Autodesk.Map.IM.Utilities.UtilityFeature?, string) GetMaintenanceFromPoint(Autodesk.Map.IM.Data.Feature fMaintenance)
        {
            Autodesk.Map.IM.Data.Attribute? aFidFromPoint = fMaintenance.Attributes["FID_FROM_POINT"];
            if (aFidFromPoint.IsDBNull)
            {
                return (null, String.Format(Resources.DamagePointMaintenanceFromPointNotFound, fMaintenance.FID));
            }
            long fidPointPriceAddendum = aFidFromPoint.ValueLong;

            var manholeConstructionObjects = connection.FeatureClasses.GetFeatures(new List<long> { fidPointPriceAddendum }, false).ToList();

            // Zero hits (an unknown FID) and several hits both count as not found.
            if (manholeConstructionObjects.Count != 1)
            {
                return (null, String.Format(Resources.DamagePointMaintenanceFromPointNotFound, fMaintenance.FID));

            }
            var utilityFeatureClass = Autodesk.Map.IM.Utilities.UtilityFeatureClassFactory.GetInstance(manholeConstructionObjects?.FirstOrDefault());
            if (utilityFeatureClass == null)
            {
                return (null, String.Format(Resources.DamagePointMaintenanceFromPointNotFound, fMaintenance.FID));
            }
            Autodesk.Map.IM.Data.Feature attributeFeature = manholeConstructionObjects.FirstOrDefault();
            List<Autodesk.Map.IM.Utilities.UtilityFeature> utilityFeatures = utilityFeatureClass.GetUtilityFeaturesFromAttrFeatures(new List<Autodesk.Map.IM.Data.Feature> { attributeFeature });
            // This message names the point FID rather than the maintenance FID, because the point
            // was found but its utility geometry was not.
            if (utilityFeatures.Count != 1)
            {
                return (null, String.Format(Resources.DamageManholeConstructionGeomNotFound, fidPointPriceAddendum));
            }
            return (utilityFeatures.FirstOrDefault(), String.Empty);
        }

        /// <summary>
        /// Follows a FID attribute of sourceFeature into the named feature class. Returns null for
        /// a null source, an empty FID attribute or a FID with no matching feature, and logs a
        /// warning in the last two cases.
        /// </summary>
        private static Autodesk.Map.IM.Data.Feature? GetRelatedFeature(string relatedFeatureClassName, string fidAttributName, Autodesk.Map.IM.Data.Feature sourceFeature, ILogger logger)
        {
            if (sourceFeature == null)
            {
                return null;
            }
            Autodesk.Map.IM.Data.FeatureClass relatedFeatureClass = sourceFeature.FeatureClass.Connection.FeatureClasses[relatedFeatureClassName];
            Autodesk.Map.IM.Data.Attribute? aDamage = sourceFeature.Attributes[fidAttributName];
            if (aDamage.IsDBNull)
            {
                logger.WriteWarning(String.Format(Resources.DamagePointNoRelatedObject, sourceFeature.FID, relatedFeatureClass.Caption));
                return null;
            }
            long fidRelatedFeature = aDamage.ValueLong;
            Autodesk.Map.IM.Data.Feature? relatedFeature = relatedFeatureClass.GetFeature(fidRelatedFeature);
            if (relatedFeature == null)
            {
                logger.WriteWarning(String.Format(Resources.DamagePointRelatedObjectNotFound, sourceFeature.FID, relatedFeatureClass.Caption, fidRelatedFeature));
                return null;
            }
            return relatedFeature;
        }
    }
}
