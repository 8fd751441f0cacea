/*
 * Groups feature class types into point-like and line-like kinds, then uses that kind to pull a
 * feature's vertices out as a flat list; the coordinate converters derived from this class loop
 * over that list to write their columns.
 */
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;

namespace BELDERIX.IM.Data.Export.Excel.Converters
{
    /// <summary>
    /// System.Converters.ConverterBase holds the converterbase-class
    /// </summary>
    internal class ConverterBase
    {
        /// <summary>
        ///     Gets Geometry Type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal FeatureClassType GetFeatureClassType(FeatureClassType type)
        {
            switch (type)
            {
                // Undefined classes are treated as points, so a single Point geometry still yields
                // one vertex.
                case FeatureClassType.Undefined:
                case FeatureClassType.Point:
                    return FeatureClassType.Point;
                case FeatureClassType.Line:
                case FeatureClassType.Polygon:
                case FeatureClassType.Annotation:
                case FeatureClassType.LengthReference:
                    return FeatureClassType.Line;
                default:
                    // Any other type maps to None, and GetPoints then returns an empty list.
                    return FeatureClassType.None;
            }
        }

        internal IEnumerable<Point> GetPoints(Feature feature)
        {
            var ret = new List<Point>();

            if (GetFeatureClassType(feature.FeatureClass.Type) == FeatureClassType.Point)
            {
                if (feature.Geometry is Point p) ret.Add(p);
            }
            else if (GetFeatureClassType(feature.FeatureClass.Type) == FeatureClassType.Line)
            {
                // Polygon, annotation and length-reference geometries yield vertices only if they
                // enumerate as points; otherwise the list stays empty.
                if (feature.Geometry is IEnumerable<Point> po) ret.AddRange(po);
            }

            return ret;
        }
    }
}
