// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute:
// marks the property that holds a feature class attribute checked by the data validation rules.
using System;

namespace Autodesk.Map.IM.Data.DataValidation
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class AttributeValidationRuleAttribute : System.Attribute
    {
        public AttributeValidationRuleAttribute(string featureClassName, string attributeName)
        {
            FeatureClassName = featureClassName;
            AttributeName = attributeName;
        }

        public string FeatureClassName { get; }

        public string AttributeName { get; }
    }
}
