// Stand-in for the Industry Model's PointNumberingRasterPlanDefinition: one plan extent of the point numbering.
namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Administrator
{
    public class PointNumberingRasterPlanDefinition : IPointNumberingRasterPlanDefinition
    {
        public double EastingMinimum { get; set; }
        public double NorthingMinimum { get; set; }
        public double EastingMaximum { get; set; }
        public double NorthingMaximum { get; set; }
        public string Prefix { get; set; }
    }
}
