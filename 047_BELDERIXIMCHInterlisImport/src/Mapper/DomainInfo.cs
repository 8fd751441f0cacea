/*
 * Identifies a domain by where it is declared, optionally inside a chain of tables and a chain of
 * topics. Ordering and equality compare the full declaration path from the outermost topic down to
 * the domain name, so same-named domains in different topics differ. IsEquivalentTo instead
 * ignores the location and checks only the name and the coded values.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    public class DomainInfo : IComparable<DomainInfo>, IEquatable<DomainInfo>
    {
        private TopicInfo parentTopic;
        private TableInfo parentTable;
        private IDomain domain;

        public DomainInfo(TopicInfo parentTopic, TableInfo parentTable, IDomain domain)
        {
            if (domain == null)
                throw new ArgumentNullException("domain");

            this.parentTopic = parentTopic;
            this.parentTable = parentTable;
            this.domain = domain;
        }

        public TopicInfo ParentTopic
        {
            get { return parentTopic; }
        }

        public TableInfo ParentTable
        {
            get { return parentTable; }
        }

        public IDomain Domain
        {
            get { return domain; }
        }

        public bool IsEquivalentTo(DomainInfo other)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            // Names are matched with the invariant culture and are case-sensitive; the value texts
            // below are compared ordinally.
            if (!StringComparer.InvariantCulture.Equals(domain.Name, other.domain.Name))
                return false;

            // Each of other's keys is taken out of this copy. A missing key or a different text
            // fails, and any leftovers mean this domain has extra values. Example: this {1:a, 2:b}
            // against other {1:a} leaves key 2, so the result is false.
            var thisValues = new HashMap<long, string>();
            foreach (var value in domain.Values)
                thisValues.Add(value.Key, value.Value);

            foreach (var otherValue in other.domain.Values)
            {
                string value;
                if (!thisValues.GetAndRemove(otherValue.Key, out value))
                    return false;
                if (!StringComparer.Ordinal.Equals(otherValue.Value, value))
                    return false;
            }

            return thisValues.Count == 0;
        }

        public int CompareTo(DomainInfo other)
        {
            if (other == null)
                return -1;

            var thisPath = GetPath();
            var otherPath = other.GetPath();
            // Names are popped from the outermost topic inward. A path that is a prefix of the
            // other sorts first, and any instance sorts before null.
            do
            {
                var comparison = StringComparer.InvariantCulture.Compare(thisPath.Pop(), otherPath.Pop());
                if (comparison != 0)
                    return comparison;
                if (thisPath.Count == 0)
                    return (otherPath.Count == 0) ? 0 : -1;
            }
            while (otherPath.Count > 0);
            return 1;
        }

        public bool Equals(DomainInfo other)
        {
            return (CompareTo(other) == 0);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DomainInfo);
        }

        /// <summary>
        /// Hashes only the domain's own name, so same-named domains declared in different places
        /// share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return domain.Name.GetHashCode();
        }

        /// <summary>
        /// The innermost name is pushed first, so popping yields the topics outermost first, then
        /// the tables, then the domain name.
        /// </summary>
        private Stack<string> GetPath()
        {
            var path = new Stack<string>();
            path.Push(domain.Name);
            for (var parentTable = this.parentTable; parentTable != null; parentTable = parentTable.ParentTable)
                path.Push(parentTable.Table.Name);
            for (var parentTopic = this.parentTopic; parentTopic != null; parentTopic = parentTopic.Parent)
                path.Push(parentTopic.Topic.Name);
            return path;
        }
    }
}
