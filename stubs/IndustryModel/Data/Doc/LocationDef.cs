// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Doc.LocationDef: a location definition and
// the ids of the feature classes it uses.
namespace Autodesk.Map.IM.Data.Doc
{
    public class LocationDef
    {
        public string Name { get; set; }

        public long LineFeatureClassID { get; set; }

        public long PointFeatureClassID { get; set; }

        public long PolygonFeatureClassID { get; set; }

        public long CollectionFeatureClassID { get; set; }

        /// <summary>Stores the changed definition (the document keeps its definitions in memory: the object is the stored one).</summary>
        public void Update()
        {
        }
    }
}
