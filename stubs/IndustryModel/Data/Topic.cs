// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Topic: a topic (group of feature classes),
// a row of the TB_TOPIC table (ID, NAME, CAPTION).
namespace Autodesk.Map.IM.Data
{
    public class Topic
    {
        internal Topic(long id, string name, string caption)
        {
            ID = id;
            Name = name;
            Caption = caption ?? name;
        }

        public long ID { get; }

        public string Name { get; }

        public string Caption { get; }
    }
}
