// Stand-in for the Industry Model's Autodesk.Map.IM.Data.RelationMergeMode: what a relation does with
// its children when parents are merged (the stand-in keeps the default).
namespace Autodesk.Map.IM.Data
{
    public enum RelationMergeMode
    {
        None,
    }
}
