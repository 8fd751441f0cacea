// Stand-in for the Industry Model Electric module's CrossSection: a cross section, its origin feature
// (EL_CS_ORIGIN). Its legend (the line that ties a cross section drawn away from its segment to the
// segment) is kept in EL_CS_LEGEND, FID_CS_ORIGIN naming the cross section.
using Autodesk.Map.IM.Data;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Modules.Electric.Common.API
{
    public class CrossSection
    {
        private const string OriginClassName = "EL_CS_ORIGIN";
        private const string LegendClassName = "EL_CS_LEGEND";

        public CrossSection(Feature feature)
        {
            Feature = feature;
        }

        /// <summary>Whether the feature is the origin of a cross section.</summary>
        public static bool IsValidFeature(Feature feature) => string.Equals(feature?.FeatureClass?.Name, OriginClassName, System.StringComparison.OrdinalIgnoreCase);

        public Feature Feature { get; }

        public FeatureClass FeatureClass => Feature.FeatureClass;

        /// <summary>The feature group of the template the cross section was made of (the origin's group).</summary>
        public object FeatureGroup => Feature;

        /// <summary>Deletes the legend of the cross section.</summary>
        public void DeleteCSLegend()
        {
            var connection = FeatureClass.Connection;
            if (!connection.ExistsTable(LegendClassName))
            {
                return;
            }
            using (var command = new SqliteCommand($"DELETE FROM {LegendClassName} WHERE FID_CS_ORIGIN = @fid", connection.Database))
            {
                command.Parameters.AddWithValue("@fid", Feature.FID);
                command.ExecuteNonQuery();
            }
        }
    }
}
