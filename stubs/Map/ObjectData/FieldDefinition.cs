// Stand-in for Map 3D's Autodesk.Gis.Map.ObjectData.FieldDefinition: one field of an object data
// table, with the value that new records start with.
namespace Autodesk.Gis.Map.ObjectData
{
    public class FieldDefinition
    {
        public FieldDefinition(string name, string defaultValue)
        {
            Name = name;
            DefaultValue = defaultValue;
        }

        public string Name { get; }

        public string DefaultValue { get; }
    }
}
