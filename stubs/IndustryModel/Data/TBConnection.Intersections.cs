// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection: calculating an intersection.
using System.Linq;
using NetTopologySuite.IO;

namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        /// <summary>
        /// Writes the intersection's results anew: a row (FID_PRIM, FID_SEC, and the shared AREA where the
        /// class has that column) for each primary and secondary feature whose geometries share more than a boundary. The stand-in keeps no
        /// job versions, so the job's data is the document's. Where the intersection names its primary (secondary)
        /// features, only they are intersected and only their rows written anew.
        /// </summary>
        public void CalculateIntersections(Intersection intersection, Jobs3.Job job)
        {
            var results = FeatureClasses[intersection.IntersectionFeatureClassName];
            var primaries = intersection.PrimFeatures?.ToList() ?? FeatureClasses[intersection.PrimaryFeatureClassName].GetFeatures("1 = 1").ToList();
            var secondaryFeatures = intersection.SecFeatures?.ToList() ?? FeatureClasses[intersection.SecondaryFeatureClassName].GetFeatures("1 = 1").ToList();
            results.DeleteFeatures(intersection.PrimFeatures != null ? Within("FID_PRIM", primaries) : intersection.SecFeatures != null ? Within("FID_SEC", secondaryFeatures) : "1 = 1");
            var reader = new WKTReader();
            var secondaries = secondaryFeatures
                .Where(f => f.Geometry != null).Select(f => new { f.FID, Shape = reader.Read(f.Geometry.ToWkt()) }).ToList();
            foreach (var primary in primaries.Where(f => f.Geometry != null))
            {
                var shape = reader.Read(primary.Geometry.ToWkt());
                foreach (var secondary in secondaries.Where(s => shape.Intersects(s.Shape) && !shape.Touches(s.Shape)))
                {
                    var row = results.CreateFeature();
                    row.Attributes["FID_PRIM"].Value = primary.FID;
                    row.Attributes["FID_SEC"].Value = secondary.FID;
                    if (row.Attributes.Contains("AREA"))
                    {
                        row.Attributes["AREA"].Value = shape.Intersection(secondary.Shape).Area;
                    }
                    results.InsertFeature(ref row);
                }
            }
        }

        private static string Within(string column, System.Collections.Generic.IEnumerable<Feature> features) =>
            $"{column} IN ({string.Join(", ", features.Select(f => f.FID).DefaultIfEmpty(0))})";
    }
}
