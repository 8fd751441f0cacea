// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection: the point groups of the point numbering.
using System;
using Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        /// <summary>
        /// The point groups of the document's TB_PN_GROUP table (ID, NAME, GENERIC_FIELD, RANGE_MINIMUM,
        /// RANGE_MAXIMUM) and the feature classes they number (TB_PN_GROUP_F_CLASS: GROUP_ID, F_CLASS_ID); none without the tables.
        /// </summary>
        public PointNumberGroupList PointNumberGroups
        {
            get
            {
                var groups = new PointNumberGroupList();
                if (!ExistsTable("TB_PN_GROUP"))
                {
                    return groups;
                }
                using (var command = new SqliteCommand("SELECT ID, NAME, GENERIC_FIELD, RANGE_MINIMUM, RANGE_MAXIMUM FROM TB_PN_GROUP ORDER BY ID", Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        groups.Add(new PointNumberGroup
                        {
                            ID = Convert.ToInt64(reader[0]),
                            Name = reader[1] as string,
                            GenericField = reader[2] as string,
                            RangeMinimum = reader[3] is DBNull ? (long?)null : Convert.ToInt64(reader[3]),
                            RangeMaximum = reader[4] is DBNull ? (long?)null : Convert.ToInt64(reader[4]),
                        });
                    }
                }
                if (ExistsTable("TB_PN_GROUP_F_CLASS"))
                {
                    using (var command = new SqliteCommand("SELECT GROUP_ID, F_CLASS_ID FROM TB_PN_GROUP_F_CLASS", Database))
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            groups.PointNumberGroupToFeatureClassList.Add(new PointNumberGroupToFeatureClass { GroupID = Convert.ToInt64(reader[0]), FeatureClassID = Convert.ToInt64(reader[1]) });
                        }
                    }
                }
                return groups;
            }
        }
    }
}
