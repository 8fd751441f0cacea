// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedStructureVersionEvents: the handlers
// a data model update plug-in attaches to one version step (none of the parts attaches any).
namespace Autodesk.Map.IM.Update
{
    public class XmlBasedStructureVersionEvents
    {
    }
}
