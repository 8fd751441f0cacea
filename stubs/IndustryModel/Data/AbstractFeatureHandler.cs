// Stand-in for the Industry Model's Autodesk.Map.IM.Data.AbstractFeatureHandler: the base of feature
// handlers; raises their error and warning events.
using System;

namespace Autodesk.Map.IM.Data
{
    public abstract class AbstractFeatureHandler : IFeatureHandler
    {
        public event EventHandler<FeatureErrorEventArgs> ErrorOccurred;

        public event EventHandler<FeatureWarningEventArgs> WarningOccurred;

        public abstract void HandleFeature(Feature feature);

        public abstract void FeatureClassFinished(FeatureClass featureClass);

        public abstract void WaitForCompletion(FeatureClass featureClass);

        public abstract void WaitForCompletion();

        /// <summary>Raises <see cref="ErrorOccurred"/>; answers whether a subscriber handled it.</summary>
        protected bool OnErrorOccurred(Feature feature, string message) => OnErrorOccurred(new FeatureErrorEventArgs(feature, message, null));

        protected bool OnErrorOccurred(FeatureErrorEventArgs e)
        {
            ErrorOccurred?.Invoke(this, e);
            return e.Handled;
        }

        /// <summary>Raises <see cref="WarningOccurred"/>; answers whether a subscriber handled it.</summary>
        protected bool OnWarningOccurred(Feature feature, string message)
        {
            var e = new FeatureWarningEventArgs(feature, message);
            WarningOccurred?.Invoke(this, e);
            return e.Handled;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
