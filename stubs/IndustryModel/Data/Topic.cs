// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Topic: a topic (group of feature classes),
// a row of the TB_TOPIC table (ID, NAME, CAPTION).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public class Topic
    {
        internal Topic(TBConnection connection, long id, string name, string caption)
        {
            this.connection = connection;
            ID = id;
            Name = name;
            Caption = caption ?? name;
        }

        public long ID { get; }

        public string Name { get; }

        public string Caption { get; }

        private readonly TBConnection connection;

        /// <summary>The topic above this one; topics here stand side by side, so none.</summary>
        public Topic ParentTopic => null;

        /// <summary>The topics below this one; none (see ParentTopic).</summary>
        public List<Topic> ChildTopics { get; } = new List<Topic>();

        /// <summary>The feature classes of the topic (TB_DICTIONARY.TOPIC_ID).</summary>
        public List<FeatureClass> FeatureClasses => connection.FeatureClasses.Where(c => c.ParentTopicID == ID).ToList();
    }
}
