// Stand-in for the Industry Model's Autodesk.Map.IM.Events.FidEventArgs: the FID of a deleted
// feature, handed to an after-delete feature rule.
using System;

namespace Autodesk.Map.IM.Events
{
    public class FidEventArgs : EventArgs
    {
        public FidEventArgs(long fid)
        {
            Fid = fid;
        }

        public FidEventArgs(long fid, Data.FeatureClass featureClass)
            : this(fid)
        {
            FeatureClass = featureClass;
        }

        /// <summary>The feature class of the deleted feature.</summary>
        public Data.FeatureClass FeatureClass { get; }

        public long Fid { get; }

        public long FID => Fid;
    }
}
