// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.BulkInserter: writes many new features
// into their tables (here one by one, as each is handed in).
using System;

namespace Autodesk.Map.IM.Data.DAL
{
    public class BulkInserter : IFeatureHandler
    {
        public enum InsertMethod
        {
            Insert,
            Copy,
            AlwaysNewTransaction,
            DirectLoading,
            Api
        }

        private BulkInserter()
        {
        }

        public static BulkInserter Create(TBConnection connection, InsertMethod method) => new BulkInserter();

        public void HandleFeature(Feature feature) => feature.FeatureClass.InsertFeature(ref feature);

        /// <summary>All features of that class are handed in.</summary>
        public void FeatureClassFinished(FeatureClass featureClass)
        {
        }

        /// <summary>Returns when every feature handed in is written.</summary>
        public void WaitForCompletion()
        {
        }

        public event EventHandler<FeatureErrorEventArgs> ErrorOccurred;

        public event EventHandler<FeatureWarningEventArgs> WarningOccurred;

        /// <summary>Returns when every feature of that class handed in is written (each is written as it comes).</summary>
        public void WaitForCompletion(FeatureClass featureClass)
        {
        }

        public void Dispose()
        {
        }
    }
}
