// Stand-in for the Industry Model's point numbering layer of the whole document: a TB_PN_LAYER row
// with a PREFIX, which every point number of the document starts with.
namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer
{
    public class PNDocumentLayer : PNLayer
    {
        public string Prefix { get; set; }
    }
}
