// Stand-in for the Industry Model's Autodesk.Map.IM.Data.RuleDef: the definition of a feature rule,
// a method of a feature rule plug-in class, with the moments it runs at (none for the kinds of
// rule the stand-in host does not run).
using System.Reflection;
using Autodesk.Map.IM.FeatureRules;

namespace Autodesk.Map.IM.Data
{
    public class RuleDef
    {
        internal RuleDef(MethodInfo method, System.Type plugInType, long id, string name, RuleTriggerEvent? triggerEvent)
        {
            Method = method;
            PlugInType = plugInType;
            ID = id;
            Name = name;
            TriggerEvent = triggerEvent;
        }

        /// <summary>The definition of a rule method of a feature rule plug-in class.</summary>
        internal static RuleDef Of(MethodInfo method, System.Type plugInType)
        {
            var definition = method.GetCustomAttribute<BeforeInsertUpdateFeatureRuleDefAttribute>();
            var deleteDefinition = method.GetCustomAttribute<BeforeDeleteFeatureRuleDefAttribute>();
            return deleteDefinition != null
                ? new RuleDef(method, plugInType, deleteDefinition.Id, deleteDefinition.Name, RuleTriggerEvent.Delete)
                : new RuleDef(method, plugInType, definition?.Id ?? 0, definition?.Name ?? method.Name, definition?.TriggerEvent);
        }

        public long ID { get; }

        /// <summary>The column the rule computes, where the administrator named one.</summary>
        public string ExecuteColumn { get; set; }

        /// <summary>The rule's name, e.g. "GB_Insert_DateCreation_BI".</summary>
        public string Name { get; }

        /// <summary>The plug-in class the rule belongs to.</summary>
        public string ClassName => PlugInType.FullName;

        public string ModuleName => PlugInType.Module.Name;

        internal System.Type PlugInType { get; }

        internal MethodInfo Method { get; }

        internal RuleTriggerEvent? TriggerEvent { get; }
    }
}
