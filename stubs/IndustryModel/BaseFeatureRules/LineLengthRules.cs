// Stand-in for the Industry Model's LineLengthRules: the base feature rule plug-in of line lengths (splitting lines at vertices).
namespace Autodesk.Map.IM.BaseFeatureRules
{
    public class LineLengthRules : Autodesk.Map.IM.FeatureRules.FeatureRulePlugIn
    {
    }
}
