// Stand-in for the Industry Model's IPointNumberingRasterPlanDefinition: one plan extent of the point numbering, with its number prefix.
namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Administrator
{
    public interface IPointNumberingRasterPlanDefinition
    {
        double EastingMinimum { get; set; }
        double NorthingMinimum { get; set; }
        double EastingMaximum { get; set; }
        double NorthingMaximum { get; set; }
        string Prefix { get; set; }
    }
}
