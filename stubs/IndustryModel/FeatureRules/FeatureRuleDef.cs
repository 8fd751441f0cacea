// Stand-in for the Industry Model's FeatureRuleDef: a feature rule a plug-in defines in code (its
// GetRules): id, name, description, when it runs, the rule method and its version.
using System;
using Autodesk.Map.IM.Data;
using Version = System.Version;

namespace Autodesk.Map.IM.FeatureRules
{
    public class FeatureRuleDef
    {
        public FeatureRuleDef(long id, string name, string description, RuleTriggerEvent triggerEvent, Delegate rule, VersionNumber version)
        {
            Id = id;
            Name = name;
            Description = description;
            TriggerEvent = triggerEvent;
            Rule = rule;
            Version = version;
        }

        public long Id { get; }

        public string Name { get; }

        public string Description { get; }

        public RuleTriggerEvent TriggerEvent { get; }

        public Delegate Rule { get; }

        public VersionNumber Version { get; }
    }
}
