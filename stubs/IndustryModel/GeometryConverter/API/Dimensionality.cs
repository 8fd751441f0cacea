// Stand-in for the Industry Model's Autodesk.Map.IM.GeometryConverter.API.Dimensionality: whether a
// conversion keeps the heights (D3) or drops them (D2).
namespace Autodesk.Map.IM.GeometryConverter.API
{
    public enum Dimensionality
    {
        D2,
        D3,
        _2D = D2,
    }
}
