// Stand-in for the Industry Model's Autodesk.Map.IM.FeatureRules.AfterDeleteFeatureRuleDefAttribute:
// marks a method of a feature rule plug-in as a rule that runs after features were deleted.
using System;

namespace Autodesk.Map.IM.FeatureRules
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class AfterDeleteFeatureRuleDefAttribute : Attribute
    {
        public AfterDeleteFeatureRuleDefAttribute(long id, string name, string description, string version)
        {
            Id = id;
            Name = name;
            Description = description;
            Version = version;
        }

        public long Id { get; }

        public string Name { get; }

        public string Description { get; }

        public string Version { get; }
    }
}
