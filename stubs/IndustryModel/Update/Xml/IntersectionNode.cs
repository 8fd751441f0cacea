// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.IntersectionNode: an intersection as
// the XML data model defines it.
namespace Autodesk.Map.IM.Update.Xml
{
    public class IntersectionNode
    {
        public string Name { get; set; }

        public string Caption { get; set; }

        /// <summary>The job states the intersection is computed in.</summary>
        public string ExecuteInJobStates { get; set; }
    }
}
