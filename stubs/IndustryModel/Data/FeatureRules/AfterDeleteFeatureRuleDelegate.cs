// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureRules.AfterDeleteFeatureRuleDelegate: a
// feature rule that runs after a feature was deleted.
using Autodesk.Map.IM.Events;

namespace Autodesk.Map.IM.Data.FeatureRules
{
    public delegate void AfterDeleteFeatureRuleDelegate(FidEventArgs[] eventArgs, params string[] parameters);
}
