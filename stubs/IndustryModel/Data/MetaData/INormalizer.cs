// Stand-in for the Industry Model's Autodesk.Map.IM.Data.MetaData.INormalizer: turns a field value
// into the key its index files it under.
namespace Autodesk.Map.IM.Data.MetaData
{
    public interface INormalizer
    {
        object Normalize(object obj);
    }
}
