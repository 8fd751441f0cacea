// The administrator's part for feature rules: attaching a feature rule of a loaded plug-in to a
// feature class of the open document (the host then runs it when features are written, see
// RuleBaseCollection), and looking at a stored feature.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data.FeatureRules;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Update;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// FEATURERULE CLASS [PLUGIN.]RULE [parameter...]: attaches the rule of that name (a method of a
        /// loaded feature rule plug-in, by its rule name or method name; PLUGIN names the plug-in
        /// class where several have the rule) to the feature class, with the parameters given, else
        /// the rule's default ones.
        /// </summary>
        [HostAction("FEATURERULE")]
        public void AttachFeatureRule(IList<string> words)
        {
            var featureClass = FeatureClassNamed(words[0]);
            var plugInName = words[1].Contains('.') ? words[1].Substring(0, words[1].LastIndexOf('.')) : null;
            var ruleName = words[1].Substring(words[1].LastIndexOf('.') + 1);
            var rules = assemblies.SelectMany(Types).Where(t => typeof(FeatureRulePlugIn).IsAssignableFrom(t) && !t.IsAbstract && (plugInName == null || t.Name == plugInName || t.FullName == plugInName))
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Instance)).Where(m => RuleName(m) != null).ToList();
            var method = rules.FirstOrDefault(m => string.Equals(RuleName(m), ruleName, StringComparison.OrdinalIgnoreCase))
                ?? rules.FirstOrDefault(m => string.Equals(m.Name, ruleName, StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException($"No feature rule {words[1]}.");
            if (method.GetCustomAttribute<BeforeInsertUpdateFeatureRuleDefAttribute>() != null)
            {
                var plugIn = Activator.CreateInstance(method.ReflectedType);
                var rule = (BeforeInsertUpdateFeatureRuleDelegate)Delegate.CreateDelegate(typeof(BeforeInsertUpdateFeatureRuleDelegate), plugIn, method);
                new DocumentStructure(Document.Connection).AddFeatureRule(rule, featureClass);
            }
            else
            {
                // The after-insert/update and after-delete rules are attached by their definition.
                Document.Connection.RuleBases.Add(Document.Connection.RuleDefs[RuleName(method), method.ReflectedType.Module.Name, method.ReflectedType.FullName], featureClass);
            }
            var ruleBase = featureClass.RuleBases.Last(r => r.RuleDef.ClassName == method.ReflectedType.FullName && r.RuleDef.Name == RuleName(method));
            if (words.Count > 2)
            {
                ruleBase.Parameters = words.Skip(2).ToArray();
            }
            output.WriteLine($"Feature rule {ruleBase.RuleDef.Name} ({method.ReflectedType.FullName}) on {featureClass.Name}, parameters: {string.Join(", ", ruleBase.Parameters)}");
        }

        /// <summary>The name of the feature rule the method is (before or after insert/update, after delete), or null.</summary>
        private static string RuleName(MethodInfo method) =>
            method.GetCustomAttribute<BeforeInsertUpdateFeatureRuleDefAttribute>()?.Name
            ?? method.GetCustomAttribute<AfterInsertUpdateFeatureRuleDefAttribute>()?.Name
            ?? method.GetCustomAttribute<AfterDeleteFeatureRuleDefAttribute>()?.Name;

        /// <summary>FEATURE CLASS FID: prints the stored attribute values of the feature.</summary>
        [HostAction("FEATURE")]
        public void ShowFeature(IList<string> words)
        {
            var featureClass = FeatureClassNamed(words[0]);
            var feature = featureClass.GetFeature(ParseFid(words[1])) ?? throw new ArgumentException($"{featureClass.Name} has no feature {words[1]}.");
            output.WriteLine($"{featureClass.Name} {feature.FID}");
            foreach (var attribute in feature.Attributes)
            {
                output.WriteLine($"  {attribute.Name} = {Convert.ToString(attribute.IsDBNull ? null : attribute.Value, CultureInfo.InvariantCulture)}");
            }
        }
    }
}
