// Stand-in for the Industry Model's JobPerimeter: the perimeter (area of work) of a job.
namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobPerimeter
    {
        internal JobPerimeter(long id, Graphic.Geometry geometry)
        {
            ID = id;
            Geometry = geometry;
        }

        public long ID { get; }

        public Graphic.Geometry Geometry { get; }
    }
}
