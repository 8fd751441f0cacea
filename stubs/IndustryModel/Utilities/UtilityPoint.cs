// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.UtilityPoint: a utility object with a point geometry.
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;

namespace Autodesk.Map.IM.Utilities
{
    public class UtilityPoint : UtilityFeature
    {
        internal UtilityPoint(Feature attrFeature, Feature geomFeature)
            : base(attrFeature, geomFeature)
        {
        }

        /// <summary>The point of the geometry feature.</summary>
        public Point Point => GeomFeature.Geometry as Point;

        /// <summary>The utility point whose point geometry lies at that place, or null.</summary>
        internal static UtilityPoint At(TBConnection connection, Point point)
        {
            foreach (var geomClass in connection.FeatureClasses.Where(c => c.Type == FeatureClassType.Point && c.ReferencedClass("FID_ATTR") != null))
            {
                var geomFeature = geomClass.GetFeatures().FirstOrDefault(f => f.Geometry is Point p && p.Tolerance2DEquals(point, 1e-6));
                var fidAttr = geomFeature?.Attributes["FID_ATTR"];
                if (fidAttr != null && !fidAttr.IsDBNull && geomClass.ReferencedClass("FID_ATTR").GetFeature(fidAttr.ValueLong) is Feature attrFeature)
                {
                    return new UtilityPoint(attrFeature, geomFeature);
                }
            }
            return null;
        }
    }
}
