/*
 * Turns a set of map line features into one AutoCAD polyline or multiline on a given layer and
 * appends it to the drawing database inside the caller's transaction. ConvertLineToLayer checks
 * the layer and gets one geometry from GetLineGeometry: the single feature's own geometry, or the
 * features joined by ConcatLines. It then takes the multiline path when the rule sets MLineScale
 * and the polyline path otherwise. Each path imports the rule's line style through its controller,
 * builds the entity, and copies layer, color, linetype, scale and weight from the rule. Failures
 * are logged with layer name, feature class and feature FIDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;

using BELDERIX.API.Core.Logging;
using BELDERIX.AC.API.Entities;
using BELDERIX.IM.DWG.Export.Common.Config;
using BELDERIX.IM.DWG.Export.PlugIn.StyleController;

namespace BELDERIX.IM.DWG.Export.PlugIn.MapToAcad
{
    internal static class LineConverter
    {
        /// <summary>
        /// Fallbacks for rule values left unset, applied through the null-coalescing calls in the
        /// ApplyProperties methods; the linetype name is used only when the rule has no LineStyle.
        /// </summary>
        private const string DEFAULTLINETYPE = "ByLayer";
        private const double DEFAULTLINETYPESCALE = 1;
        private const double DEFAULTSCALE = 1;
        private const double DEFAULTLINEWEIGHT = 0;

        /// <summary>
        /// Null means the layer id was invalid or no geometry could be built. An empty list means
        /// the entity could not be built or appended. Otherwise the list holds exactly one id,
        /// because all the features are merged into a single entity.
        /// </summary>
        internal static List<ObjectId> ConvertLineToLayer(AcLayer acLayer, IEnumerable<Feature> features,
            FeatureClassRule featureClassRule, Transaction transaction, LineStyleController lineStyleController,
            MLineStyleController mlineStyleController, ILogger logger)
        {
            // check layer id
            ObjectId layerId = acLayer.GetObjectId();
            if (!layerId.IsValid)
            {
                logger.WriteError(string.Format(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.LayerNotFound, acLayer.Name, featureClassRule.FeatureClassName));
                return null;
            }

            Geometry tbGeom = GetLineGeometry(acLayer, features, featureClassRule, logger);

            if (tbGeom == null)
            {
                return null;
            }

            IEntity entity;

            // Whether MLineScale is set, not the kind of style, picks the path; a rule with
            // MLineScale 2.0 yields an AcMultiline drawn at scale 2.0.
            if (!featureClassRule.MLineScale.HasValue)
            {
                entity = ConvertToAcLine(acLayer, features, featureClassRule, lineStyleController, layerId, tbGeom, logger);
            }
            else
            {
                entity = ConvertToAcMLine(acLayer, features, featureClassRule, mlineStyleController, layerId, tbGeom, logger);
            }

            // A null entity from either converter has already been logged and yields an empty list.
            var returnList = new List<ObjectId>();

            if (entity == null)
            {
                return returnList;
            }

            // save new line in db
            ObjectId polylineId = entity.CreateAndAppendToDB(transaction);

            // The append reports failure as ObjectId.Null rather than by throwing, so the error is
            // logged here and the list stays empty.
            if (polylineId == ObjectId.Null)
            {
                logger.WriteError(string.Format(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.LineStyleControllerErrorCreatingLine, acLayer.Name, featureClassRule.FeatureClassName, String.Join(",", features.Select(lF => lF.FID.ToString()))));
            }
            else
            {
                returnList.Add(polylineId);
            }

            return returnList;
        }

        private static IEntity ConvertToAcMLine(AcLayer acLayer, IEnumerable<Feature> features, FeatureClassRule featureClassRule, MLineStyleController mlineStyleController, ObjectId layerId, Geometry tbGeom, ILogger logger)
        {
            // The style is imported before the geometry is converted, so it reaches the drawing
            // even if the conversion below fails.
            var lineTypeId = ImportMultilineStyle(featureClassRule, mlineStyleController);

            AcMultiline acMultiline = null;

            try
            {
                // Arcs are replaced by straight segments because the multiline is built only from
                // a collection of vertices, so curved parts must exist as points first.
                tbGeom.LinearizeArcs2D(0.005);

                var cpts = new Point3dCollection();

                // The cast throws InvalidCastException if the geometry is not a LineString; the
                // catch below turns that into a logged error and a null result.
                foreach (LinePoint point in (LineString)tbGeom)
                {
                    cpts.Add(new Point3d(point.X, point.Y, point.Z));
                }

                acMultiline = new AcMultiline(cpts);
            }
            catch
            {
                logger.WriteError(string.Format(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.LineStyleControllerErrorCreatingMLine, acLayer.Name, featureClassRule.FeatureClassName, String.Join(",", features.Select(lF => lF.FID.ToString()))));
                return null;
            }

            acMultiline = ApplyPropertiesOnMultiline(acMultiline, featureClassRule, layerId, lineTypeId);

            return acMultiline;
        }

        private static IEntity ConvertToAcLine(AcLayer acLayer, IEnumerable<Feature> features, FeatureClassRule featureClassRule, LineStyleController lineStyleController, ObjectId layerId, Geometry tbGeom, ILogger logger)
        {
            var lineTypeId = ImportLineStyle(featureClassRule, lineStyleController);

            AcPolyline acPolyline = null;

            try
            {
                // Any exception from the conversion or the AcPolyline constructor is caught,
                // logged with the feature FIDs, and reported as null.
                acPolyline = new AcPolyline(FeatureConverter.ConvertMapToAcad<Polyline>(tbGeom));
            }
            catch
            {
                logger.WriteError(string.Format(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.LineStyleControllerErrorCreatingLine, acLayer.Name, featureClassRule.FeatureClassName, String.Join(",", features.Select(lF => lF.FID.ToString()))));
                return null;
            }


            acPolyline = ApplyPropertiesOnPolyline(acPolyline, featureClassRule, layerId, lineTypeId);

            return acPolyline;
        }

        /// <summary>
        /// More than one feature goes through ConcatLines. With one feature its geometry is used
        /// directly. An empty sequence has no first feature, so the result is null and the logged
        /// FID is null too.
        /// </summary>
        private static Geometry GetLineGeometry(AcLayer acLayer, IEnumerable<Feature> features, FeatureClassRule featureClassRule, ILogger logger)
        {
            Geometry tbGeom;

            if (features.Count() > 1)
            {
                tbGeom = ConcatLines(features, logger);
                if (tbGeom == null)
                {
                    logger.WriteError(string.Format(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.LineStyleControllerErrorConcatLines, acLayer.Name, featureClassRule.FeatureClassName, String.Join(",", features.Select(lF => lF.FID.ToString()))));
                    return null;
                }
            }
            else
            {
                tbGeom = features.FirstOrDefault()?.Geometry;
                if (tbGeom == null)
                {
                    logger.WriteError(string.Format(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.LineStyleControllerNoGeom, acLayer.Name, featureClassRule.FeatureClassName, features.FirstOrDefault()?.FID));
                    return null;
                }
            }

            return tbGeom;
        }

        /// <summary>
        /// The linetype id is used only when the rule names a LineStyle, matching
        /// ImportMultilineStyle; otherwise the ByLayer name is set. On this path MLineScale always
        /// has a value, so the scale default is not reached from ConvertLineToLayer.
        /// </summary>
        private static AcMultiline ApplyPropertiesOnMultiline(AcMultiline acMultiline, FeatureClassRule featureClassRule, ObjectId layerId, ObjectId lineTypeId)
        {
            acMultiline.SetLayerId(layerId);

            // Set objekt color
            if (featureClassRule.ObjectColor != null)
            {
                acMultiline.SetColor(featureClassRule.GetAcColor());
            }
            else
            {
                // Index 256 together with ColorMethod.ByLayer makes the entity take its color from
                // its layer.
                acMultiline.SetColor(Color.FromColorIndex(ColorMethod.ByLayer, 256)); // ByLayer
            }


            // Set line style
            if (!string.IsNullOrEmpty(featureClassRule.LineStyle))
            {
                acMultiline.SetMLineTypeId(lineTypeId);
            }
            else
            {
                //Set to default linetype
                acMultiline.SetLineType(DEFAULTLINETYPE);
            }

            // Set polyline properties
            acMultiline.SetScale(featureClassRule.MLineScale ?? DEFAULTSCALE);
            acMultiline.SetLinetypeScale(featureClassRule.LineScale ?? DEFAULTLINETYPESCALE);
            acMultiline.SetLineWeight(featureClassRule.LineWeight ?? DEFAULTLINEWEIGHT);

            return acMultiline;
        }

        /// <summary>
        /// Same rules as the multiline version, except there is no multiline scale; with no
        /// LineStyle the lineTypeId is ObjectId.Null and the ByLayer name is set instead.
        /// </summary>
        private static AcPolyline ApplyPropertiesOnPolyline(AcPolyline acPolyline, FeatureClassRule featureClassRule, ObjectId layerId, ObjectId lineTypeId)
        {
            acPolyline.SetLayerId(layerId);

            // Set objekt color
            if (featureClassRule.ObjectColor != null)
            {
                acPolyline.SetColor(featureClassRule.GetAcColor());
            }
            else
            {
                acPolyline.SetColor(Color.FromColorIndex(ColorMethod.ByLayer, 256)); // ByLayer
            }


            // Set line style
            if (!string.IsNullOrEmpty(featureClassRule.LineStyle))
            {
                acPolyline.SetLineTypeId(lineTypeId);
            }
            else
            {
                //Set to default linetype
                acPolyline.SetLineType(DEFAULTLINETYPE);
            }

            // Set polyline properties
            acPolyline.SetLinetypeScale(featureClassRule.LineScale ?? DEFAULTLINETYPESCALE);
            acPolyline.SetLineWeight(featureClassRule.LineWeight ?? DEFAULTLINEWEIGHT);

            return acPolyline;
        }

        /// <summary>
        /// The first feature whose geometry is a LineString becomes the base, and every later
        /// LineString is added to the list to join onto it; other geometry types are skipped
        /// without a log entry. For example, with a polygon then two lines, the first line is the
        /// base and the second is the only list entry. Null results when no LineString exists, when
        /// concatenation returns null, or when BuildGeometry throws.
        /// </summary>
        private static Geometry ConcatLines(IEnumerable<Feature> lineFeatures, ILogger logger)
        {
            List<Autodesk.Map.IM.PlaneGeometry.Line2D> lines = new List<Autodesk.Map.IM.PlaneGeometry.Line2D>();

            Autodesk.Map.IM.PlaneGeometry.Line2D line = null;

            var isFirst = true;

            foreach (var feature in lineFeatures)
            {
                var geometry = feature.Geometry as Autodesk.Map.IM.Graphic.LineString;

                if (geometry == null)
                {
                    continue;
                }

                if (isFirst)
                {
                    line = geometry.ToLine2D();
                    isFirst = false;
                    continue;
                }

                lines.Add(geometry.ToLine2D());
            }

            if (line == null)
            {
                return null;
            }

            var concatedLinesList = line.GetConcatenatedWith(lines, true);
            if (concatedLinesList == null)
            {
                return null;
            }

            try
            {
                return concatedLinesList.BuildGeometry();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// ObjectId.Null tells ApplyPropertiesOnPolyline nothing was imported, but it chooses
        /// ByLayer by checking LineStyle again, not by checking this id.
        /// </summary>
        private static ObjectId ImportLineStyle(FeatureClassRule featureClassRule, LineStyleController lineStyleController)
        {
            if (!string.IsNullOrEmpty(featureClassRule.LineStyle))
            {
                return lineStyleController.GetOrImport(featureClassRule.LineStyle);
            }

            return ObjectId.Null;
        }

        private static ObjectId ImportMultilineStyle(FeatureClassRule featureClassRule, MLineStyleController mlineStyleController)
        {
            if (!string.IsNullOrEmpty(featureClassRule.LineStyle))
            {
                var lineStyleName = featureClassRule.LineStyle;

                // A ".mln" suffix is removed with a case-insensitive, current-culture comparison
                // before lookup, so "Pipe.MLN" (8 characters) becomes "Pipe".
                if (lineStyleName.EndsWith(".mln", StringComparison.CurrentCultureIgnoreCase))
                {
                    lineStyleName = lineStyleName.Substring(0, lineStyleName.Length - 4);
                }

                return mlineStyleController.GetOrImport(lineStyleName);
            }

            return ObjectId.Null;
        }
    }
}
