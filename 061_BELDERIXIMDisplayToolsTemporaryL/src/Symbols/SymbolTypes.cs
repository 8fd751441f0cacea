/*
 * Lists which feature class types belong to each symbol category: points, lines, surfaces and
 * labels. Each method is an iterator, so every enumeration yields its values again.
 */
using Autodesk.Map.IM.Data;
using System.Collections.Generic;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Symbols
{
	public static class SymbolTypes
	{
		public static IEnumerable<FeatureClassType> GetPoints()
		{
			yield return FeatureClassType.Point;
			yield return FeatureClassType.MultiPoint;
		}

		public static IEnumerable<FeatureClassType> GetLines()
		{
			yield return FeatureClassType.Line;
			yield return FeatureClassType.LineString;
		}

		public static IEnumerable<FeatureClassType> GetSurfaces()
		{
			yield return FeatureClassType.Polygon;
			yield return FeatureClassType.MultiPolygon;
		}

		public static IEnumerable<FeatureClassType> GetLabels()
		{
			yield return FeatureClassType.Label;
		}
	}
}
