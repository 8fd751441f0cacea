// Stand-in for the Industry Model's spatial setting property: a named value of a document's spatial settings.
namespace Autodesk.Map.IM.Data.Doc
{
    public class SpatialSettingProperty
    {
        public SpatialSettingProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
