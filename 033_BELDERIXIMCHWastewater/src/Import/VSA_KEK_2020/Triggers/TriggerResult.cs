/*
 * Pairs a feature class name and a rule definition name with a callback that runs at most once, on
 * the first explicit Dispose call. The finalizer only marks the object disposed and does not run
 * the callback.
 */
using System;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Triggers
{
    internal sealed class TriggerResult : IDisposable
    {
        private readonly string featureClassName;
        private readonly string featureRuleDefName;
        private Action disposeAction;
        private bool isDisposed;

        internal TriggerResult(string featureClassName, string featureRuleDefName, Action disposeAction)
        {
            this.featureClassName = featureClassName;
            this.featureRuleDefName = featureRuleDefName;
            this.disposeAction = disposeAction;
        }

        internal string FeatureClassName
        {
            get
            {
                return featureClassName;
            }
        }

        internal string FeatureRuleDefName
        {
            get
            {
                return featureRuleDefName;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag is set before the callback runs, so a second call returns early even if the
        /// first callback threw.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;
            if (!isDisposing)
            {
                return;
            }

            try
            {
                // Clears the callback after it runs; any exception from it is swallowed, so
                // Dispose does not throw.
                if (disposeAction != null)
                {
                    disposeAction?.Invoke();
                    disposeAction = null;
                }
            }
            catch
            {
            }
        }

        ~TriggerResult()
        {
            Dispose(false);
        }
    }
}
