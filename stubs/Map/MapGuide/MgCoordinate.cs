// Stand-in for MapGuide's OSGeo.MapGuide.MgCoordinate: a position in the plane (Z is NaN), or in
// space.
namespace OSGeo.MapGuide
{
    public class MgCoordinate
    {
        internal MgCoordinate(double x, double y)
        {
            X = x;
            Y = y;
            Z = double.NaN;
        }

        internal MgCoordinate(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }
}
