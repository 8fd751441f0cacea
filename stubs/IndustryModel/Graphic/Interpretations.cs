// Stand-in for the Industry Model's Interpretations: what a line point is (a vertex, or the start, middle or end of an arc).
namespace Autodesk.Map.IM.Graphic
{
    public enum Interpretations
    {
        None,
        Linear,
        ArcStart,
        ArcMiddle,
        ArcEnd,
        Null,
        LineTo,
        ArcVertex,
        CloseVertex,
        Arc = ArcMiddle,
    }
}
