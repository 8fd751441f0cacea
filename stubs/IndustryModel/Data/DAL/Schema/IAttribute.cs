// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Schema.IAttribute: a column of a table.
namespace Autodesk.Map.IM.Data.DAL.Schema
{
    public interface IAttribute
    {
        string Name { get; }
    }
}
