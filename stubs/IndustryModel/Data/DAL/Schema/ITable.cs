// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Schema.ITable: a table or view of the
// document's database schema.
namespace Autodesk.Map.IM.Data.DAL.Schema
{
    public interface ITable
    {
        string Name { get; }

        bool IsView { get; }

        /// <summary>The view's SELECT statement; null for a table.</summary>
        string ViewDefinition { get; }

        void Drop(bool cascade);
    }
}
