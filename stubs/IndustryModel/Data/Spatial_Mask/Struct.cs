// Stand-in for the Industry Model's spatial mask (Spatial_Mask.Struct): how a feature's geometry must relate to a geometry to be selected; NetTopologySuite relates them.
using NetTopologySuite.IO;

namespace Autodesk.Map.IM.Data.Spatial_Mask
{

    public class Struct
    {
        /// <summary>The geometries share at least one point.</summary>
        public bool AnyInteract { get; set; }

        internal bool Holds(Graphic.Geometry featureGeometry, Graphic.Geometry geometry)
        {
            var reader = new WKTReader();
            return AnyInteract && reader.Read(featureGeometry.ToWkt()).Intersects(reader.Read(geometry.ToWkt()));
        }
    }
}
