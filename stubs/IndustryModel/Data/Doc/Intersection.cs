// Stand-in for the Industry Model's intersection definition of a document: its name and id.
namespace Autodesk.Map.IM.Data.Doc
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

        /// <summary>The feature class that keeps the intersection's features, if any.</summary>
        public FeatureClass IntersectionFeatureClass { get; set; }
    }
}
