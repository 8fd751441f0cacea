// Stand-in for the Industry Model's Autodesk.Map.IM.Data.IFeatureHandler: a link of a chain that takes
// new features (an inserter, or a handler that changes them and hands them on).
using System;

namespace Autodesk.Map.IM.Data
{
    public interface IFeatureHandler : IDisposable
    {
        event EventHandler<FeatureErrorEventArgs> ErrorOccurred;

        event EventHandler<FeatureWarningEventArgs> WarningOccurred;

        void HandleFeature(Feature feature);

        /// <summary>No more features of that class follow.</summary>
        void FeatureClassFinished(FeatureClass featureClass);

        /// <summary>Returns when every feature of that class handed in is done.</summary>
        void WaitForCompletion(FeatureClass featureClass);

        /// <summary>Returns when every feature handed in is done.</summary>
        void WaitForCompletion();
    }
}
