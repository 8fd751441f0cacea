/*
 * Supplies the default answers used when no other naming information exists, and is the base whose
 * virtual methods richer hint providers override. By default nothing is forbidden and no parent or
 * label is set. Every name stays as in the source at the lowest possible priority, and no default
 * value or value pairs are given.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    public class MappingHints
    {
        protected internal virtual Autodesk.Map.IM.Collections.Generic.HashSet<string> GetForbiddenTopicNames()
        {
            // Each call returns a new, empty, case-insensitive set, so a caller can add to it
            // without affecting later calls.
            return new Autodesk.Map.IM.Collections.Generic.HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        }

        protected internal virtual Autodesk.Map.IM.Collections.Generic.HashSet<string> GetForbiddenTableNames()
        {
            return new Autodesk.Map.IM.Collections.Generic.HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        }

        protected internal virtual Autodesk.Map.IM.Collections.Generic.HashSet<string> GetForbiddenAttributeNames(TableInfo table)
        {
            return new Autodesk.Map.IM.Collections.Generic.HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        }

        protected internal virtual bool GetParentAndLabel(TableInfo table, out string parentName, out string labelAttribute)
        {
            parentName = null;
            labelAttribute = null;
            // Returning false tells callers that no explicit parent exists; both out values are
            // null.
            return false;
        }

        protected internal virtual string GetTopicName(TopicInfo topic, out int priority)
        {
            // Int32.MinValue is the lowest priority any hint can report.
            priority = Int32.MinValue;
            return topic.Topic.Name;
        }

        protected internal virtual string GetTableName(TableInfo table, out int priority)
        {
            priority = Int32.MinValue;
            return table.Table.Name;
        }

        protected internal virtual string GetDomainName(DomainInfo domain, out int priority)
        {
            priority = Int32.MinValue;
            return domain.Domain.Name;
        }
        protected internal virtual string GetAttributeName(TableInfo table, IAttribute attribute, out int priority)
        {
            priority = Int32.MinValue;
            return attribute.Name;
        }

        protected internal virtual string GetDefaultValue(TableInfo table, IAttribute attribute)
        {
            return null;
        }

        protected internal virtual ICollection<KeyValuePair<string, string>> GetValues(TableInfo table)
        {
            return new List<KeyValuePair<string, string>>();
        }
    }
}
