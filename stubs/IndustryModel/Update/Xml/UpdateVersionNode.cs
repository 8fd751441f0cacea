// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.UpdateVersionNode: what the XML data
// model defines up to a version.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Update.Xml
{
    public class UpdateVersionNode
    {
        public List<IntersectionNode> Intersections { get; } = new List<IntersectionNode>();

        public System.Version Version { get; set; }

        public TextNode Description { get; } = new TextNode();

        public List<TopicNode> Topics { get; } = new List<TopicNode>();

        public List<DomainTableNode> DomainTables { get; } = new List<DomainTableNode>();

        /// <summary>The plain tables (no feature classes).</summary>
        public List<TableNode> Tables { get; } = new List<TableNode>();

        /// <summary>A copy with its own lists (holding the same nodes).</summary>
        public object Clone()
        {
            var copy = new UpdateVersionNode { Version = Version };
            copy.Description.Text = Description.Text;
            copy.Intersections.AddRange(Intersections);
            copy.Topics.AddRange(Topics);
            copy.DomainTables.AddRange(DomainTables);
            copy.Tables.AddRange(Tables);
            return copy;
        }

        /// <summary>The feature classes of every topic, nested topics included.</summary>
        public List<FeatureClassNode> GetAllFeatureClassNodes()
        {
            var result = new List<FeatureClassNode>();
            foreach (TopicNode topic in Topics)
                topic.CollectFeatureClasses(result);
            return result;
        }
    }
}
