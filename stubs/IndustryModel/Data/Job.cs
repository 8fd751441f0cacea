// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Job: a job of a job-enabled document.
namespace Autodesk.Map.IM.Data
{
    public class Job
    {
        public Job(long id)
        {
            ID = id;
        }

        public Job(long id, string name)
            : this(id)
        {
            Name = name;
        }

        public long ID { get; }

        public string Name { get; }

        /// <summary>The job's perimeters by kind.</summary>
        internal System.Collections.Generic.Dictionary<Jobs3.PerimeterType, Graphic.Geometry> Perimeters { get; } = new System.Collections.Generic.Dictionary<Jobs3.PerimeterType, Graphic.Geometry>();

        /// <summary>The job's perimeter of that kind, or null when it has none.</summary>
        public Jobs3.JobPerimeter GetJobPerimeter(Jobs3.PerimeterType type) =>
            Perimeters.TryGetValue(type, out var geometry) ? new Jobs3.JobPerimeter(type, geometry) : null;
    }
}
