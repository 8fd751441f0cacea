using System;

namespace BELDERIX.IM.Data.Tools.Core.Data
{
    /// <summary>
    /// One feature rule switched off; disposing it switches the rule on again (once).
    /// </summary>
    public sealed class TriggerSuspendResult : IDisposable
    {
        private Action resumeAction;

        internal TriggerSuspendResult(string featureClassName, string featureRuleDefName, Action resumeAction)
        {
            FeatureClassName = featureClassName;
            FeatureRuleDefName = featureRuleDefName;
            this.resumeAction = resumeAction;
        }

        public string FeatureClassName { get; }

        public string FeatureRuleDefName { get; }

        public void Dispose()
        {
            resumeAction?.Invoke();
            resumeAction = null;
        }
    }
}
