// Stand-in for the Industry Model's Autodesk.Map.IM.Data.MetaData.INormalizer: turns a stored value
// into the value a MetaDataEntry field has.
namespace Autodesk.Map.IM.Data.MetaData
{
    public interface INormalizer
    {
        object Normalize(object obj);
    }
}
