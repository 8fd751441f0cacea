// Stand-in for the Industry Model's rule bases of a document (TBConnection.RuleBases): the feature
// rules attached to its feature classes, kept for the session. Writing a feature runs the active
// before-insert/update rules of its class, as the host does: the plug-in (the one the rule was
// attached with, else a new one) gets the connection, is asked LicenseAvailable() and, when that
// answers true, its rule method is called with the feature and the rule's parameters. A rule that
// cancels stops the write. After-insert/update rules run after the row is written; before-delete
// rules run before the row is deleted (one that cancels stops the delete), after-delete rules after.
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

        /// <summary>The rules running now, with the feature each runs on: a rule whose own write of that feature would start it again is not started again.</summary>
        private readonly HashSet<(RuleBase, long)> running = new HashSet<(RuleBase, long)>();

        internal RuleBaseCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>The given rule bases (those of one feature class).</summary>
        internal RuleBaseCollection(TBConnection connection, IEnumerable<RuleBase> ruleBases)
            : this(connection)
        {
            this.ruleBases.AddRange(ruleBases);
        }

        /// <summary>Whether a rule base of the definition is among these.</summary>
        public bool Contains(RuleDef ruleDef) => ruleBases.Any(r => r.RuleDef.Method == ruleDef.Method && r.RuleDef.PlugInType == ruleDef.PlugInType);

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
            var parameters = method.GetCustomAttributes<RuleParameterAttribute>().OrderBy(p => p.Index).Select(p => p.DefaultValue).ToArray();
            var ruleBase = new RuleBase(featureClass, RuleDef.Of(method, plugInType), parameters, target);
            ruleBases.Add(ruleBase);
            return ruleBase;
        }

        /// <summary>Attaches the rule to the feature class, with the default values of its parameters.</summary>
        public RuleBase Add(RuleDef RuleDef, FeatureClass FC) => Attach(FC, RuleDef.Method, null);

        /// <summary>Attaches the rule to the feature class, active or not.</summary>
        public RuleBase Add(RuleDef ruleDef, bool active, FeatureClass featureClass)
        {
            var ruleBase = Attach(featureClass, ruleDef.Method, null);
            ruleBase.Active = active;
            return ruleBase;
        }

        /// <summary>Stores a new rule base.</summary>
        public void Add(RuleBase ruleBase, bool updateTriggers) => ruleBases.Add(ruleBase);

        /// <summary>The rule bases of the feature class.</summary>
        public RuleBaseCollection this[FeatureClass featureClass] =>
            new RuleBaseCollection(connection, ruleBases.Where(r => string.Equals(r.FeatureClass.Name, featureClass.Name, StringComparison.OrdinalIgnoreCase)));

        /// <summary>Stores the changed rule base (kept in memory: the object is the stored one).</summary>
        public void Update(RuleBase ruleBase) => Update(ruleBase, true);

        public void Remove(RuleBase ruleBase) => ruleBases.Remove(ruleBase);

        /// <summary>Writes the database triggers of the rules; the stand-in runs the rules itself, so there is nothing to write.</summary>
        public void UpdateTriggers()
        {
        }

        /// <summary>Runs the active before-delete rules of the feature class, as the host does before it deletes the feature.</summary>
        internal void FireBeforeDelete(FeatureClass featureClass, long fid)
        {
            foreach (var ruleBase in ruleBases.Where(r => r.Active && r.RuleDef.BeforeDelete && string.Equals(r.FeatureClass.Name, featureClass.Name, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                var eventArgs = new[] { new FidCancelEventArgs(featureClass, fid) };
                Invoke(ruleBase, eventArgs);
                if (eventArgs[0].Cancel)
                {
                    throw new InvalidOperationException($"The feature rule {ruleBase.RuleDef.Name} cancelled deleting {featureClass.Name} {fid}.");
                }
            }
        }

        /// <summary>Runs the active after-delete rules of the feature class on the deleted FID.</summary>
        internal void FireAfterDelete(FeatureClass featureClass, long fid)
        {
            foreach (var ruleBase in ruleBases.Where(r => r.Active && r.RuleDef.AfterDelete && string.Equals(r.FeatureClass.Name, featureClass.Name, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                Invoke(ruleBase, new[] { new FidEventArgs(fid, featureClass) });
            }
        }

        /// <summary>Creates the rule's plug-in with the connection and calls the rule, when its licence is available.</summary>
        private void Invoke(RuleBase ruleBase, object eventArgs)
        {
            var plugIn = (FeatureRulePlugIn)(ruleBase.Target ?? Activator.CreateInstance(ruleBase.RuleDef.PlugInType));
            plugIn.Connection = connection;
            if (!plugIn.LicenseAvailable())
            {
                return;
            }
            try
            {
                ruleBase.RuleDef.Method.Invoke(plugIn, new object[] { eventArgs, ruleBase.Parameters });
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>Stores the changed rule base (kept in memory: the object is the stored one).</summary>
        public void Update(RuleBase ruleBase, bool updateTriggers)
        {
            if (!ruleBases.Contains(ruleBase))
            {
                throw new ArgumentException($"The rule {ruleBase.RuleDef.Name} is not attached to {ruleBase.FeatureClass.Name}.", nameof(ruleBase));
            }
        }

        internal void Fire(Feature feature, RuleTriggerEvent triggerEvent)
        {
            foreach (var ruleBase in ruleBases.Where(r => r.Active && string.Equals(r.FeatureClass.Name, feature.FeatureClass.Name, StringComparison.OrdinalIgnoreCase) && r.RuleDef.TriggerEvent.HasValue && (r.RuleDef.TriggerEvent.Value & triggerEvent) != 0).ToList())
            {
                if ((triggerEvent & (RuleTriggerEvent.AfterInsert | RuleTriggerEvent.AfterUpdate)) != 0)
                {
                    if (running.Add((ruleBase, feature.FID)))
                    {
                        try
                        {
                            Invoke(ruleBase, new[] { new FeatureEventArgs(feature) });
                        }
                        finally
                        {
                            running.Remove((ruleBase, feature.FID));
                        }
                    }
                    continue;
                }
                var eventArgs = new[] { new FeatureCancelEventArgs(feature) };
                Invoke(ruleBase, eventArgs);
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
