// Stand-in for the Industry Model's intersection definition of a document: its name and id.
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

        public IntersectionType Type { get; set; } = IntersectionType.Geometrical;

        /// <summary>The class whose features are intersected (the primary class).</summary>
        public string PrimaryFeatureClassName { get; set; }

        /// <summary>The class the intersection writes its results to.</summary>
        public string IntersectionFeatureClassName { get; set; }

        /// <summary>The class the results are written to.</summary>
        public FeatureClass IntersectionFeatureClass { get; set; }
    }
}
