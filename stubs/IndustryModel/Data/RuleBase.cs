// Stand-in for the Industry Model's Autodesk.Map.IM.Data.RuleBase: a feature rule attached to a
// feature class, with its parameters and whether it is active.
namespace Autodesk.Map.IM.Data
{
    public class RuleBase
    {
        internal RuleBase(FeatureClass featureClass, RuleDef ruleDef, string[] parameters, object target)
        {
            FeatureClass = featureClass;
            RuleDef = ruleDef;
            Parameters = parameters;
            Target = target;
        }

        public FeatureClass FeatureClass { get; }

        public RuleDef RuleDef { get; }

        public bool Active { get; set; } = true;

        /// <summary>Stores the changed rule base.</summary>
        public void Update() => FeatureClass.Connection.RuleBases.Update(this, true);


        public string[] Parameters { get; set; }

        /// <summary>Detaches the rule from its feature class.</summary>
        public void Remove() => FeatureClass.Connection.RuleBases.Remove(this);

        /// <summary>The plug-in object the rule was attached with; null when the host creates one each time.</summary>
        internal object Target { get; }
    }
}
