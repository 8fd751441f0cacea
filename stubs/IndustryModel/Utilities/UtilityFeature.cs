// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.UtilityFeature: one utility object,
// an attribute feature with one of its geometry features.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Utilities
{
    public class UtilityFeature
    {
        internal UtilityFeature(Feature attrFeature, Feature geomFeature)
        {
            AttrFeature = attrFeature;
            GeomFeature = geomFeature;
        }

        public Feature AttrFeature { get; }

        public Feature GeomFeature { get; }

        /// <summary>The utility object of the two features: a line or a point by its geometry.</summary>
        internal static UtilityFeature Of(Feature attrFeature, Feature geomFeature) =>
            geomFeature.Geometry is Graphic.LineString ? new UtilityLine(attrFeature, geomFeature)
            : geomFeature.Geometry is Graphic.Point ? new UtilityPoint(attrFeature, geomFeature)
            : new UtilityFeature(attrFeature, geomFeature);
    }
}
