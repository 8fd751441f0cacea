// Stand-in for the Industry Model's ResourceTranslator: looks up the captions of an XML structure update in the module's resources.
namespace Autodesk.Map.IM.Update.Xml
{
    public class ResourceTranslator
    {
    }
}
