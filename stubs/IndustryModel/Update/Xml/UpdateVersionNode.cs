// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.UpdateVersionNode: what the XML data
// model defines up to a version.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Update.Xml
{
    public class UpdateVersionNode
    {
        public List<IntersectionNode> Intersections { get; } = new List<IntersectionNode>();
    }
}
