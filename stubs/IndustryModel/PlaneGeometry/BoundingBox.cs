// Stand-in for the Industry Model's BoundingBox<T>: the extent of a plane geometry.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class BoundingBox<T>
    {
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
    }
}
