// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureErrorEventArgs: a feature handler's
// error (the feature, when there is one, the message or the exception).
using System;

namespace Autodesk.Map.IM.Data
{
    public class FeatureErrorEventArgs : EventArgs
    {
        public FeatureErrorEventArgs(Feature feature, string message, System.Exception exception)
        {
            Feature = feature;
            Message = message ?? exception?.Message;
            Exception = exception;
        }

        public Feature Feature { get; }

        public string Message { get; }

        public System.Exception Exception { get; }

        public bool Handled { get; set; }
    }
}
