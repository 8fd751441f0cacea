// Stand-in for the Industry Model's Autodesk.Map.IM.Events.FidCancelEventArgs: the FID of a feature
// about to be deleted, handed to a before-delete feature rule.
using System.ComponentModel;

namespace Autodesk.Map.IM.Events
{
    public class FidCancelEventArgs : CancelEventArgs
    {
        public FidCancelEventArgs(long fid)
        {
            Fid = fid;
        }

        public FidCancelEventArgs(Data.FeatureClass featureClass, long fid)
            : this(fid)
        {
            FeatureClass = featureClass;
        }

        public long Fid { get; }

        public long FID => Fid;

        /// <summary>The class of the feature.</summary>
        public Data.FeatureClass FeatureClass { get; set; }
    }
}
