// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Table: a table of a document's database
// (DBTable is one).
namespace Autodesk.Map.IM.Data
{
    public abstract class Table
    {
        public abstract string TableName { get; }

        public abstract TBConnection TableConnection { get; }

        /// <summary>The table's columns.</summary>
        public abstract Attributes Attributes { get; }
    }
}
