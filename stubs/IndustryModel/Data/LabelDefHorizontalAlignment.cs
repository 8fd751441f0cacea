// Stand-in for the Industry Model's Autodesk.Map.IM.Data.LabelDefHorizontalAlignment: the horizontal
// alignments of a label (its HORIZONTAL_ALIGNMENT value).
namespace Autodesk.Map.IM.Data
{
    public enum LabelDefHorizontalAlignment
    {
        Left,
        Center,
        Right,
    }
}
