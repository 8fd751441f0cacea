// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DataState: the state of a row in a unit of work.
namespace Autodesk.Map.IM.Data
{
    public enum DataState
    {
        Unchanged,
        Added,
        Modified,
        Deleted,
    }
}
