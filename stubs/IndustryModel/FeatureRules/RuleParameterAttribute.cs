// Stand-in for the Industry Model's Autodesk.Map.IM.FeatureRules.RuleParameterAttribute: a parameter
// of a feature rule, with the value it has unless the administrator gives another.
using System;

namespace Autodesk.Map.IM.FeatureRules
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class RuleParameterAttribute : Attribute
    {
        public RuleParameterAttribute(int index, string name)
        {
            Index = index;
            Name = name;
        }

        public int Index { get; }

        public string Name { get; }

        public string DefaultValue { get; set; }
    }
}
