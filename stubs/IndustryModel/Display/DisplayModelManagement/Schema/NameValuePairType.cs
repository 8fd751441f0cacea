// Stand-in for the feature source schema's NameValuePairType: one connection parameter.
namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class NameValuePairType
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
