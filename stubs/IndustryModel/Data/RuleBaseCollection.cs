// Stand-in for the Industry Model's rule bases of a document (TBConnection.RuleBases): the feature
// rules attached to its feature classes, kept for the session. Writing a feature runs the active
// before-insert/update rules of its class, as the host does: the plug-in (the one the rule was
// attached with, else a new one) gets the connection, is asked LicenseAvailable() and, when that
// answers true, its rule method is called with the feature and the rule's parameters. A rule that
// cancels stops the write.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;

namespace Autodesk.Map.IM.Data
{
    public class RuleBaseCollection : IEnumerable<RuleBase>
    {
        private readonly TBConnection connection;
        private readonly List<RuleBase> ruleBases = new List<RuleBase>();

        internal RuleBaseCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>Attaches a rule method to a feature class, with the default values of its parameters; a rule already attached is made active again.</summary>
        internal RuleBase Attach(FeatureClass featureClass, MethodInfo method, object target)
        {
            var plugInType = target?.GetType() ?? method.ReflectedType;
            var existing = ruleBases.FirstOrDefault(r => string.Equals(r.FeatureClass.Name, featureClass.Name, StringComparison.OrdinalIgnoreCase) && r.RuleDef.Method == method && r.RuleDef.PlugInType == plugInType);
            if (existing != null)
            {
                existing.Active = true;
                return existing;
            }
            var definition = method.GetCustomAttribute<BeforeInsertUpdateFeatureRuleDefAttribute>();
            var parameters = method.GetCustomAttributes<RuleParameterAttribute>().OrderBy(p => p.Index).Select(p => p.DefaultValue).ToArray();
            var ruleBase = new RuleBase(featureClass, new RuleDef(method, plugInType, definition?.Id ?? 0, definition?.Name ?? method.Name, definition?.TriggerEvent), parameters, target);
            ruleBases.Add(ruleBase);
            return ruleBase;
        }

        /// <summary>Stores the changed rule base (kept in memory: the object is the stored one).</summary>
        public void Update(RuleBase ruleBase, bool updateTriggers)
        {
            if (!ruleBases.Contains(ruleBase))
            {
                throw new ArgumentException($"The rule {ruleBase.RuleDef.Name} is not attached to {ruleBase.FeatureClass.Name}.", nameof(ruleBase));
            }
        }

        /// <summary>
        /// Builds the database triggers of the active rules anew. The stand-in fires the active
        /// rules on each write itself, so a rule switched on or off takes effect at once.
        /// </summary>
        public void UpdateTriggers()
        {
        }

        internal void Fire(Feature feature, RuleTriggerEvent triggerEvent)
        {
            foreach (var ruleBase in ruleBases.Where(r => r.Active && string.Equals(r.FeatureClass.Name, feature.FeatureClass.Name, StringComparison.OrdinalIgnoreCase) && r.RuleDef.TriggerEvent.HasValue && (r.RuleDef.TriggerEvent.Value & triggerEvent) != 0).ToList())
            {
                var plugIn = (FeatureRulePlugIn)(ruleBase.Target ?? Activator.CreateInstance(ruleBase.RuleDef.PlugInType));
                plugIn.Connection = connection;
                if (!plugIn.LicenseAvailable())
                {
                    continue;
                }
                var eventArgs = new[] { new FeatureCancelEventArgs(feature) };
                try
                {
                    ruleBase.RuleDef.Method.Invoke(plugIn, new object[] { eventArgs, ruleBase.Parameters });
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                if (eventArgs[0].Cancel)
                {
                    throw new InvalidOperationException($"The feature rule {ruleBase.RuleDef.Name} cancelled writing {feature.FeatureClass.Name} {feature.FID}.");
                }
            }
        }

        public IEnumerator<RuleBase> GetEnumerator() => ruleBases.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
