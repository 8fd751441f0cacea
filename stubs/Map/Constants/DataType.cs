// Stand-in for AutoCAD Map's Autodesk.Gis.Map.Constants.DataType: the type of an object data field.
namespace Autodesk.Gis.Map.Constants
{
    public enum DataType
    {
        UnknownType = 0,
        Integer = 1,
        Real = 2,
        Character = 3,
        Point = 4,
    }
}
