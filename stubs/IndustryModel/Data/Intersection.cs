// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Intersection: the definition of an
// intersection of a primary with a secondary feature class, whose results a feature class of its own
// keeps (FID_PRIM, FID_SEC); a data model update adds it (DocumentStructure.AddOrUpdateIntersection).
namespace Autodesk.Map.IM.Data
{
    public class Intersection
    {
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
            FeatureClassName = featureClassName;
            FeatureClassCaption = featureClassCaption;
        }

        public TBConnection Connection { get; }

        public string Name { get; }

        public string Caption { get; }

        public string PrimaryFeatureClassName { get; }

        public string SecondaryFeatureClassName { get; }

        public string FeatureClassName { get; }

        public string FeatureClassCaption { get; }
    }
}
