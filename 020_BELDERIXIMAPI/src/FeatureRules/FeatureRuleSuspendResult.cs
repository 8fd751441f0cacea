/*
 * Records the outcome of suspending a feature rule and holds a deferred reactivation callback.
 * Reactivate runs that callback and stores its success flag and error message. Disposing can call
 * Reactivate automatically, so a using block restores the rule on exit.
 */
using System;

namespace BELDERIX.IM.API.FeatureRules
{
    public sealed class FeatureRuleSuspendResult : IDisposable
    {
        public string FeatureClassName { get; }
        public string FeatureRuleDefName { get; }
        public bool? SuspendSuccess { get; internal set; }
        public bool? ReactivateSuccess { get; internal set; }

        public string ErrorMessage { get; internal set; }

        internal FeatureRuleSuspendResult(string featureClassName, string featureRuleDefName, Func<(bool, string)> reactivateAction, bool reactivateOnDispose = false)
        {
            FeatureClassName = featureClassName;
            FeatureRuleDefName = featureRuleDefName;
            this.reactivateOnDispose = reactivateOnDispose;
            this.reactivateAction = reactivateAction;
        }

        public bool Reactivate()
        {
            // With no callback there is nothing to restore, so reactivation counts as successful.
            if (this.reactivateAction == null)
            {
                ReactivateSuccess = true;
                return true;
            }

            var (success, message) = this.reactivateAction();
            if (success)
            {
                ReactivateSuccess = true;
            }
            else
            {
                ReactivateSuccess = false;
                // The message is kept only on failure, so a successful call leaves ErrorMessage
                // unchanged.
                ErrorMessage = message;
            }
            // Both branches assign ReactivateSuccess, so reading Value cannot throw.
            return ReactivateSuccess.Value;
        }

        private bool disposedValue;

        private bool reactivateOnDispose;
        private Func<(bool, string)> reactivateAction;

        private void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing, so disposal runs the callback at most once,
            // though direct Reactivate calls can still repeat it.
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (reactivateOnDispose)
                    {
                        Reactivate();
                    }
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
