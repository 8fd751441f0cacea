// Stand-in for the Industry Model's FeatureClassCategoryNodeInformation: a node that groups the
// feature nodes of one feature class under its caption.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller
{
    public class FeatureClassCategoryNodeInformation : CategoryNodeInformation
    {
        public FeatureClassCategoryNodeInformation(FeatureClass featureClass, bool showCount)
            : base(featureClass.Caption)
        {
            FeatureClass = featureClass;
        }

        public FeatureClass FeatureClass { get; }

        public override object Key => FeatureClass.Name;
    }
}
