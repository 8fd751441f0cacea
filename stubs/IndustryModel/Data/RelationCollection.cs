// Stand-in for the Industry Model's relations of a document (TBConnection.Relations), found by the
// child table and column and the parent table and column.
namespace Autodesk.Map.IM.Data
{
    public class RelationCollection
    {
        private readonly TBConnection connection;

        internal RelationCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        public Relation this[string childTable, string childColumn, string parentTable, string parentColumn] =>
            new Relation(connection.FeatureClasses[childTable] ?? throw new FeatureClassNotFoundException(childTable), childColumn,
                connection.FeatureClasses[parentTable] ?? throw new FeatureClassNotFoundException(parentTable), parentColumn);
    }
}
