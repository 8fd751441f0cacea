// Stand-in for the Industry Model's ILabelTextFeatureRule: marks a feature rule plug-in that writes label texts.
namespace Autodesk.Map.IM.BaseFeatureRules
{
    public interface ILabelTextFeatureRule
    {
    }
}
