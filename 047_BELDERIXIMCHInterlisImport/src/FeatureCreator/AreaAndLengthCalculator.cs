using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator {
	/// <summary>
	/// A feature handler that calculates the lengths of polylines, the areas of surfaces
	/// and sets the corresponding fields of the features with the calculated values.
	/// </summary>
	public partial class AreaAndLengthCalculator : AbstractFeatureHandler {

		/// <summary>
		/// Following feature handler.
		/// </summary>
		private IFeatureHandler next;

		/// <summary>
		/// Set of feature classes that have a LENGTH field defined. 
		/// </summary>
		private HashSet<FeatureClass> calculateLength;

		/// <summary>
		/// Set of feature classes that have an AREA field defined. 
		/// </summary>
		private HashSet<FeatureClass> calculateArea;

		/// <summary>
		/// The name of the attribute, which shall be used to store the length of features.
		/// </summary>
		private const string attrNameLength = "LENGTH";

		/// <summary>
		/// The name of the attributes, which shall be used to store the length2d and length3d of features.
		/// </summary>
		private const string attrNameLength2D = "LENGTH2D";
		private const string attrNameLength3D = "LENGTH3D";

		/// <summary>
		/// The name of the attribute, which shall be used to store the area of features.
		/// </summary>
		private const string attrNameArea = "AREA";

		/// <summary>
		/// Creates a new area and length calculator and sets the feature handler to hand features over to.
		/// </summary>
		/// <param name="connection">
		/// connection containing the feature classes with fields to set.
		/// </param>
		/// <param name="next">feature handler to hand features over to, mustn't be <c>null</c>.</param>
		public AreaAndLengthCalculator(TBConnection connection, IFeatureHandler next) {
			if (connection == null) {
				throw new ArgumentNullException("connection");
			}
			if (next == null) {
				throw new ArgumentNullException("next");
			}
			this.next = next;
			this.calculateLength = new HashSet<FeatureClass>();
			this.calculateArea = new HashSet<FeatureClass>();
			foreach (FeatureClass fc in connection.FeatureClasses) {
				// Line and surface classes get a length only if the fields fit their dimension:
				// LENGTH for 2D classes, both LENGTH2D and LENGTH3D otherwise; a class with just
				// one of the two is never measured.
				if (fc.Type == FeatureClassType.SURFACE || fc.Type == FeatureClassType.LINE) {
					if (fc.Dimensions == 2 && fc.Attributes.Contains(attrNameLength)
                        || fc.Dimensions != 2 && fc.Attributes.Contains(attrNameLength2D) && fc.Attributes.Contains(attrNameLength3D)) {
						this.calculateLength.Add(fc);
					}
				}
				// A surface class can be in both sets and then gets a length and an area.
				if (fc.Type == FeatureClassType.SURFACE || fc.Type == FeatureClassType.COMPOUNDSURFACE) {
					if (fc.Attributes.Contains(attrNameArea)) {
						this.calculateArea.Add(fc);
					}
				}
			}
		}

		/// <summary>
		/// Calculates length or area of the given feature (according to its feature class)
		/// and sets the corresponding fields of the feature to the calculated values before
		/// handing the feature over to the feature handler set with the construtor.
		/// </summary>
		/// <param name="feature">feature to calculate length or area of.</param>
		public override void HandleFeature(Feature feature) {
			FileProfiler.WriteRecordFunctionStart(this.GetType().Name + ".HandleFeature", 6);
			FeatureClass fc = feature.FeatureClass;

			// Attribute "LENGTH"
			if (calculateLength.Contains(fc)) {
                CalculateLineLength(fc, feature);
			}

			// Attribute "AREA"
			if (calculateArea.Contains(fc)) {
                CalculatePolygonArea(fc, feature);
			}

			// Every feature is passed on, whether or not a field was set, and only after the
			// fields are filled so later handlers see the values.
			next.HandleFeature(feature);
			FileProfiler.WriteRecordFunctionEnd(this.GetType().Name + ".HandleFeature", 6);
		}

		/// <summary>
		/// Passes the call on to the following feature handler.
		/// </summary>
		/// <param name="featureClass">feature class that is finished.</param>
		public override void FeatureClassFinished(FeatureClass featureClass) {
			next.FeatureClassFinished(featureClass);
		}

		/// <summary>
		/// Passes the call on to the following feature handler.
		/// </summary>
		public override void WaitForCompletion(FeatureClass featureClass) {
			next.WaitForCompletion(featureClass);
		}

		public override void WaitForCompletion() {
			next.WaitForCompletion();
		}

		/// <summary>
		/// Any failure yields NaN instead of an exception, so one bad geometry doesn't stop the
		/// import.
		/// </summary>
		private double CalculateLength2D(LineString lineString) {
			// convert to Line2D, because lineString may be 3D
			try {
				return lineString.ToLine2D().CalculateLength();
			} catch (Exception) {
				// return NaN if the length can't be calculated.
				// Don't complain about it here, because it may be caused by an invalid ili file.
				return double.NaN;
			}
		}

		private double CalculateLength3D(LineString lineString) {
			try {
				return lineString.ToLine3D().CalculateLength();
			} catch (Exception) {
				// return NaN if the length can't be calculated.
				// Don't complain about it here, because it may be caused by an invalid ili file.
				return double.NaN;
			}
		}

		private double CalculateArea2D(Polygon polygon) {
			// convert to Polygon2D, because polygon may be 3D
			try {
				return polygon.ToPolygon2D().CalculateArea();
			} catch (Exception) {
				// return NaN if the area can't be calculated.
				// Don't complain about it here, because it may be caused by an invalid ili file.
				return double.NaN;
			}
		}

		private double CalculateArea3D(Polygon polygon) {
			try {
				return polygon.ToPolygon3D().CalculateArea();
			} catch (Exception) {
				// return NaN if the area can't be calculated.
				// Don't complain about it here, because it may be caused by an invalid ili file.
				return double.NaN;
			}
		}

		/// <summary>
		/// Disposing this handler disposes the rest of the chain.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && next != null) {
				next.Dispose();
			}
		}
	}
}
