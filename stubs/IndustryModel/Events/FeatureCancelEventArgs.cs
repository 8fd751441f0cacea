// Stand-in for the Industry Model's Autodesk.Map.IM.Events.FeatureCancelEventArgs: a feature about
// to be written, handed to a before-insert/update feature rule, which may cancel the write.
using System.ComponentModel;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Events
{
    public class FeatureCancelEventArgs : CancelEventArgs, IDataContainer
    {
        public FeatureCancelEventArgs(Feature feature)
        {
            Feature = feature;
        }

        public Feature Feature { get; }

        /// <summary>The connection the feature is written on.</summary>
        public TBConnection Connection => Feature.FeatureClass.Connection;

        public FeatureClass FeatureClass => Feature.FeatureClass;
    }
}
