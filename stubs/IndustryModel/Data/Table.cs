// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Table: a table of the document (DBTable is one).
namespace Autodesk.Map.IM.Data
{
    public abstract class Table
    {
        /// <summary>The table's columns.</summary>
        public abstract Attributes Attributes { get; }
    }
}
