// Stand-in for the Industry Model's coordinate system of a feature class (FeatureClass.CoordinateSystem):
// known here by its SRID.
namespace Autodesk.Map.IM.Data
{
    public class CoordinateSystem
    {
        public CoordinateSystem(long id)
        {
            Id = id;
        }

        public long Id { get; }
    }
}
