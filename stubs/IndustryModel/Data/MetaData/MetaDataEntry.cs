// Stand-in for the Industry Model's Autodesk.Map.IM.Data.MetaData.MetaDataEntry: base of a class that
// stands for one row of a client table, whose columns its Field attributes name.
namespace Autodesk.Map.IM.Data.MetaData
{
    public abstract class MetaDataEntry
    {
    }
}
