// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Interpretations: how a vertex of a line is
// read.
namespace Autodesk.Map.IM.Graphic
{
    public enum Interpretations
    {
        Line,
        Arc,
    }
}
