// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Interpretations: how a line reaches a point.
namespace Autodesk.Map.IM.Graphic
{
    public enum Interpretations
    {
        Null,
        LineTo,
        ArcVertex,
        CloseVertex
    }
}
