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

        /// <summary>A new rule base of the rule on the class, stored by RuleBases.Add.</summary>
        public RuleBase(TBConnection connection, RuleDef ruleDef, FeatureClass featureClass)
            : this(featureClass, ruleDef, new string[0], null)
        {
        }

        /// <summary>Sets the parameter of that number (counted from 1).</summary>
        public void SetParameter(int number, string value)
        {
            var parameters = Parameters ?? new string[0];
            if (parameters.Length < number)
            {
                System.Array.Resize(ref parameters, number);
            }
            parameters[number - 1] = value;
            Parameters = parameters;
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
