using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using static Autodesk.Map.IM.Data.Spatial_Mask;
using Autodesk.Map.IM.Graphic;
using BELDERIX.IM.CH.LandCH.Properties;

namespace BELDERIX.IM.CH.LandCH
{
	public partial class FeatureRules
	{
		/// <summary>
		/// Checks whether each vertex of the line feature has a point of the point feature classes
		/// (first parameter, comma separated) on it. Returns true, after telling the user, when a
		/// vertex has none.
		/// </summary>
		private bool AreVerticesWithoutPoints(Feature feature, string[] parameters)
		{
			if (parameters.Length == 0 || string.IsNullOrEmpty(parameters[0]))
				return false;

			var lines = feature.Geometry is MultiLineString multiLine ? multiLine.ToList()
				: feature.Geometry is LineString line ? new List<LineString> { line } : new List<LineString>();

			var mask = new Struct { AnyInteract = true };
			var points = new List<Point>();
			foreach (string fcname in parameters[0].Split(','))
			{
				FeatureClass fc = Connection.FeatureClasses[fcname];
				if (fc == null || fc.Type != FeatureClassType.Point)
					continue;

				foreach (var geometry in lines)
				{
					points.AddRange(fc.GetFeatures(true, mask, geometry).OfType<Feature>().Select(f => f.Geometry).OfType<Point>());
				}
			}

			if (lines.All(l => HaveAllVerticesPoints(l.ToList(), points, feature.FeatureClass.Tolerance)))
				return false;

			ShowMessage(string.Format(Resources.FeatureRuleMsgCheckVerticesForPoints, feature.FID.ToString()));
			return true;
		}
	}
}
