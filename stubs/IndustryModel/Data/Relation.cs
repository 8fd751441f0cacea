// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Relation: a child class column that holds
// the key (parent column) of a parent class feature.
namespace Autodesk.Map.IM.Data
{
    public class Relation
    {
        public Relation(FeatureClass childFeatureClass, string childColumnName, FeatureClass parentFeatureClass, string parentColumnName)
        {
            ChildFeatureClass = childFeatureClass;
            ChildColumnName = childColumnName;
            ParentFeatureClass = parentFeatureClass;
            ParentColumnName = parentColumnName;
        }

        public FeatureClass ChildFeatureClass { get; }

        public string ChildColumnName { get; }

        public FeatureClass ParentFeatureClass { get; }

        public string ParentColumnName { get; }

        public string ParentTableName => ParentFeatureClass.Name;

        public string ChildTableName => ChildFeatureClass.Name;

        /// <summary>"D" for a child that depends on its parent (deleted with it), else "N".</summary>
        public string RelationType { get; internal set; } = "N";

        /// <summary>Whether the parent is a feature class (a table with FIDs), not a domain table.</summary>
        public bool RelationBetweenFeatureClasses => ParentFeatureClass.Attributes.Contains(Feature.FidColumn);

        /// <summary>Whether the relation is in force (the stand-in's relations all are).</summary>
        public bool Active => true;

        public RelationMergeMode MergeMode => RelationMergeMode.None;

        public RelationSplitMode SplitMode => RelationSplitMode.None;

        /// <summary>The relation's id: the child table's number in the schema and its foreign key's number there (0 for no key).</summary>
        public long ID
        {
            get
            {
                using (var command = new Mono.Data.Sqlite.SqliteCommand("SELECT m.rowid * 1000 + k.id FROM sqlite_master m, pragma_foreign_key_list(m.name) k WHERE m.type = 'table' AND m.name = @table COLLATE NOCASE AND k.\"from\" = @column COLLATE NOCASE", ChildFeatureClass.Connection.Database))
                {
                    command.Parameters.AddWithValue("@table", ChildFeatureClass.Name);
                    command.Parameters.AddWithValue("@column", ChildColumnName);
                    return System.Convert.ToInt64(command.ExecuteScalar() ?? 0L);
                }
            }
        }

        /// <summary>Whether the parent is a domain table (a table without FIDs).</summary>
        public bool RelationToDomain => !RelationBetweenFeatureClasses;

        /// <summary>The parent domain of a relation to a domain, else null.</summary>
        public Domain ParentDomain => RelationToDomain ? new Domain(ParentFeatureClass.Connection, ParentFeatureClass.Name) : null;
    }
}
