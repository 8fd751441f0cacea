// Stand-in for the Industry Model's coordinate system of a feature class (FeatureClass.CoordinateSystem):
// known here by its SRID.
namespace Autodesk.Map.IM.Data
{
    public class CoordinateSystem : Graphic.ICsDescription
    {
        public CoordinateSystem(long id)
        {
            Id = id;
        }

        public long Id { get; }

        /// <summary>The coordinate system's name (SDO: CS_NAME).</summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>The coordinate system as WKT (SDO: WKTEXT).</summary>
        public string Wkt { get; set; } = string.Empty;

        /// <summary>Two are the same coordinate system when their SRIDs are.</summary>
        public override bool Equals(object obj) => obj is CoordinateSystem other && other.Id == Id;

        public override int GetHashCode() => Id.GetHashCode();
    }
}
