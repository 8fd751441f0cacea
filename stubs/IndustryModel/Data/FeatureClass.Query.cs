// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClass, queries: the FIDs an SQL
// condition selects and the features in a spatial relation to a geometry.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.IO;

namespace Autodesk.Map.IM.Data
{
    public partial class FeatureClass
    {
        /// <summary>The FIDs of the rows that the SQL condition selects (null: all).</summary>
        public FeatureIdList GetFeatureIDs(string whereClause) =>
            new FeatureIdList(Select(whereClause ?? "1 = 1", new Dictionary<string, object>()).Select(f => f.FID));

        /// <summary>The features whose geometry stands in that relation ("inside", "anyinteract") to the geometry.</summary>
        public FeatureList GetFeatures(bool includeBlobAttributes, Spatial_Mask.Struct mask, Graphic.Geometry geometry)
        {
            var reader = new WKTReader();
            var area = reader.Read(geometry.ToWkt());
            var list = new FeatureList();
            foreach (var feature in Select("1 = 1", new Dictionary<string, object>()).Where(f => f.Geometry != null))
            {
                var shape = reader.Read(feature.Geometry.ToWkt());
                if (mask.Mask == "inside" ? shape.Within(area) : shape.Intersects(area))
                {
                    list.Add(feature);
                }
            }
            return list;
        }
    }
}
