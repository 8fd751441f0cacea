using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator {
	/// <summary>
	/// The rest of <see cref="AreaAndLengthCalculator"/>: the fields a feature's length and area go to.
	/// </summary>
	public partial class AreaAndLengthCalculator {

		/// <summary>
		/// Sets LENGTH of a 2D class, LENGTH2D and LENGTH3D otherwise, from the feature's line (or the ring
		/// of its surface); a length that can't be calculated, or a feature without geometry, leaves NULL.
		/// </summary>
		private void CalculateLineLength(FeatureClass fc, Feature feature) {
			LineString lineString = feature.Geometry as LineString;
			if (fc.Dimensions == 2) {
				SetValue(feature, attrNameLength, lineString == null ? double.NaN : CalculateLength2D(lineString));
			} else {
				SetValue(feature, attrNameLength2D, lineString == null ? double.NaN : CalculateLength2D(lineString));
				SetValue(feature, attrNameLength3D, lineString == null ? double.NaN : CalculateLength3D(lineString));
			}
		}

		/// <summary>
		/// Sets AREA from the feature's surface (in the plane for a 2D class, in space otherwise).
		/// </summary>
		private void CalculatePolygonArea(FeatureClass fc, Feature feature) {
			Polygon polygon = feature.Geometry as Polygon;
			double area = polygon == null ? double.NaN : (fc.Dimensions == 2 ? CalculateArea2D(polygon) : CalculateArea3D(polygon));
			SetValue(feature, attrNameArea, Math.Abs(area));
		}

		private static void SetValue(Feature feature, string attributeName, double value) {
			feature.Attributes[attributeName].Value = double.IsNaN(value) ? (object)null : value;
		}
	}
}
