// Stand-in for the Industry Model's Autodesk.Map.IM.Data.RelationSplitMode: what a relation does with
// its children when a parent is split (the stand-in keeps the default).
namespace Autodesk.Map.IM.Data
{
    public enum RelationSplitMode
    {
        None,
    }
}
