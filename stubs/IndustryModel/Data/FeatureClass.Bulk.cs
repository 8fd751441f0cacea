// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClass, bulk work: a new feature with
// a given FID, and emptying the class.
using System;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class FeatureClass
    {
        /// <summary>A new feature of this class with all attributes NULL and that FID; it reaches the table with <see cref="InsertFeature"/>.</summary>
        public Feature CreateFeature(long fid)
        {
            var feature = new Feature(this, Columns.ToDictionary(c => c, c => (object)DBNull.Value));
            feature.Attributes[Feature.FidColumn].Value = fid;
            return feature;
        }

        /// <summary>Deletes every feature of the class.</summary>
        public void Empty()
        {
            using (var command = new SqliteCommand($"DELETE FROM {Quote(Name)}", Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
