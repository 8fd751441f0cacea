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

        /// <summary>
        /// The utility point whose point geometry lies at that place, or null. The geometry row names
        /// its attribute class by its F_CLASS_ID_ATTR column (a geometry class shared by several
        /// attribute classes), else its FID_ATTR column refers to the one attribute class.
        /// </summary>
        internal static UtilityPoint At(TBConnection connection, Point point)
        {
            foreach (var geomClass in connection.FeatureClasses.Where(c => c.Type == FeatureClassType.Point && c.Attributes.Contains("FID_ATTR")).ToList())
            {
                var geomFeature = geomClass.GetFeatures().FirstOrDefault(f => f.Geometry is Point p && p.Tolerance2DEquals(point, 1e-6));
                var fidAttr = geomFeature?.Attributes["FID_ATTR"];
                if (fidAttr == null || fidAttr.IsDBNull)
                {
                    continue;
                }
                var classId = geomFeature.Attributes["F_CLASS_ID_ATTR"];
                var attrClass = classId != null && !classId.IsDBNull ? connection.FeatureClasses.FirstOrDefault(c => c.ID == classId.ValueLong) : geomClass.ReferencedClass("FID_ATTR");
                if (attrClass?.GetFeature(fidAttr.ValueLong) is Feature attrFeature)
                {
                    return new UtilityPoint(attrFeature, geomFeature);
                }
            }
            return null;
        }
    }
}
