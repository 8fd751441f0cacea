// Stand-in for the Industry Model's intersection calculation (TBConnection.CalculateIntersections):
// every primary feature is cut with every secondary feature of the intersection; each piece with an
// area becomes a feature of the intersection's class (FID_PRIM, FID_SEC, and AREA where the class
// has it), which loses its earlier features first. The stand-in's classes keep one set of features
// (no job versions), so the job's intersection is that of the document's features.
using System;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        public void CalculateIntersections(Intersection intersection, Jobs3.Job job)
        {
            var target = intersection.IntersectionFeatureClass ?? FeatureClasses[intersection.IntersectionFeatureClassName];
            var primary = FeatureClasses[intersection.PrimaryFeatureClassName];
            var secondary = FeatureClasses[intersection.SecondaryFeatureClassName];
            if (target == null || primary == null || secondary == null)
            {
                throw new InvalidOperationException($"Intersection {intersection.Name}: its feature classes do not exist.");
            }
            using (var command = new SqliteCommand($"DELETE FROM \"{target.Name}\"", Database))
            {
                command.ExecuteNonQuery();
            }
            var reader = new NetTopologySuite.IO.WKTReader();
            foreach (Feature primaryFeature in primary.GetFeatures())
            {
                foreach (Feature secondaryFeature in secondary.GetFeatures())
                {
                    if (primaryFeature.Geometry == null || secondaryFeature.Geometry == null)
                    {
                        continue;
                    }
                    var piece = reader.Read(primaryFeature.Geometry.ToWkt()).Intersection(reader.Read(secondaryFeature.Geometry.ToWkt()));
                    if (piece.Area <= 0)
                    {
                        continue;
                    }
                    var result = target.CreateFeature();
                    result.Attributes["FID_PRIM"].Value = primaryFeature.FID;
                    result.Attributes["FID_SEC"].Value = secondaryFeature.FID;
                    if (result.Attributes.Contains("AREA"))
                    {
                        result.Attributes["AREA"].Value = piece.Area;
                    }
                    target.InsertFeature(ref result);
                }
            }
        }
    }
}
