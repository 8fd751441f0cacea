// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClassCollection, making classes
// job-enabled: the handlers may cancel it.
using System;

namespace Autodesk.Map.IM.Data
{
    public partial class FeatureClassCollection
    {
        public event EventHandler<Jobs3.FeatureClassJobEnableStateChangeEventArgs> JobEnableStateChanging;

        /// <summary>Asks the handlers whether the class may become job-enabled (or not); false when one cancelled.</summary>
        public bool ChangeJobEnableState(FeatureClass featureClass, bool jobEnable)
        {
            var args = new Jobs3.FeatureClassJobEnableStateChangeEventArgs(featureClass, jobEnable);
            JobEnableStateChanging?.Invoke(this, args);
            return !args.Cancel;
        }
    }
}
