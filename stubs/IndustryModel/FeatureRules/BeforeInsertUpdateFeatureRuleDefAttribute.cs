// Stand-in for the Industry Model's Autodesk.Map.IM.FeatureRules.BeforeInsertUpdateFeatureRuleDefAttribute:
// marks a method of a feature rule plug-in as a rule that runs before features are inserted or
// updated (as its trigger says).
using System;
using RuleTriggerEvent = Autodesk.Map.IM.Data.RuleTriggerEvent;

namespace Autodesk.Map.IM.FeatureRules
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class BeforeInsertUpdateFeatureRuleDefAttribute : Attribute
    {
        public BeforeInsertUpdateFeatureRuleDefAttribute(long definitionCode, string title, string description, RuleTriggerEvent triggerEvent, string softwareVersion)
        {
            Id = definitionCode;
            Name = title;
            Description = description;
            TriggerEvent = triggerEvent;
            Version = softwareVersion;
        }

        public long Id { get; }

        public string Name { get; }

        public string Description { get; }

        public RuleTriggerEvent TriggerEvent { get; }

        public string Version { get; }

        public string Group { get; set; }

        public string Column { get; set; }
    }
}
