// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Schema.ISchemaInfo: the tables of a database.
namespace Autodesk.Map.IM.Data.DAL.Schema
{
    public interface ISchemaInfo
    {
        ITable GetTable(string name);
    }
}
