// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.FeatureItemAttribute: names
// the feature class that a FeatureItem type wraps.
using System;

namespace Autodesk.Map.IM.Modules.Common.API
{
    [AttributeUsage(AttributeTargets.Class)]
    public class FeatureItemAttribute : Attribute
    {
        public FeatureItemAttribute(string featureClassName)
        {
            FeatureClassName = featureClassName;
        }

        public string FeatureClassName { get; }
    }
}
