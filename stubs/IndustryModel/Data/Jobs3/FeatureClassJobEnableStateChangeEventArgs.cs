// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.FeatureClassJobEnableStateChangeEventArgs: a
// feature class about to be made job-enabled (or not); a handler may cancel it.
using System.ComponentModel;

namespace Autodesk.Map.IM.Data.Jobs3
{
    public class FeatureClassJobEnableStateChangeEventArgs : CancelEventArgs
    {
        public FeatureClassJobEnableStateChangeEventArgs(FeatureClass featureClass, bool jobEnableFc)
        {
            FeatureClass = featureClass;
            JobEnableFc = jobEnableFc;
        }

        public FeatureClass FeatureClass { get; }

        /// <summary>True when the class is to be made job-enabled.</summary>
        public bool JobEnableFc { get; }
    }
}
