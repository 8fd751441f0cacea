// Stand-in for the Industry Model's Autodesk.Map.IM.TbpReader.PlugInType: the kind of a plug-in that
// a document loads.
namespace Autodesk.Map.IM.TbpReader
{
    public enum PlugInType
    {
        FlyIn,
    }
}
