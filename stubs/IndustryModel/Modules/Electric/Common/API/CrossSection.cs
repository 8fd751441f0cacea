// Stand-in for the Industry Model Electric module's CrossSection: a cross section, its origin feature
// (EL_CS_ORIGIN, FID_SEGMENT naming its segment). Its legend (the line that ties a cross section drawn
// away from its segment to the segment) is kept in EL_CS_LEGEND, FID_CS_ORIGIN naming the cross section;
// its ducts in EL_CS_DUCT (FID_CS_ORIGIN, FID_SEGMENT_DUCT, FID_SNAPPOINT).
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Modules.Common.API;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Modules.Electric.Common.API
{
    public class CrossSection : FeatureItem
    {
        internal const string OriginClassName = "EL_CS_ORIGIN";
        private const string LegendClassName = "EL_CS_LEGEND";
        private const string CsDuctClassName = "EL_CS_DUCT";
        private const string SegmentDuctClassName = "EL_SEGMENT_DUCT";
        private const string SnappointClassName = "EL_SNAPPOINT";

        public CrossSection(Feature feature)
            : base(feature)
        {
        }

        protected override bool IsValidFeatureClass(FeatureClass featureClass) => IsValidFeature(featureClass);

        private static bool IsValidFeature(FeatureClass featureClass) => string.Equals(featureClass?.Name, OriginClassName, System.StringComparison.OrdinalIgnoreCase);

        /// <summary>Whether the feature is the origin of a cross section.</summary>
        public static bool IsValidFeature(Feature feature) => IsValidFeature(feature?.FeatureClass);

        public static CrossSection Get(TBConnection connection, long fid) => Get<CrossSection>(connection, OriginClassName, fid);

        public static FeatureItemCollection<CrossSection> Get(TBConnection connection, long[] fids) => Get<CrossSection, FeatureItemCollection<CrossSection>>(connection, OriginClassName, fids);

        public FeatureClass FeatureClass => Feature.FeatureClass;

        /// <summary>The feature group of the template the cross section was made of (the origin's group).</summary>
        public object FeatureGroup => Feature;

        public long SegmentFID
        {
            get => Feature.Attributes["FID_SEGMENT"]?.ValueLong ?? 0;
            set => Set("FID_SEGMENT", value);
        }

        public double Scale
        {
            get => Feature.Attributes["SCALE"]?.ValueDouble ?? 1;
            set => Set("SCALE", value);
        }

        public double Z { get; set; }

        /// <summary>Orders the positions of the cross section's ducts (turned round when mirrored).</summary>
        public void InitializePositionOrder(bool mirrored) => Set("MIRRORED", mirrored ? 1 : 0);

        /// <summary>
        /// Makes the cross section's ducts those of its segment: each duct of the segment (EL_SEGMENT_DUCT)
        /// without one gets a cross-section duct (EL_CS_DUCT) at the origin's snap point of its position,
        /// and those of ducts no longer on the segment are deleted.
        /// </summary>
        public void InitializeSubItems()
        {
            if (!Connection.ExistsTable(SegmentDuctClassName) || !Connection.ExistsTable(CsDuctClassName))
            {
                return;
            }
            var snappoint = Connection.ExistsTable(SnappointClassName)
                ? $"(SELECT s.FID FROM {SnappointClassName} s WHERE s.FID_CS_ORIGIN = @origin AND s.POSITION_NUMBER = d.POSITION_NUMBER)"
                : "NULL";
            Execute($"DELETE FROM {CsDuctClassName} WHERE FID_CS_ORIGIN = @origin AND FID_SEGMENT_DUCT NOT IN (SELECT FID FROM {SegmentDuctClassName} WHERE FID_SEGMENT = @segment)");
            Execute($"INSERT INTO {CsDuctClassName} (FID_CS_ORIGIN, FID_SEGMENT_DUCT, FID_SNAPPOINT) SELECT @origin, d.FID, {snappoint} FROM {SegmentDuctClassName} d " +
                $"WHERE d.FID_SEGMENT = @segment AND d.FID NOT IN (SELECT FID_SEGMENT_DUCT FROM {CsDuctClassName} WHERE FID_CS_ORIGIN = @origin AND FID_SEGMENT_DUCT IS NOT NULL)");
        }

        private void Execute(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                command.Parameters.AddWithValue("@origin", FID);
                command.Parameters.AddWithValue("@segment", SegmentFID);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Stores the cross section's origin.</summary>
        public void Update()
        {
            var feature = Feature;
            FeatureClass.UpdateFeature(ref feature);
        }

        /// <summary>Deletes the cross section: its legend and its origin.</summary>
        public void Delete(bool withLegend)
        {
            if (withLegend)
            {
                DeleteCSLegend();
            }
            FeatureClass.DeleteFeature(FID);
        }

        /// <summary>Draws the legend from the cross section's origin to the point.</summary>
        public void CreateCSLegend(Point point)
        {
            var legendClass = Connection.FeatureClasses[LegendClassName];
            if (legendClass == null || !(Feature.Geometry is Point origin))
            {
                return;
            }
            var legend = legendClass.CreateFeature();
            legend.Geometry = new LineString(new[] { origin, point });
            legend.Attributes["FID_CS_ORIGIN"].Value = FID;
            legendClass.InsertFeature(ref legend);
        }

        /// <summary>Deletes the legend of the cross section.</summary>
        public void DeleteCSLegend()
        {
            if (!Connection.ExistsTable(LegendClassName))
            {
                return;
            }
            using (var command = new SqliteCommand($"DELETE FROM {LegendClassName} WHERE FID_CS_ORIGIN = @fid", Connection.Database))
            {
                command.Parameters.AddWithValue("@fid", FID);
                command.ExecuteNonQuery();
            }
        }

        private void Set(string attributeName, object value)
        {
            if (Feature.Attributes[attributeName] != null)
            {
                Feature.Attributes[attributeName].Value = value;
            }
        }
    }
}
