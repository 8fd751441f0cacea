// Stand-in for Map 3D's Autodesk.Gis.Map.ObjectData.FieldDefinitions: the fields of an object data
// table, in order.
using System.Collections.Generic;

namespace Autodesk.Gis.Map.ObjectData
{
    public class FieldDefinitions
    {
        private readonly List<FieldDefinition> fields = new List<FieldDefinition>();

        public int Count => fields.Count;

        public FieldDefinition this[int index] => fields[index];

        public void Add(FieldDefinition field) => fields.Add(field);
    }
}
