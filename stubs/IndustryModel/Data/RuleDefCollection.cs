// Stand-in for the Industry Model's rule definitions of a document (TBConnection.RuleDefs): the
// feature rule methods of the loaded plug-in classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Autodesk.Map.IM.Data
{
    public class RuleDefCollection : IEnumerable<RuleDef>
    {
        /// <summary>The rule of that name in the plug-in class of that module, or null.</summary>
        public RuleDef this[string RuleName, string modulename, string classname]
        {
            get
            {
                var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetModules()).Where(m => m.Name == modulename)
                    .Select(m => m.Assembly.GetType(classname)).FirstOrDefault(t => t != null);
                return type?.GetMethods(BindingFlags.Public | BindingFlags.Instance).Select(m => RuleDef.Of(m, type)).FirstOrDefault(r => r.Name == RuleName);
            }
        }

        /// <summary>The rules added as database triggers.</summary>
        private readonly List<RuleDef> triggerRules = new List<RuleDef>();

        /// <summary>Stores a rule that is a database trigger.</summary>
        public void Add(RuleDef ruleDef) => triggerRules.Add(ruleDef);

        /// <summary>The rule with that ID, or null.</summary>
        public RuleDef this[long id] => this.FirstOrDefault(r => r.ID == id);

        /// <summary>The rule methods of the feature rule plug-in classes loaded into the process, and the trigger rules added.</summary>
        public IEnumerator<RuleDef> GetEnumerator() =>
            AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(LoadableTypes).Where(IsFeatureRulePlugIn)
                .SelectMany(t => t.GetMethods().Select(m => RuleDef.Of(m, t))).Where(r => r.IsRule).Concat(triggerRules).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>A feature rule plug-in class; a type that names types which do not load here (WPF) is none.</summary>
        private static bool IsFeatureRulePlugIn(Type type)
        {
            try
            {
                return typeof(global::Autodesk.Map.IM.FeatureRules.FeatureRulePlugIn).IsAssignableFrom(type) && !type.IsAbstract;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
