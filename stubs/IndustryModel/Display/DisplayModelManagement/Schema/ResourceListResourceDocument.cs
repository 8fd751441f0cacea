// Stand-in for the repository schema's ResourceListResourceDocument: one resource of a ResourceList.
namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class ResourceListResourceDocument
    {
        public string ResourceId { get; set; }
    }
}
