/*
 * Copies a Topic's identity and parent link into plain public fields, either from a Topic or left
 * empty by the parameterless constructor.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Interlis2.Configuration
{
    public class CIeTopic
    {
        public long ID;
        public string CAPTION;
        public string NAME;
        public long TOPIC_ID;
        public string TOPIC_PARENT_NAME;

        public CIeTopic()
        {
        }

        public CIeTopic(Topic topic)
        {
            Create(topic);
        }

        private void Create(Topic topic)
        {
            ID = topic.ID;
            NAME = topic.Name;
            CAPTION = topic.Caption;
            // TOPIC_ID holds the parent topic's ID, not this topic's own; the parent name stays
            // empty unless that ID is positive and the parent object is loaded.
            TOPIC_ID = topic.ParentTopicID;
            TOPIC_PARENT_NAME = string.Empty;
            if (topic.ParentTopicID > 0 && topic.ParentTopic != null)
                TOPIC_PARENT_NAME = topic.ParentTopic.Name;
        }
    }
}
