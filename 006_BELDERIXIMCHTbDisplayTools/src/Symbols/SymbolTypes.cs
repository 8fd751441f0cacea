using Autodesk.Map.IM.Data;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.TbDisplayTools.Symbols
{
    /// <summary>
    /// Groups elementary feature class types into the four symbol groups; each method yields a
    /// fixed, ordered list.
    /// </summary>
    public static class SymbolTypes
    {
        /// <summary>
        /// Returns enummerable of elementary feature classes that shall be stacked in one symbol group
        /// </summary>
        public static IEnumerable<FeatureClassType> GetPoints()
        {
            yield return FeatureClassType.Point;
            yield return FeatureClassType.Centroid;
        }

        /// <summary>
        /// Returns enummerable of elementary feature classes that shall be stacked in one symbol group
        /// </summary>
        public static IEnumerable<FeatureClassType> GetLines()
        {
            yield return FeatureClassType.Line;
            // Plain cast of the raw enum value, kept alongside Line so both kinds fall into the
            // same line group.
            yield return (FeatureClassType)8;
        }

        /// <summary>
        /// Returns enummerable of elementary feature classes that shall be stacked in one symbol group
        /// </summary>
        public static IEnumerable<FeatureClassType> GetSurfaces()
        {
            yield return FeatureClassType.Polygon;
            // Plain cast of the raw enum value, kept alongside Polygon so both kinds fall into the
            // same surface group.
            yield return (FeatureClassType)7;
        }

        /// <summary>
        /// Returns enummerable of elementary feature classes that shall be stacked in one symbol group
        /// </summary>
        public static IEnumerable<FeatureClassType> GetLabels()
        {
            yield return FeatureClassType.Label;
        }
    }
}
