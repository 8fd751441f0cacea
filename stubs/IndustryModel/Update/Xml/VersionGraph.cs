// Stand-in for the Industry Model's VersionGraph: the versions of an XML structure update.
namespace Autodesk.Map.IM.Update.Xml
{
    public class VersionGraph
    {
    }
}
