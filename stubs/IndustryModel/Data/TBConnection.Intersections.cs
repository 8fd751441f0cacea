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
        /// job versions, so the job's data is the document's.
        /// </summary>
        public void CalculateIntersections(Intersection intersection, Jobs3.Job job)
        {
            var results = FeatureClasses[intersection.IntersectionFeatureClassName];
            results.DeleteFeatures("1 = 1");
            var reader = new WKTReader();
            var secondaries = FeatureClasses[intersection.SecondaryFeatureClassName].GetFeatures("1 = 1")
                .Where(f => f.Geometry != null).Select(f => new { f.FID, Shape = reader.Read(f.Geometry.ToWkt()) }).ToList();
            foreach (var primary in FeatureClasses[intersection.PrimaryFeatureClassName].GetFeatures("1 = 1").Where(f => f.Geometry != null))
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
    }
}
