// Stand-in for the repository schema's ResourceList: what EnumerateResources answers, one
// ResourceDocument per resource.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    [XmlRoot("ResourceList")]
    public class ResourceList
    {
        [XmlElement("ResourceDocument", typeof(ResourceListResourceDocument))]
        public object[] Items { get; set; }
    }
}
