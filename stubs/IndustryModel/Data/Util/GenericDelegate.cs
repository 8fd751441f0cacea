// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Util.GenericDelegate<T>: an action on one
// value.
namespace Autodesk.Map.IM.Data.Util
{
    public delegate void GenericDelegate<T>(T value);
}
