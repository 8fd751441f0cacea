// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Schema.ISchemaInfo: the tables and views of
// the document's database (TBConnection.GetSchemaInfo()).
namespace Autodesk.Map.IM.Data.DAL.Schema
{
    public interface ISchemaInfo
    {
        /// <summary>The table or view of the name; null when there is none.</summary>
        ITable GetTable(string name);

        void CreateView(string name, string viewDefinition, bool replaceExisting);
    }
}
