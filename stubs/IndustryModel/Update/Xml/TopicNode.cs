// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.TopicNode: a topic of the XML data
// model with its feature classes and nested topics.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Update.Xml
{
    public class TopicNode
    {
        public string Name { get; set; }

        public TextNode Caption { get; } = new TextNode();

        public List<TopicNode> Topics { get; } = new List<TopicNode>();

        public List<FeatureClassNode> FeatureClasses { get; } = new List<FeatureClassNode>();

        internal void CollectFeatureClasses(List<FeatureClassNode> result)
        {
            result.AddRange(FeatureClasses);
            foreach (TopicNode topic in Topics)
                topic.CollectFeatureClasses(result);
        }
    }
}
