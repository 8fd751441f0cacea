// Stand-in for the Industry Model's point numbering layer: a row of the document's TB_PN_LAYER table
// (PN_TYPE the name of a PointNumberType, INCREMENT_SIZE the digits after the prefix).
namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer
{
    public class PNLayer
    {
        public PointNumberType PNType { get; set; }

        public int IncrementSize { get; set; }
    }
}
