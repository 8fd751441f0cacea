// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.JobPerimeter: a perimeter of a job.
namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobPerimeter
    {
        public JobPerimeter(PerimeterType type, Graphic.Geometry geometry)
        {
            Type = type;
            Geometry = geometry;
        }

        public PerimeterType Type { get; }

        public Graphic.Geometry Geometry { get; }
    }
}
