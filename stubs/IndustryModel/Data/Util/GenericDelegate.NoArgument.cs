// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Util.GenericDelegate: an action without
// arguments.
namespace Autodesk.Map.IM.Data.Util
{
    public delegate void GenericDelegate();
}
