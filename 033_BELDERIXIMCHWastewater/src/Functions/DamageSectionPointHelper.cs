/*
 * Places points for sewer section damages (WW_MA_IN_DA_SECTION) by asking an LrsSewer for a point
 * at each damage's DISTANCE value. Maintenance records, given directly or selected by import, pass
 * each linked damage to CreateDamageSectionPoint, which applies the overwrite mode and resolves
 * the maintenance. The LrsSewer is built from the maintenance's from and to points and from the
 * chain of section point, section and sewer. It is built once per maintenance FID and cached
 * together with any failure message. LineStringWithAttr is a read-only carrier for a line with its
 * FID, optional end FIDs and a virtual flag.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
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
    internal class DamageSectionPointHelper
    {
        private ILogger logger;
        private Autodesk.Map.IM.Data.TBConnection connection;
        /// <summary>
        /// Cache keyed by maintenance FID, holding the built LrsSewer or null with the reason it
        /// could not be built. It is kept for the life of the helper, so all damages of one
        /// maintenance share one LrsSewer or one failure message.
        /// </summary>
        private Dictionary<long, (LrsSewer? lrsSewer, string message)> lrsSewerByMaintenances = new Dictionary<long, (LrsSewer? lrsSewer, string message)>();

        public DamageSectionPointHelper(ILogger logger, TBConnection connection)
        {
            this.logger = logger;
            this.connection = connection;
        }

        #region Group CreateDamageSectionPoint

        internal void CreateDamageSectionPointByFidImport(long fidImport)
        {
            // Despite the variable name, these are the maintenance records of the import. Their
            // section damages are selected per maintenance further down.
            Autodesk.Map.IM.Data.FeatureList sewerSections = connection.FeatureClasses["WW_MA_MAINTENANCE"].GetFeatures($"FID_MA_IMPORT = {fidImport}");
            if (sewerSections == null || sewerSections.Count < 1)
            {
                return;
            }
            // No errors are collected here, so failures appear only in the log. Overwrite.Never
            // keeps existing geometries.
            Action<long> onFail = (fid) => { };
            foreach (Autodesk.Map.IM.Data.Feature f in sewerSections)
            {
                CreateDamageSectionPointByMaintenance(f, onFail, Overwrite.Never);
            }
        }

        internal void CreateDamageSectionPointByMaintenance(Autodesk.Map.IM.Data.Feature feature, MultiExecutionHandler multiExecutionHandler, Overwrite overwrite = Overwrite.Never)
        {
            // Invoked with the maintenance FID, once per failing damage.
            Action<long> onFail = (fid) => { multiExecutionHandler.AddError(String.Format(Resources.DamagePointCouldNotCreateGeometry, fid)); };
            CreateDamageSectionPointByMaintenance(
                feature,
                onFail,
                overwrite
                );
        }

        private void CreateDamageSectionPointByMaintenance(Autodesk.Map.IM.Data.Feature feature, Action<long> onFail, Overwrite overwrite)
        {
            long fidMaintenance = feature.FID;
            Autodesk.Map.IM.Data.FeatureClass fcDamage = feature.FeatureClass.Connection.FeatureClasses["WW_MA_IN_DA_SECTION"];
            if (fcDamage == null)
            {
                throw new Autodesk.Map.IM.Data.FeatureClassNotFoundException("WW_MA_IN_DA_SECTION");
            }
            Autodesk.Map.IM.Data.FeatureList relatedDamages = fcDamage.GetFeatures($"FID_MAINTENANCE = {fidMaintenance}");
            // A false result lets the loop continue. An exception, for example from reading
            // DISTANCE or from UpdateFeature, leaves the loop and skips the remaining damages.
            foreach (Autodesk.Map.IM.Data.Feature f in relatedDamages)
            {
                bool success = CreateDamageSectionPoint(f, overwrite);
                if (!success)
                {
                    onFail.Invoke(feature.FID);
                }
            }
        }
        #endregion
        #region Core CreateDamageSectionPoint

        /// <summary>
        /// true means the point was written or an existing geometry was kept on purpose. false
        /// means a lookup or the point creation failed, and the failure has already been logged.
        /// </summary>
        internal bool CreateDamageSectionPoint(Autodesk.Map.IM.Data.Feature feature, Overwrite overwrite)
        {
            if (!feature.Attributes["GEOM"].IsDBNull)
            {
                if (overwrite == Overwrite.Ask)
                {
                    // No is the default button, so pressing Enter keeps the geometry, and
                    // declining still returns true.
                    DialogResult result = MessageBox.Show(
                        Resources.DamageSectionPointHelperOverwriteQuestion,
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
                    logger.WriteInformation(string.Format(Resources.DamageSectionPointGeometrieExisting, feature.FID));
                    return true;
                }
            }
            // Reached when the damage has no geometry, after a Yes in Ask mode, or for any
            // Overwrite value other than Ask and Never.
            Autodesk.Map.IM.Data.Feature? fMaintenance = GetRelatedFeature("WW_MA_MAINTENANCE", "FID_MAINTENANCE", feature, logger);
            if (fMaintenance == null)
            {
                logger.WriteError(String.Format(Resources.DamagePointCouldNotCreateGeometryRelatedMaintenanceNotFount, feature.FID));
                return false;
            }
            long fidMainenance = fMaintenance.FID;

            if (!lrsSewerByMaintenances.ContainsKey(fidMainenance))
            {
                lrsSewerByMaintenances.Add(fMaintenance.FID, GetLrsSewerByMaintenance(fMaintenance));
            }
            if (lrsSewerByMaintenances[fidMainenance].lrsSewer == null)
            {
                logger.WriteError(String.Format(Resources.DamagePointCouldNotCreateGeometryWithMessage, feature.FID, lrsSewerByMaintenances[fidMainenance].message));
                return false;
            }
            // A missing or non-numeric DISTANCE throws here instead of returning false.
            double distance = GetAttributeDoubleValue(feature, "DISTANCE");
            (Point? geometry, string message) = lrsSewerByMaintenances[fidMainenance].lrsSewer.CreatePointOnSewer(distance);

            if (geometry == null)
            {
                logger.WriteError(String.Format(Resources.DamagePointCouldNotCreateGeometryWithMessage, feature.FID, message));
                return false;
            }

            // The update has no exception handling, so an error while writing propagates to the
            // caller.
            feature.Geometry = geometry;
            feature.FeatureClass.UpdateFeature(ref feature);

            logger.WriteInformation(string.Format(Resources.DamageSectionPointSuccess, feature.FID));
            return true;
        }

        /// <summary>
        /// Collects what LrsSewer is built from: the maintenance's from and to point FIDs, then the
        /// chain from maintenance to section point (FID_SECTION_P) to section (FID_SECTION) to
        /// sewer (FID_PI_SEWER). The first missing link decides the returned message, and the
        /// message is empty when the LrsSewer is created.
        /// </summary>
        private (LrsSewer? lrs, string message) GetLrsSewerByMaintenance(Autodesk.Map.IM.Data.Feature fMaintenance)
        {
            Autodesk.Map.IM.Data.Attribute? aFidFromPoint = fMaintenance.Attributes["FID_FROM_POINT"];
            if (aFidFromPoint.IsDBNull)
            {
                return (null, String.Format(Resources.DamagePointMaintenanceFromPointNotFound, fMaintenance.FID));
            }
            long fidPointPriceAddendum = aFidFromPoint.ValueLong;

            Autodesk.Map.IM.Data.Attribute? aFidToPoint = fMaintenance.Attributes["FID_TO_POINT"];
            if (aFidToPoint.IsDBNull)
            {
                return (null, String.Format(Resources.DamagePointMaintenanceToPointNotFound, fMaintenance.FID));
            }
            long fidPointEnd = aFidToPoint.ValueLong;

            // GetRelatedFeature logs nothing in this class, so the reason for a failure travels
            // back in the returned message.
            Autodesk.Map.IM.Data.Feature? fSectionPoint = GetRelatedFeature("WW_PO_SE_SECTION_P", "FID_SECTION_P", fMaintenance, logger);
            if (fSectionPoint == null)
            {
                return (null, String.Format(Resources.DamageSectionMaintenanceSectionPointNotFound, fMaintenance.FID));
            }

            Autodesk.Map.IM.Data.Feature? fSection = GetRelatedFeature("WW_PI_SECTION", "FID_SECTION", fSectionPoint, logger);
            if (fSection == null)
            {
                return (null, String.Format(Resources.DamageSectionSectionPointSectionNotFound, fSectionPoint.FID));
            }

            Autodesk.Map.IM.Data.Attribute? aFidSewer = fSection.Attributes["FID_PI_SEWER"];
            if (aFidSewer.IsDBNull)
            {
                return (null, String.Format(Resources.DamageSectionSewerNotFound, fSection.FID));
            }
            long fidSewer = aFidSewer.ValueLong;

            return (new LrsSewer(connection.FeatureClasses["WW_PI_SEWER"].GetFeature(fidSewer), fidPointPriceAddendum, fidPointEnd, fSectionPoint.FID, logger), String.Empty);
        }
        #endregion
        #region Get attributes

        /// <summary>
        /// Throws AttributeNotFoundException when the attribute is absent. When ValueDouble cannot
        /// be read, it throws a plain Exception with a formatted message and does not keep the
        /// original exception.
        /// </summary>
        private double GetAttributeDoubleValue(Autodesk.Map.IM.Data.Feature feature, string attributeName)
        {
            Autodesk.Map.IM.Data.Attribute valueAttribute = feature.Attributes[attributeName];
            if (valueAttribute == null)
            {
                throw new Autodesk.Map.IM.Data.AttributeNotFoundException(feature.FeatureClass.Name, attributeName);
            }
            try
            {
                return valueAttribute.ValueDouble;
            }
            catch
            {
                throw new Exception(String.Format(Resources.DamageSectionPointCouldNotReadAsNumber, feature.FID, attributeName, feature.FeatureClass.Name));
            }
        }
        #endregion
        #region Helper methods

        /// <summary>
        /// Same lookup as in DamageManholePointHelper, but it logs nothing: a null source, an empty
        /// FID attribute and an unknown FID all return null, and the caller supplies the message.
        /// </summary>
        private static Autodesk.Map.IM.Data.Feature? GetRelatedFeature(string relatedFeatureClassName, string fidAttributName, Autodesk.Map.IM.Data.Feature? sourceFeature, ILogger logger)
        {
            if (sourceFeature == null)
            {
                return null;
            }
            Autodesk.Map.IM.Data.FeatureClass relatedFeatureClass = sourceFeature.FeatureClass.Connection.FeatureClasses[relatedFeatureClassName];
            Autodesk.Map.IM.Data.Attribute? aDamage = sourceFeature.Attributes[fidAttributName];
            if (aDamage.IsDBNull)
            {
                return null;
            }
            long fidRelatedFeature = aDamage.ValueLong;
            Autodesk.Map.IM.Data.Feature? relatedFeature = relatedFeatureClass.GetFeature(fidRelatedFeature);
            if (relatedFeature == null)
            {
                return null;
            }
            return relatedFeature;
        }
        #endregion


    }

    /// <summary>
    /// Read-only after construction, because every property has a private setter that only the
    /// constructor sets. FidStart and FidEnd are nullable so that a line without a known start or
    /// end FID can be represented.
    /// </summary>
    internal sealed class LineStringWithAttr
    {
        internal LineString Line { get; private set; }
        internal long Fid { get; private set; }
        internal long? FidStart { get; private set; }
        internal long? FidEnd { get; private set; }
        internal bool IsVirtual { get; private set; }

        public LineStringWithAttr(LineString line, long fid, long? fidStart, long? fidEnd, Boolean isVirtual)
        {
            Line = line;
            Fid = fid;
            FidStart = fidStart;
            FidEnd = fidEnd;
            IsVirtual = isVirtual;
        }
    }
}
