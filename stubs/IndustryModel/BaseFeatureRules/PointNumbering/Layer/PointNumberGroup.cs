// Stand-in for the Industry Model's PointNumberGroup: a point group of the point numbering, with its number range.
namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer
{
    public class PointNumberGroup
    {
        public long ID { get; set; }

        public string Name { get; set; }

        public string GenericField { get; set; }

        public long? RangeMinimum { get; set; }

        public long? RangeMaximum { get; set; }
    }
}
