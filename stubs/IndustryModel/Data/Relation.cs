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

        /// <summary>The relation's id: child table and column (the stand-in keeps no relation ids).</summary>
        public string ID => $"{ChildFeatureClass.Name}.{ChildColumnName}";

        /// <summary>Whether the parent is a domain table (a table without FIDs).</summary>
        public bool RelationToDomain => !RelationBetweenFeatureClasses;

        /// <summary>The parent domain of a relation to a domain, else null.</summary>
        public Domain ParentDomain => RelationToDomain ? new Domain(ParentFeatureClass.Connection, ParentFeatureClass.Name) : null;
    }
}
