// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Geometries.BoundingBox: the box around a
// geometry (Geometry.Bounds).
namespace Autodesk.Map.IM.Graphic.Geometries
{
    public class BoundingBox
    {
        public BoundingBox()
        {
        }

        public BoundingBox(double minX, double minY, double maxX, double maxY)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        public double MinX { get; }

        public double MinY { get; }

        public double MaxX { get; }

        public double MaxY { get; }

        public Point CenterPoint => new Point((MinX + MaxX) / 2, (MinY + MaxY) / 2);
    }
}
