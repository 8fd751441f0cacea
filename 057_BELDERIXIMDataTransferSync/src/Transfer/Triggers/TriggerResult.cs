/*
 * Holds the feature class name and feature rule definition name for a trigger and runs a
 * caller-supplied action once when disposed. The action runs only on an explicit Dispose; the
 * finalizer just marks the object disposed. Any exception from the action is swallowed.
 */
using System;

namespace BELDERIX.IM.Data.Transfer.Sync.Transfer.Triggers
{
    public sealed class TriggerResult : IDisposable
    {
        private readonly string featureClassName;
        private readonly string featureRuleDefName;
        private Action disposeAction;

        private bool isDisposed;

        public TriggerResult(string featureClassName, string featureRuleDefName, Action disposeAction)
        {
            this.featureClassName = featureClassName;
            this.featureRuleDefName = featureRuleDefName;
            this.disposeAction = disposeAction;
        }

        public string FeatureClassName => featureClassName;

        public string FeatureRuleDefName => featureRuleDefName;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool isDisposing)
        {
            if (isDisposed)
                return;

            // The flag is set before the action runs, so a second Dispose, even one reached from
            // inside the action, returns early.
            isDisposed = true;
            if (isDisposing)
            {
                try
                {
                    if (disposeAction != null)
                    {
                        disposeAction?.Invoke();
                        // Clearing the field releases the delegate and anything it captures.
                        disposeAction = null;
                    }
                }
                catch
                {
                }
            }
        }

        ~TriggerResult()
        {
            Dispose(false);
        }
    }
}
