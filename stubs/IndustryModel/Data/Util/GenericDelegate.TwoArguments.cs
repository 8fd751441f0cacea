// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Util.GenericDelegate<T1, T2>: an action on
// two values.
namespace Autodesk.Map.IM.Data.Util
{
    public delegate void GenericDelegate<T1, T2>(T1 first, T2 second);
}
