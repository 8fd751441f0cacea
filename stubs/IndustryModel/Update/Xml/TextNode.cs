// Stand-in for the Industry Model's text of an XML data-model node (caption, description).
namespace Autodesk.Map.IM.Update.Xml
{
    public class TextNode
    {
        public string Text { get; set; }
    }
}
