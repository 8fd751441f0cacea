// Stand-in for the Industry Model's Autodesk.Map.IM.Data.MetaData.MetaDataEntry: the base of a class
// that wraps a row of a system table.
namespace Autodesk.Map.IM.Data.MetaData
{
    public abstract class MetaDataEntry
    {
    }
}
