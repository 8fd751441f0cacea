// Stand-in for the Industry Model's Autodesk.Map.IM.Events.FeatureEventArgs: a written feature,
// handed to an after-insert/update feature rule.
using System;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Events
{
    public class FeatureEventArgs : EventArgs, IDataContainer
    {
        public FeatureEventArgs(Feature feature)
        {
            Feature = feature;
        }

        public Feature Feature { get; }

        /// <summary>The connection the feature is written on.</summary>
        public TBConnection Connection => Feature.FeatureClass.Connection;

        /// <summary>The class of the written feature.</summary>
        public FeatureClass FeatureClass => Feature.FeatureClass;
    }
}
