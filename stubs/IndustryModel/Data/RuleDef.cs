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

        /// <summary>A new rule that is a database trigger (its TriggerText), stored by RuleDefs.Add.</summary>
        public RuleDef(TBConnection connection, bool isBeforeDelete, bool isAfterDelete)
            : this(null, null, 0, null, null)
        {
            BeforeDelete = isBeforeDelete;
            AfterDelete = isAfterDelete;
        }

        public bool BeforeInsert { get; set; }

        public long DefaultPriority { get; set; }

        public string Description { get; set; }

        public bool IsSystemRule { get; set; }

        public bool IsRowTrigger { get; set; }

        /// <summary>The trigger's body (a database trigger rule).</summary>
        public string TriggerText { get; set; }

        public long ID { get; set; }

        /// <summary>The column the rule computes, where the administrator named one.</summary>
        public string ExecuteColumn { get; set; }

        /// <summary>The rule's name, e.g. "GB_Insert_DateCreation_BI".</summary>
        public string Name { get; set; }

        /// <summary>The plug-in class the rule belongs to.</summary>
        public string ClassName => PlugInType?.FullName;

        public string ModuleName => PlugInType?.Module.Name;

        /// <summary>The rule's version, as its rule attribute gives it (0.0 without one).</summary>
        public System.Version Version => System.Version.TryParse(Method?.GetCustomAttribute<BeforeInsertUpdateFeatureRuleDefAttribute>()?.Version, out var version) ? version : new System.Version(0, 0);

        internal System.Type PlugInType { get; }

        internal MethodInfo Method { get; }

        internal RuleTriggerEvent? TriggerEvent { get; }

        /// <summary>A before-delete rule.</summary>
        internal bool BeforeDelete { get; private set; }

        /// <summary>An after-delete rule.</summary>
        internal bool AfterDelete { get; private set; }

        /// <summary>Whether the method is a rule: it has one of the rule attributes.</summary>
        internal bool IsRule => TriggerEvent.HasValue || BeforeDelete || AfterDelete;

        /// <summary>The definition that the method's rule attribute gives.</summary>
        internal static RuleDef Of(MethodInfo method, System.Type plugInType)
        {
            var before = method.GetCustomAttribute<BeforeInsertUpdateFeatureRuleDefAttribute>();
            var after = method.GetCustomAttribute<AfterInsertUpdateFeatureRuleDefAttribute>();
            var beforeDelete = method.GetCustomAttribute<BeforeDeleteFeatureRuleDefAttribute>();
            var afterDelete = method.GetCustomAttribute<AfterDeleteFeatureRuleDefAttribute>();
            return new RuleDef(method, plugInType, before?.Id ?? after?.Id ?? beforeDelete?.Id ?? afterDelete?.Id ?? 0,
                before?.Name ?? after?.Name ?? beforeDelete?.Name ?? afterDelete?.Name ?? method.Name, before?.TriggerEvent ?? (after == null ? (RuleTriggerEvent?)null : AfterWrite(after.TriggerEvent)))
            {
                BeforeDelete = beforeDelete != null,
                AfterDelete = afterDelete != null,
            };
        }

        /// <summary>An after rule's trigger: an Insert or Update it names is the moment after that write.</summary>
        private static RuleTriggerEvent AfterWrite(RuleTriggerEvent trigger) =>
            (trigger & RuleTriggerEvent.AfterInsertUpdate) | ((trigger & RuleTriggerEvent.Insert) != 0 ? RuleTriggerEvent.AfterInsert : 0)
            | ((trigger & RuleTriggerEvent.Update) != 0 ? RuleTriggerEvent.AfterUpdate : 0);
    }
}
