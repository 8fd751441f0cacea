/*
 * Turns a feature's geometry into an AutoCAD point, either wrapped in AcPoint or as a plain
 * Point3d. Both methods apply one rule. For 2D geometry, Z comes from the feature's "Z" attribute
 * when the caller says that attribute exists and its value isn't null. Any other dimension is
 * converted straight to Point3d.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.Map.IM.Data;
using AcManAPI = BELDERIX.AC.API.Entities;
using BELDERIX.IM.DWG.Export.PlugIn.MapToAcad;
using System;

namespace BELDERIX.IM.DWG.Export.PlugIn.Helper
{
    internal static class AcPointHelper
    {
        /// <summary>
        /// In 2D without a usable Z value, the AcPoint is built from the Point2d itself rather than
        /// from a 3D point.
        /// </summary>
        internal static AcManAPI.AcPoint GetAcPointFromFeature(Feature feature, int mapGeomDimension, bool attributZExists)
        {
            var mapGeometry = feature.Geometry;
            // A feature without geometry throws an exception naming its feature class.
            if (mapGeometry == null)
            {
                throw new Exception("FeatureClass it no a geometrie: " + feature.FeatureClass.Name);
            }

            if (mapGeomDimension == 2)
            {
                var acPoint = FeatureConverter.ConvertMapToAcad<Point2d>(mapGeometry);
                // The flag guards the lookup, so the "Z" attribute is read only when the caller
                // reports that it exists.
                if (attributZExists && !feature.Attributes["Z"].IsDBNull)
                {
                    double zValue = feature.Attributes["Z"].ValueDouble;
                    return new AcManAPI.AcPoint(new Point3d(acPoint.X, acPoint.Y, zValue));
                }
                return new AcManAPI.AcPoint(acPoint);
            }
            else
            {
                return new AcManAPI.AcPoint(FeatureConverter.ConvertMapToAcad<Point3d>(mapGeometry));
            }
        }

        internal static Point3d GetPoint3dFromFeature(Feature feature, int mapGeomDimension, bool attributZExists)
        {
            var mapGeometry = feature.Geometry;
            if (mapGeometry == null)
            {
                throw new Exception("FeatureClass it no a geometrie: " + feature.FeatureClass.Name);
            }

            if (mapGeomDimension == 2)
            {
                var acPoint = FeatureConverter.ConvertMapToAcad<Point2d>(mapGeometry);
                if (attributZExists && !feature.Attributes["Z"].IsDBNull)
                {
                    var zValue = feature.Attributes["Z"].ValueDouble;
                    return new Point3d(acPoint.X, acPoint.Y, zValue);
                }
                // Without a Z value, a 2D point gets Z = 0, e.g. (10, 20) becomes (10, 20, 0).
                return new Point3d(acPoint.X, acPoint.Y, 0);
            }
            else
            {
                // Every dimension other than 2 is treated as 3D.
                return FeatureConverter.ConvertMapToAcad<Point3d>(mapGeometry);
            }
        }
    }
}
