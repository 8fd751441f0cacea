// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClassNotFoundException: a feature
// class that the document does not hold.
using System;

namespace Autodesk.Map.IM.Data
{
    public class FeatureClassNotFoundException : System.Exception
    {
        public FeatureClassNotFoundException(string featureClassName)
            : base($"Feature class {featureClassName} not found.")
        {
        }
    }
}
