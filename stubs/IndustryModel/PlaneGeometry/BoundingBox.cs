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

        /// <summary>Whether the other box lies within this one.</summary>
        public bool Includes(BoundingBox<T> other) => other.MinX >= MinX && other.MinY >= MinY && other.MaxX <= MaxX && other.MaxY <= MaxY;
    }
}
