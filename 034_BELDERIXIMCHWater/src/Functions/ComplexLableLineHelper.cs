/*
 * Creates and maintains anchor lines that link a label feature to its parent feature. Each line
 * lives in the anchor-line class chosen from the label's class name and points back to its label
 * through FID_PARENT. GB_SYSTEM_CREATED records whether the line was built automatically (1) or
 * digitized by the user (0). CreateDefaultHelpLine and UpdateDefaultHelpLine draw a straight line
 * from the label point to the parent's first geometry, and the update leaves user-digitized lines
 * untouched. CreateCustomHelpLine lets the user digitize a line on the map, which either replaces
 * an existing line's geometry or is inserted as a new line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.CH.Water.Properties;

namespace BELDERIX.IM.CH.Water.Functions
{
    internal static class ComplexLableLineHelper
    {
        /// <summary>
        /// Callback passed to DigitizeFeatures; it returns true for every feature.
        /// </summary>
        private static bool DontInsertTemporaryFeatureDelegate(ref Feature feature, bool target)
        {
            return true;
        }

        internal static void CreateCustomHelpLine(Document doc, Feature fLabel)
        {
            FeatureClass fcLine = GetLineFeatureClassFromFeature(doc, fLabel);

            if (fcLine == null)
            {
                return;
            }

            // Lines are matched by scanning the whole anchor-line class for a FID_PARENT equal to
            // the label's FID; when several match, only the first is edited.
            Int32 result = fcLine.GetFeatures().Count(item => item.Attributes.Get("FID_PARENT").ValueLong == fLabel.FID);
            Feature fLine = null;

            if (result > 0)
            {
                fLine = fcLine.GetFeatures().Where(item => item.Attributes.Get("FID_PARENT").ValueLong == fLabel.FID).ToList().FirstOrDefault();
                if (fLine == null)
                {
                    return;
                }

                FeatureList flist = doc.Map.DigitizeFeatures(
                    fcLine,
                    FeatureClassType.LineString,
                    Resources.MapDigitizeLineString,
                    string.Empty,
                    true,
                    null,
                    DontInsertTemporaryFeatureDelegate);

                // When the user digitizes nothing, the existing line is left unchanged.
                if (flist.Count > 0)
                {
                    // The geometry of the existing line is replaced and it is marked as hand-drawn
                    // (GB_SYSTEM_CREATED = 0).
                    fLine.Geometry = flist.First().Geometry;
                    fLine.TrySetAttributeValue<int>("GB_SYSTEM_CREATED", 0);
                    fcLine.UpdateFeature(ref fLine);
                    return;
                }
            }
            else
            {
                // The new feature is created first but inserted only if the user digitizes a line;
                // otherwise the method returns without inserting it.
                fLine = fcLine.CreateFeature();
                Feature fDigitizedLine = doc.Map
                    .DigitizeFeatures(
                        fcLine,
                        FeatureClassType.LineString,
                        Resources.MapDigitizeLineString,
                        string.Empty,
                        true,
                        null,
                        DontInsertTemporaryFeatureDelegate)
                    .FirstOrDefault();

                if (fDigitizedLine == null)
                {
                    return;
                }

                fLine.TrySetAttributeValue<long>("FID_PARENT", fLabel.FID);
                // The value 0 marks the line as hand-drawn, so UpdateDefaultHelpLine will not
                // overwrite it.
                fLine.TrySetAttributeValue<int>("GB_SYSTEM_CREATED", 0);
                fLine.Geometry = fDigitizedLine.Geometry;

                fcLine.InsertFeature(ref fLine);
            }
        }

        /// <summary>
        /// Helfer für den DBasefileDialog. Er erzeugt für ein Label eine anchorLine zur Geometrie des Parent-Features.
        /// </summary>
        /// <param name="doc">Das document</param>
        /// <param name="feature">Der current feature</param>
        internal static void CreateDefaultHelpLine(Document doc, Feature feature)
        {
            FeatureClass fcLine = GetLineFeatureClassFromFeature(doc, feature);

            if (fcLine == null)
            {
                return;
            }

            Feature fLine = fcLine.CreateFeature();
            fLine.Geometry = CreateDefaultLineString(feature);
            fLine.TrySetAttributeValue<long>("FID_PARENT", feature.FID);
            // The value 1 marks the line as system-created, which lets UpdateDefaultHelpLine move
            // it; a new line is inserted on every call without checking for an existing one.
            fLine.TrySetAttributeValue<int>("GB_SYSTEM_CREATED", 1);
            fcLine.InsertFeature(ref fLine);
        }

        /// <summary>
        /// Aktualisiert die automatisch erzeugte anchorLine eines Labels.
        /// </summary>
        /// <param name="doc">Das document</param>
        /// <param name="feature">Der current feature</param>
        internal static void UpdateDefaultHelpLine(Document doc, Feature feature)
        {
            FeatureClass fcLine = GetLineFeatureClassFromFeature(doc, feature);

            if (fcLine == null)
            {
                return;
            }

            // Only the first line whose FID_PARENT matches is considered, and it is moved only
            // when GB_SYSTEM_CREATED is 1; a label without a line gets none created here.
            if (fcLine.GetFeatureCount() > 0L)
            {
                List<Feature> ls = fcLine.GetFeatures().Where(item => item.Attributes.Get("FID_PARENT").ValueLong == feature.FID).ToList();
                if (ls.Count > 0)
                {
                    Feature fLine = ls.First();
                    if (fLine.Attributes.Get("GB_SYSTEM_CREATED").ValueInt == 1)
                    {
                        fLine.Geometry = CreateDefaultLineString(feature);
                        fcLine.UpdateFeature(ref fLine);
                    }
                }
            }
        }

        /// <summary>
        /// The label geometry must be a Point, and the label must have at least one parent whose
        /// first geometry is a Point; otherwise the cast, the index or a null access throws.
        /// </summary>
        private static LineString CreateDefaultLineString(Feature feature)
        {
            LineString geomLine = new LineString();
            Point p = (Point)feature.Geometry;
            geomLine.StartPoint = new LinePoint(p.X, p.Y);

            var geoms = feature.ParentFeatures[0].FindGeoms();
            Point p2 = (Point)geoms.FirstOrDefault().Geometry;
            geomLine.EndPoint = new LinePoint(p2.X, p2.Y);
            return geomLine;
        }

        private static FeatureClass GetLineFeatureClassFromFeature(Document doc, Feature feature)
        {
            // The match is on exact, case-sensitive label class names; any other class yields
            // null, and then each method here returns without a change.
            switch (feature.FeatureClass.Name)
            {
                case "WA_PO_HY_HYDRANT_TBL":
                    return doc.Connection.FeatureClasses.Get("WA_PO_HY_ANCHOR_LINE");
                case "WA_SI_SITE_TBL":
                    return doc.Connection.FeatureClasses.Get("WA_SI_ANCHOR_LINE");
                default:
                    return null;
            }
        }
    }
}
