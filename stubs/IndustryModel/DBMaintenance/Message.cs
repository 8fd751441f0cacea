// Stand-in for the Industry Model's Autodesk.Map.IM.DBMaintenance.Message: a message of a database
// check.
namespace Autodesk.Map.IM.DBMaintenance
{
    public class Message
    {
        public Message(string text, Status status)
        {
            Text = text;
            Status = status;
        }

        public string Text { get; }

        public Status Status { get; }

        public override string ToString() => $"{Status}: {Text}";
    }
}
