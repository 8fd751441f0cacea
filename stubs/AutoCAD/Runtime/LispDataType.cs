// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime.LispDataType: the type codes of result-buffer
// values.
namespace Autodesk.AutoCAD.Runtime
{
    public enum LispDataType
    {
        Int16 = 5003,
    }
}
