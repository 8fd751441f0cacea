// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureRules.AfterInsertUpdateFeatureRuleDelegate: a
// feature rule that runs after a feature was inserted or updated.
using Autodesk.Map.IM.Events;

namespace Autodesk.Map.IM.Data.FeatureRules
{
    public delegate void AfterInsertUpdateFeatureRuleDelegate(FeatureEventArgs[] eventArgs, params string[] parameters);
}
