// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.ResourceElement: a resource key of an XML data model.
namespace Autodesk.Map.IM.Update.Xml
{
    public class ResourceElement
    {
        public string Key { get; set; }
    }
}
