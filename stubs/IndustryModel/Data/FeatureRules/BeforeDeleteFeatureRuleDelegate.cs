// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureRules.BeforeDeleteFeatureRuleDelegate: a
// feature rule that runs before a feature is deleted.
using Autodesk.Map.IM.Events;

namespace Autodesk.Map.IM.Data.FeatureRules
{
    public delegate void BeforeDeleteFeatureRuleDelegate(FidCancelEventArgs[] eventArgs, params string[] parameters);
}
