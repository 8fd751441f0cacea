/*
 * Answers naming questions during import from a previously loaded mapping. It falls back first to
 * a chained MappingHints and then to the base defaults. Each Get method walks the mapping tree
 * from topic to table to attribute or domain through the private TryGetMapping overloads. A hit
 * returns the mapped name with top priority unless the item was marked low priority; a miss passes
 * the call on unchanged. The forbidden-name sets never come from the mapping. SetLowPriority only
 * affects Get calls made after it, because priority is read from lowPriorityItems at lookup time.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Exception;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    public class ExistingMappingHints : MappingHints
    {
        private Mapping mapping;
        /// <summary>
        /// An optional second source, consulted for anything the existing mapping does not cover;
        /// it may be null.
        /// </summary>
        private MappingHints hints;
        /// <summary>
        /// Holds TopicInfo, TableInfo, DomainInfo and AttributeInfo keys side by side. Membership
        /// relies on each type's path-based Equals and GetHashCode, so a distinct but equal info
        /// object still matches.
        /// </summary>
        private Autodesk.Map.IM.Collections.Generic.HashSet<object> lowPriorityItems;

        public ExistingMappingHints(Mapping existingMapping)
            : this(existingMapping, null)
        { }

        public ExistingMappingHints(Mapping existingMapping, MappingHints hints)
        {
            if (existingMapping == null)
                throw new ArgumentNullException("existingMapping");

            this.mapping = existingMapping;
            this.hints = hints;
            this.lowPriorityItems = new Autodesk.Map.IM.Collections.Generic.HashSet<object>();
        }

        public void SetLowPriority(TopicInfo topic)
        {
            if (topic == null)
                throw new ArgumentNullException("topic");

            lowPriorityItems.Put(topic);
        }

        public void SetLowPriority(TableInfo table)
        {
            if (table == null)
                throw new ArgumentNullException("table");

            lowPriorityItems.Put(table);
        }

        /// <summary>
        /// The null check is left to the AttributeInfo constructor, which rejects a null table or a
        /// null attribute name.
        /// </summary>
        [BlameCallerForException(typeof(ArgumentNullException))]
        public void SetLowPriority(TableInfo table, string attribute)
        {
            lowPriorityItems.Put(new AttributeInfo(table, attribute));
        }

        public void SetLowPriority(DomainInfo domain)
        {
            if (domain == null)
                throw new ArgumentNullException("domain");

            lowPriorityItems.Put(domain);
        }

        protected internal override Autodesk.Map.IM.Collections.Generic.HashSet<string> GetForbiddenTopicNames()
        {
            if (hints != null)
                return hints.GetForbiddenTopicNames();
            else
                return base.GetForbiddenTopicNames();
        }

        protected internal override Autodesk.Map.IM.Collections.Generic.HashSet<string> GetForbiddenTableNames()
        {
            if (hints != null)
                return hints.GetForbiddenTableNames();
            else
                return base.GetForbiddenTableNames();
        }

        protected internal override Autodesk.Map.IM.Collections.Generic.HashSet<string> GetForbiddenAttributeNames(TableInfo table)
        {
            if (hints != null)
                return hints.GetForbiddenAttributeNames(table);
            else
                return base.GetForbiddenAttributeNames(table);
        }

        protected internal override bool GetParentAndLabel(TableInfo table, out string parentName, out string labelAttribute)
        {
            TableMapping tableMap;
            // A table mapping wins only when it names a parent explicitly. Otherwise the fallback
            // chain decides both values, even if the table itself is mapped.
            if (TryGetMapping(table, out tableMap) && tableMap.HasExplicitParent)
            {
                parentName = tableMap.ExplicitParentName;
                labelAttribute = tableMap.LabelAttributeName;
                return true;
            }
            if (hints != null)
                return hints.GetParentAndLabel(table, out parentName, out labelAttribute);
            else
                return base.GetParentAndLabel(table, out parentName, out labelAttribute);
        }

        protected internal override string GetTopicName(TopicInfo topic, out int priority)
        {
            TopicMapping topicMap;
            if (TryGetMapping(topic, out topicMap))
            {
                // Mapped items report Int32.MaxValue, above the Int32.MinValue that the base hints
                // give. An item marked low priority drops to Int32.MinValue as well.
                priority = (lowPriorityItems.Contains(topic)) ? Int32.MinValue : Int32.MaxValue;
                return topicMap.TopobaseName;
            }
            else if (hints != null)
            {
                return hints.GetTopicName(topic, out priority);
            }
            else
                return base.GetTopicName(topic, out priority);
        }

        protected internal override string GetTableName(TableInfo table, out int priority)
        {
            TableMapping tableMap;
            if (TryGetMapping(table, out tableMap))
            {
                priority = (lowPriorityItems.Contains(table)) ? Int32.MinValue : Int32.MaxValue;
                return tableMap.TopobaseName;
            }
            else if (hints != null)
            {
                return hints.GetTableName(table, out priority);
            }
            else
                return base.GetTableName(table, out priority);
        }

        protected internal override string GetDomainName(DomainInfo domain, out int priority)
        {
            DomainMapping domainMap;
            if (TryGetMapping(domain, out domainMap))
            {
                priority = (lowPriorityItems.Contains(domain)) ? Int32.MinValue : Int32.MaxValue;
                return domainMap.TopobaseName;
            }
            else if (hints != null)
            {
                return hints.GetDomainName(domain, out priority);
            }
            else
                return base.GetDomainName(domain, out priority);
        }

        protected internal override string GetAttributeName(TableInfo table, IAttribute attribute, out int priority)
        {
            AttributeMapping attrMap;
            if (TryGetMapping(table, attribute, out attrMap))
            {
                // The low-priority key is rebuilt from the table and the attribute name. Names
                // match ignoring case, so marking "Name" also lowers "NAME".
                var attrInfo = new AttributeInfo(table, attribute.Name);
                priority = (lowPriorityItems.Contains(attrInfo)) ? Int32.MinValue : Int32.MaxValue;
                return attrMap.TopobaseName;
            }
            else if (hints != null)
            {
                return hints.GetAttributeName(table, attribute, out priority);
            }
            else
                return base.GetAttributeName(table, attribute, out priority);
        }

        protected internal override string GetDefaultValue(TableInfo table, IAttribute attribute)
        {
            AttributeMapping attrMap;
            if (TryGetMapping(table, attribute, out attrMap))
            {
                // A mapped attribute returns its stored default even when that is null; the
                // fallback is not consulted in that case.
                return attrMap.DefaultValue;
            }
            else if (hints != null)
            {
                return hints.GetDefaultValue(table, attribute);
            }
            else
                return base.GetDefaultValue(table, attribute);
        }

        protected internal override ICollection<KeyValuePair<string, string>> GetValues(TableInfo table)
        {
            TableMapping tableMap;
            if (TryGetMapping(table, out tableMap))
            {
                // Each ValueMapping becomes a pair of source value and target name. A mapped table
                // without values yields an empty list instead of falling back.
                var result = new List<KeyValuePair<string, string>>();
                foreach (var value in tableMap.Values)
                    result.Add(new KeyValuePair<string, string>(value.Value, value.TopobaseName));
                return result;
            }
            else if (hints != null)
            {
                return hints.GetValues(table);
            }
            else
                return base.GetValues(table);
        }

        #region Mapping Lookup

        private bool TryGetMapping(TopicInfo info, out TopicMapping topicMap)
        {
            // Only the topic's own name is looked up at the top level of the mapping; parent
            // topics are not part of the key.
            var topicName = info.Topic.Name;
            if (mapping.TryGetValue(topicName, out topicMap))
                return true;

            topicMap = null;
            return false;
        }

        private bool TryGetMapping(TableInfo info, out TableMapping tableMap)
        {
            TopicMapping topicMap;
            // A table is found only under its parent topic's mapping, by its own name; ParentTable
            // links play no part.
            if (TryGetMapping(info.ParentTopic, out topicMap))
            {
                var tableName = info.Table.Name;
                if (topicMap.TryGetValue(tableName, out tableMap))
                    return true;
            }
            tableMap = null;
            return false;
        }

        private bool TryGetMapping(TableInfo info, IAttribute attribute, out AttributeMapping attrMap)
        {
            TableMapping tableMap;
            if (TryGetMapping(info, out tableMap) && tableMap.TryGetValue(attribute.Name, out attrMap))
                return true;
            attrMap = null;
            return false;
        }

        private bool TryGetMapping(DomainInfo info, out DomainMapping domainMap)
        {
            // Where the domain is declared picks the level searched. No topic means the top level
            // of the mapping, a topic without a table means that topic's mapping, and a table
            // means that table's mapping.
            if (info.ParentTopic == null)
            {
                if (mapping.TryGetValue(info.Domain.Name, out domainMap))
                    return true;
            }
            else if (info.ParentTable == null)
            {
                TopicMapping topicMap;
                if (TryGetMapping(info.ParentTopic, out topicMap) && topicMap.TryGetValue(info.Domain.Name, out domainMap))
                    return true;
            }
            else
            {
                TableMapping tableMap;
                if (TryGetMapping(info.ParentTable, out tableMap) && tableMap.TryGetValue(info.Domain.Name, out domainMap))
                    return true;
            }
            domainMap = null;
            return false;
        }

        /// <summary>
        /// The low-priority key for one attribute of one table, compared by table path and by
        /// attribute name ignoring case.
        /// </summary>
        private class AttributeInfo : IEquatable<AttributeInfo>
        {
            private TableInfo table;
            private string attribute;

            public AttributeInfo(TableInfo table, string attribute)
            {
                if (table == null)
                    throw new ArgumentNullException("table");
                if (attribute == null)
                    throw new ArgumentNullException("attribute");

                this.table = table;
                this.attribute = attribute;
            }

            public bool Equals(AttributeInfo other)
            {
                if (other == null)
                    return false;

                return table.Equals(other.table) && StringComparer.OrdinalIgnoreCase.Equals(attribute, other.attribute);
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as AttributeInfo);
            }

            public override int GetHashCode()
            {
                // Hashes the attribute name ignoring case, which matches the case-insensitive
                // comparison in Equals.
                return (table.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(attribute));
            }
        }
        #endregion
    }
}
