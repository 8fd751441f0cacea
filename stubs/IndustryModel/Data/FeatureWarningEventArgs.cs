// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureWarningEventArgs: a feature handler's
// warning.
using System;

namespace Autodesk.Map.IM.Data
{
    public class FeatureWarningEventArgs : EventArgs
    {
        public FeatureWarningEventArgs(Feature feature, string message)
        {
            Feature = feature;
            Message = message;
        }

        public Feature Feature { get; }

        public string Message { get; }

        public bool Handled { get; set; }
    }
}
