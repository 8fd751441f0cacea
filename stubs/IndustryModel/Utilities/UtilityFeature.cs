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

        /// <summary>A point utility object as a UtilityPoint, a line one as a UtilityLine.</summary>
        internal static UtilityFeature Create(Feature attrFeature, Feature geomFeature) =>
            geomFeature.Geometry is Graphic.Point ? new UtilityPoint(attrFeature, geomFeature)
            : geomFeature.Geometry is Graphic.LineString && !(geomFeature.Geometry is Graphic.Polygon) ? new UtilityLine(attrFeature, geomFeature)
            : new UtilityFeature(attrFeature, geomFeature);

        public Feature AttrFeature { get; }

        public Feature GeomFeature { get; }
    }
}
