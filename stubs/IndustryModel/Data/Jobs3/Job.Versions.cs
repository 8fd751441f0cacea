// Stand-in for the Industry Model's job versioning of a Job: the versions the job wrote are the rows of
// TB_JOB_VERSION (JOB_VERSION, JOB_OLD_VERSION, JOB_ID) with its ID; a feature carries the version
// that last wrote it in its JOB_VERSION column.
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Jobs3
{
    public partial class Job
    {
        /// <summary>The FIDs of the features the job wrote, by feature class (only classes with such features).</summary>
        public IDictionary<FeatureClass, ICollection<long>> GetModifiedFids()
        {
            var result = new Dictionary<FeatureClass, ICollection<long>>();
            if (connection == null || !connection.ExistsTable("TB_JOB_VERSION"))
            {
                return result;
            }
            foreach (var featureClass in connection.FeatureClasses.Where(c => connection.ExistsTable(c.Name) && HasVersionColumn(c.Name)))
            {
                var fids = new List<long>();
                using (var command = new SqliteCommand($"SELECT FID FROM {featureClass.Name} WHERE JOB_VERSION IN (SELECT JOB_VERSION FROM TB_JOB_VERSION WHERE JOB_ID = @job) ORDER BY FID", connection.Database))
                {
                    command.Parameters.AddWithValue("@job", ID);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            fids.Add(Convert.ToInt64(reader.GetValue(0)));
                        }
                    }
                }
                if (fids.Count > 0)
                {
                    result.Add(featureClass, fids);
                }
            }
            return result;
        }

        private bool HasVersionColumn(string table)
        {
            using (var command = new SqliteCommand($"PRAGMA table_info({table})", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    if (string.Equals(reader.GetString(1), "JOB_VERSION", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
