// Stand-in for Map 3D's Autodesk.Gis.Map.ObjectData.Record: one row of an object data table,
// attached to a drawing object.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Gis.Map.Utilities;

namespace Autodesk.Gis.Map.ObjectData
{
    public class Record
    {
        internal readonly List<MapValue> values = new List<MapValue>();

        private Record()
        {
        }

        public static Record Create() => new Record();

        public int Count => values.Count;

        public MapValue this[int index] => values[index];

        internal Record Copy()
        {
            var copy = new Record();
            copy.values.AddRange(values.Select(v => new MapValue(v.StrValue)));
            return copy;
        }
    }
}
