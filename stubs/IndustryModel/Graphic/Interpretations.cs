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
        // The names of the construction tools: a vertex that starts a straight segment, the start and middle of an arc.
        StraightBegin = 100,
        ArcBegin = ArcStart,
        ArcNext = ArcMiddle,
    }
}
