// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Intersection: an intersection of the
// document, with the job states it is computed in.
namespace Autodesk.Map.IM.Data
{
    public class Intersection
    {
        public Intersection(long id, string name)
        {
            ID = id;
            Name = name;
        }

        public long ID { get; }

        public string Name { get; }

        /// <summary>The job states the intersection is computed in.</summary>
        public string JobStates { get; set; }

        /// <summary>Keeps the changed properties (the document holds its intersections in memory).</summary>
        public void Update()
        {
        }
    }
}
