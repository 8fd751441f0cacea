// Stand-in for the Industry Model's Autodesk.Map.IM.Data.LabelDefVerticalAlignment: the vertical
// alignments of a label (its VERTICAL_ALIGNMENT value).
namespace Autodesk.Map.IM.Data
{
    public enum LabelDefVerticalAlignment
    {
        Top,
        Capline,
        Halfline,
        Baseline,
        Bottom,
        Descent,
    }
}
