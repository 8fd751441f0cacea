// Stand-in for the Industry Model's label regeneration entries of a document
// (TBConnection.RegenerateLabelList): the rows of TB_REGENERATE_LABEL, each naming a label definition
// whose labels are regenerated when a feature of the class changes, with the SQL that finds them.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class RegenerateLabelList
    {
        private readonly TBConnection connection;

        internal RegenerateLabelList(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>Writes an entry: the labels of the definition found by the SQL ($id = the changed FID) are regenerated on a change of the attribute.</summary>
        /// <summary>The entries of the feature class.</summary>
        public List<RegenerateLabel> GetLabels(FeatureClass featureClass)
        {
            var labels = new List<RegenerateLabel>();
            if (!connection.ExistsTable("TB_REGENERATE_LABEL"))
            {
                return labels;
            }
            using (var command = new SqliteCommand("SELECT LABEL_DEF_ID, SQL_STATEMENT FROM TB_REGENERATE_LABEL WHERE F_CLASS_ID = @class", connection.Database))
            {
                command.Parameters.AddWithValue("@class", featureClass.ID);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        labels.Add(new RegenerateLabel { LabelDefID = reader.GetInt64(0), SqlStatement = reader.IsDBNull(1) ? null : reader.GetString(1) });
                    }
                }
            }
            return labels;
        }

        /// <summary>One entry: the label definition whose labels are made again, with its SQL.</summary>
        public class RegenerateLabel
        {
            public long LabelDefID { get; set; }

            public string SqlStatement { get; set; }
        }

        public void Insert(long featureClassId, long labelDefId, string sql, string attributeName, bool active)
        {
            using (var command = new SqliteCommand("CREATE TABLE IF NOT EXISTS TB_REGENERATE_LABEL (ID INTEGER PRIMARY KEY, F_CLASS_ID INTEGER, LABEL_DEF_ID INTEGER, SQL_STATEMENT TEXT, ATTRIBUTE_NAME TEXT, ACTIVE INTEGER)", connection.Database))
            {
                command.ExecuteNonQuery();
            }
            using (var command = new SqliteCommand("INSERT INTO TB_REGENERATE_LABEL (F_CLASS_ID, LABEL_DEF_ID, SQL_STATEMENT, ATTRIBUTE_NAME, ACTIVE) VALUES (@class, @label, @sql, @attribute, @active)", connection.Database))
            {
                command.Parameters.AddWithValue("@class", featureClassId);
                command.Parameters.AddWithValue("@label", labelDefId);
                command.Parameters.AddWithValue("@sql", sql);
                command.Parameters.AddWithValue("@attribute", attributeName);
                command.Parameters.AddWithValue("@active", active ? 1 : 0);
                command.ExecuteNonQuery();
            }
        }
    }
}
