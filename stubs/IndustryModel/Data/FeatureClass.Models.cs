// Stand-in for the Industry Model's model links of a feature class: the model feature class (the class
// of the predefined "models" of its features), kept in its TB_DICTIONARY row (MODEL_F_CLASS_NAME).
using System;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class FeatureClass
    {
        private const string ModelColumn = "MODEL_F_CLASS_NAME";

        public bool HasModelFeatureClass => ModelFeatureClass != null;

        /// <summary>The model feature class linked to this class, or null; setting it stores the link.</summary>
        public FeatureClass ModelFeatureClass
        {
            get => HasDictionaryColumn(ModelColumn) && DictionaryValue(ModelColumn) is string name ? Connection.FeatureClasses[name] : null;
            set
            {
                if (!HasDictionaryColumn(ModelColumn))
                {
                    using (var command = new SqliteCommand($"ALTER TABLE TB_DICTIONARY ADD COLUMN {ModelColumn} TEXT", Connection.Database))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                WriteDictionaryValue(ModelColumn, (object)value?.Name ?? DBNull.Value);
            }
        }

        private bool HasDictionaryColumn(string column)
        {
            if (!Connection.ExistsTable("TB_DICTIONARY"))
            {
                return false;
            }
            using (var command = new SqliteCommand("SELECT COUNT(*) FROM pragma_table_info('TB_DICTIONARY') WHERE UPPER(name) = UPPER(@column)", Connection.Database))
            {
                command.Parameters.AddWithValue("@column", column);
                return Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
        }
    }
}
