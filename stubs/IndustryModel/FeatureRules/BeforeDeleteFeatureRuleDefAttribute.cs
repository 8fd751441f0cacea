// Stand-in for the Industry Model's Autodesk.Map.IM.FeatureRules.BeforeDeleteFeatureRuleDefAttribute:
// marks a method of a feature rule plug-in as a rule that runs before features are deleted.
using System;

namespace Autodesk.Map.IM.FeatureRules
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class BeforeDeleteFeatureRuleDefAttribute : Attribute
    {
        public BeforeDeleteFeatureRuleDefAttribute(long id, string name, string description, string version)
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

        public string Group { get; set; }
    }
}
