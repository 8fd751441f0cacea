// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.Line3d: a line in space through two points.
namespace Autodesk.AutoCAD.Geometry
{
    public class Line3d
    {
        private readonly Point3d startPoint;
        private readonly Point3d endPoint;

        public Line3d(Point3d startPoint, Point3d endPoint)
        {
            this.startPoint = startPoint;
            this.endPoint = endPoint;
        }

        /// <summary>The unit vector from the first point to the second.</summary>
        public Vector3d Direction
        {
            get
            {
                var vector = endPoint - startPoint;
                return vector * (1 / vector.Length);
            }
        }
    }
}
