// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Topic: a topic (group of feature classes),
// a row of the TB_TOPIC table (ID, NAME, CAPTION, PARENT_ID).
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

        /// <summary>A new topic, stored by Topics.Add.</summary>
        public Topic(TBConnection connection, string name, string caption)
            : this(connection, 0, name, caption)
        {
        }

        /// <summary>A new topic below another, stored by Topics.Add.</summary>
        public Topic(TBConnection connection, string name, string caption, long parentTopicId)
            : this(connection, 0, name, caption)
        {
            ParentTopicID = parentTopicId;
        }

        public long ID { get; internal set; }

        /// <summary>The ID of the topic above this one; 0 for a topic at the top.</summary>
        public long ParentTopicID { get; internal set; }

        public bool HasParentTopic => ParentTopicID > 0;

        public bool HasFeatureClasses => FeatureClasses.Count > 0;

        public string Name { get; }

        public string Caption { get; set; }

        /// <summary>Writes the topic's caption to its TB_TOPIC row.</summary>
        public void Update()
        {
            using (var command = new Mono.Data.Sqlite.SqliteCommand("UPDATE TB_TOPIC SET CAPTION = @caption WHERE ID = @id", connection.Database))
            {
                command.Parameters.AddWithValue("@caption", Caption);
                command.Parameters.AddWithValue("@id", ID);
                command.ExecuteNonQuery();
            }
        }

        private readonly TBConnection connection;

        /// <summary>The topic above this one, or null.</summary>
        public Topic ParentTopic => ParentTopicID > 0 ? connection.Topics[ParentTopicID] : null;

        /// <summary>The topics below this one.</summary>
        public List<Topic> ChildTopics => connection.Topics.Where(t => t.ParentTopicID == ID && ID > 0).ToList();

        /// <summary>Each label of the topic's feature classes gets the text its definition selects (an empty one only where the definition says so).</summary>
        public void UpdateLabelTexts()
        {
            foreach (var featureClass in FeatureClasses)
            {
                var labelClass = featureClass.LabelFeatureClass;
                if (labelClass == null || !labelClass.Attributes.Contains("FID_PARENT") || !labelClass.Attributes.Contains("LABEL_DEF_ID") || !labelClass.Attributes.Contains("LABEL_TEXT"))
                {
                    continue;
                }
                foreach (var label in labelClass.GetFeatures())
                {
                    var definitionId = label.Attributes["LABEL_DEF_ID"];
                    var definition = definitionId.IsDBNull ? null : labelClass.LabelDefinitions.Find(d => d.ID == definitionId.ValueLong);
                    var text = definition?.GetLabelText(label.Attributes["FID_PARENT"].ValueLong);
                    if (definition == null || text == null && !definition.OverwriteLabelTextWithNull)
                    {
                        continue;
                    }
                    var changed = label;
                    changed.Attributes["LABEL_TEXT"].Value = text;
                    labelClass.UpdateFeature(ref changed);
                }
            }
        }

        /// <summary>The feature classes of the topic (TB_DICTIONARY.TOPIC_ID).</summary>
        public List<FeatureClass> FeatureClasses => connection.FeatureClasses.Where(c => c.ParentTopicID == ID).ToList();
    }
}
