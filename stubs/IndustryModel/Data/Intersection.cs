// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Intersection: an intersection of the
// document, with the job states it is computed in; or the definition of one, of a primary with a
// secondary feature class, whose results a feature class of its own keeps (FID_PRIM, FID_SEC), which a
// data model update adds (DocumentStructure.AddOrUpdateIntersection).
namespace Autodesk.Map.IM.Data
{
    public class Intersection
    {
        public Intersection(long id, string name)
        {
            ID = id;
            Name = name;
        }

        public Intersection(TBConnection connection, string name, string caption, string primaryFeatureClassName, string secondaryFeatureClassName,
            string featureClassName, string featureClassCaption, string primaryFilter, string secondaryFilter, bool storeGeometry, double minimumOverlap,
            string description, int primaryCardinality, int secondaryCardinality, bool active, string primaryAttribute, string secondaryAttribute,
            string jobState, double tolerance)
        {
            Connection = connection;
            Name = name;
            Caption = caption;
            PrimaryFeatureClassName = primaryFeatureClassName;
            SecondaryFeatureClassName = secondaryFeatureClassName;
            IntersectionFeatureClassName = featureClassName;
            FeatureClassCaption = featureClassCaption;
        }

        public long ID { get; }

        public string Name { get; }

        /// <summary>The job states the intersection is computed in.</summary>
        public string JobStates { get; set; }

        public IntersectionType Type { get; set; } = IntersectionType.Geometrical;

        /// <summary>The class whose features are intersected (the primary class).</summary>
        public string PrimaryFeatureClassName { get; set; }

        /// <summary>The class the intersection writes its results to.</summary>
        public string IntersectionFeatureClassName { get; set; }

        /// <summary>The feature class that keeps the intersection's features, if any.</summary>
        public FeatureClass IntersectionFeatureClass { get; set; }

        /// <summary>Keeps the changed properties (the document holds its intersections in memory).</summary>
        public void Update()
        {
        }

        public TBConnection Connection { get; }

        public string Caption { get; }

        public string SecondaryFeatureClassName { get; set; }

        public string FeatureClassCaption { get; }

        /// <summary>The jobs whose versions of the primary and secondary features are intersected.</summary>
        public long PrimJobID { get; set; }

        public long SecJobID { get; set; }

        /// <summary>When set, the next calculation intersects only these primary (secondary) features.</summary>
        public FeatureList PrimFeatures { get; set; }

        public FeatureList SecFeatures { get; set; }
    }
}
