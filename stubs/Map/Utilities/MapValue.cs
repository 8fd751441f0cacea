// Stand-in for Map 3D's Autodesk.Gis.Map.Utilities.MapValue: one value of an object data record.
namespace Autodesk.Gis.Map.Utilities
{
    public class MapValue
    {
        public MapValue(string value)
        {
            StrValue = value;
        }

        public string StrValue { get; private set; }

        public MapValue Assign(string value)
        {
            StrValue = value;
            return this;
        }
    }
}
