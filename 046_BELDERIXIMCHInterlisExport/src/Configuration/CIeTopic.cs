/*
 * Copies a Topic's id, name, caption and parent topic id into public fields. The parent name is
 * filled only when the parent id is above 0 and the parent topic object is present; otherwise it
 * stays an empty string.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;


namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
    public class CIeTopic
    {
        public CIeTopic()
        { }
        public CIeTopic(Topic topic)
        {
            this.Create(topic);
        }

        public long ID;
        public string CAPTION;
        public string NAME;
        public long TOPIC_ID;        
        public string TOPIC_PARENT_NAME;

        private void Create(Topic topic)
        {
            this.ID = topic.ID;
            this.NAME = topic.Name;
            this.CAPTION = topic.Caption;            
            this.TOPIC_ID = topic.ParentTopicID;
            this.TOPIC_PARENT_NAME = string.Empty;           
            if (topic.ParentTopicID > 0 && topic.ParentTopic != null)
            {
                this.TOPIC_PARENT_NAME = topic.ParentTopic.Name;
            }
            
        }
    }
}
