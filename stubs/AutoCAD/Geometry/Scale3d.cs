// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.Scale3d: scale factors along X, Y and Z; the
// plain constructor gives no scaling (1, 1, 1).
namespace Autodesk.AutoCAD.Geometry
{
    public struct Scale3d
    {
        public Scale3d()
            : this(1.0)
        {
        }

        public Scale3d(double factor)
        {
            X = factor;
            Y = factor;
            Z = factor;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }
}
