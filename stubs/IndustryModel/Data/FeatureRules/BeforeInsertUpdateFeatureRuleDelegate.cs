// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureRules.BeforeInsertUpdateFeatureRuleDelegate: a
// feature rule that runs before a feature is inserted or updated.
using Autodesk.Map.IM.Events;

namespace Autodesk.Map.IM.Data.FeatureRules
{
    public delegate void BeforeInsertUpdateFeatureRuleDelegate(FeatureCancelEventArgs[] eventArgs, params string[] parameters);
}
