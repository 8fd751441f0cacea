// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute:
// names the attribute that a FeatureItem property reads and writes.
using System;

namespace Autodesk.Map.IM.Modules.Common.API
{
    [AttributeUsage(AttributeTargets.Property)]
    public class FeatureAttributeAttribute : Attribute
    {
        public FeatureAttributeAttribute(string attributeName)
        {
            AttributeName = attributeName;
        }

        public string AttributeName { get; }
    }
}
