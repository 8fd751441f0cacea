// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection, its utilities: the rows of
// TB_UTILITY (NAME, LINE_FEATURE_CLASS, POINT_FEATURE_CLASS: table names), none without the table.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        public UtilityList Utilities
        {
            get
            {
                var utilities = new UtilityList();
                if (!ExistsTable("TB_UTILITY"))
                {
                    return utilities;
                }
                using (var command = new SqliteCommand("SELECT NAME, LINE_FEATURE_CLASS, POINT_FEATURE_CLASS FROM TB_UTILITY", Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        utilities.Add(new Utility(reader.GetString(0), FeatureClasses[reader.IsDBNull(1) ? null : reader.GetString(1)], FeatureClasses[reader.IsDBNull(2) ? null : reader.GetString(2)]));
                    }
                }
                return utilities;
            }
        }
    }
}
