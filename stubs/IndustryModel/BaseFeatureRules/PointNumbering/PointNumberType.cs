// Stand-in for the Industry Model's PointNumberType: how the point numbering of a layer numbers its points.
namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering
{
    public enum PointNumberType
    {
        Standard,
        Company,
        Industrial,
        ConstructionSite,
        ConstructionSiteIndustry,
    }
}
