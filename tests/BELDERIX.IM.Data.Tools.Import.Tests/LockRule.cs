/*
 * Declares a before-insert-and-update feature rule that cancels the first event it is given, so
 * tests can watch a write of its class being refused.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;

namespace BELDERIX.IM.Data.Tools.Import.Tests
{
    /// <summary>A feature rule that refuses every write of its class.</summary>
    public sealed class LockRule : FeatureRulePlugIn
    {
        [BeforeInsertUpdateFeatureRuleDef(1, "TEST_Lock", "Refuses every write", RuleTriggerEvent.InsertUpdate, "1")]
        public void Lock(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // Only the first event of the array is cancelled, and an empty array throws here.
            eventArgs[0].Cancel = true;
        }
    }
}
