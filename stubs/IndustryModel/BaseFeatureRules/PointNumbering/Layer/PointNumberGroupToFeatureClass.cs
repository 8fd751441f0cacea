// Stand-in for the Industry Model's PointNumberGroupToFeatureClass: a feature class whose points a
// point group numbers (a row of TB_PN_GROUP_F_CLASS: GROUP_ID, F_CLASS_ID).
namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer
{
    public class PointNumberGroupToFeatureClass
    {
        public long GroupID { get; set; }

        public long FeatureClassID { get; set; }
    }
}
