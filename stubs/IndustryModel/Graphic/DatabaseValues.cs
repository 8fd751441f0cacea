// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.DatabaseValues: the stored form of a
// geometry as a record gives it; here its WKT text.
namespace Autodesk.Map.IM.Graphic
{
    public class DatabaseValues
    {
        private readonly string wkt;

        public DatabaseValues(string wkt)
        {
            this.wkt = wkt;
        }

        public Geometry BuildGeometry() => Geometry.FromWkt(wkt);
    }
}
