// Stand-in for the Industry Model's PointNumberLayer: the point numbering settings of a document, with its active layer.
namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer
{
    public class PointNumberLayer
    {
    }
}
