using System;
using System.Collections.Generic;
using System.Text;
using Antlr.Runtime;
using Autodesk.Map.IM.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    /// <summary>
    /// Defines how an Interlis class (table) is mapped to a Topobase table.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This is a "named index set" as defined by INTERLIS 2. As defined by
    /// INTERLIS 2, table names may not contain whitespace or dots.
    /// </para>
    /// <para>
    /// Beyond the attribute mappings as defined in the base class, this mapping
    /// defines the list of attributes.					 
    /// </para>
    /// </remarks>
    public class TableMapping
        : MappingBase,
        IEquatable<TableMapping>,
        ICloneable
    {
        private string originalName;
        private string topobaseName;
        private string parentName;
        private string labelAttributeName;
        private AVLTree<string, DomainMapping> domains;
        private AVLTree<string, AttributeMapping> attributes;
        private AVLTree<string, ValueMapping> values;

        /// <summary>
        /// Creates a table mapping for an Interlis class with the specified name.
        /// If <paramref name="topobaseName"/> is <c>null</c>, then the original
        /// name will be preserved in Topobase.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="originalName"/> is <c>null</c> or empty.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="topobaseName"/> is empty.</exception>
        /// <remarks>
        /// <para>
        /// To preserve instances of the same class from different files,
        /// <paramref name="topobaseName"/> should contain the spatial schema.
        /// </para>
        /// </remarks>
        public TableMapping(string originalName, string topobaseName)
        {
            if (String.IsNullOrEmpty(originalName))
                throw new ArgumentOutOfRangeException("originalName");
            this.originalName = originalName;

            if (topobaseName != null)
            {
                if (topobaseName.Length == 0)
                    throw new ArgumentOutOfRangeException("topobaseName");
                if (!StringComparer.Ordinal.Equals(originalName, topobaseName))
                    this.topobaseName = topobaseName;
            }

            domains = new AVLTree<string, DomainMapping>(StringComparer.OrdinalIgnoreCase);
            attributes = new AVLTree<string, AttributeMapping>(StringComparer.OrdinalIgnoreCase);
            values = new AVLTree<string, ValueMapping>(StringComparer.OrdinalIgnoreCase);
        }

        #region Name for source and target

        /// <summary>
        /// Name of the Interlis class in the source Interlis model.
        /// </summary>
        /// <remarks>
        /// <para>
        /// To preserve instances of the same class from different files,
        /// the file should also be specified (see
        /// <see cref="TopobaseName"/>).
        /// </para>
        /// <para>
        /// If this class is to be mapped to another class in the map, it is the
        /// name of the Map class.
        /// </para>
        /// </remarks>
        public string OriginalName
        {
            get { return originalName; }
        }

        /// <summary>
        /// <c>true</c> if the class is not to be mapped to another table in the map.
        /// </summary>
        public bool KeepOriginalName
        {
            get { return topobaseName == null; }
        }

        /// <summary>
        /// Name of the map table or object class to store the collected data.
        /// 
        /// If the spatial schema is reset, all collected data stored in tables
        /// with this name will be deleted, tables will be dropped and created,
        /// including spatial columns.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Attempt to set to an empty string.</exception>
        public string TopobaseName
        {
            get
            {
                if (topobaseName == null)
                    return originalName;
                return topobaseName;
            }
            set
            {
                if (StringComparer.Ordinal.Equals(value, originalName))
                    topobaseName = null;
                else
                    topobaseName = value;
            }
        }

        #endregion

        #region Unexported parent and label information

        /// <summary>
        /// <c>true</c> if the class has a definite parent class to
        /// inherit the geometry from.
        /// </summary>
        /// <value>
        /// <para>
        /// The value is <c>true</c> in these cases:
        /// </para>
        /// <list type="bullet">
        /// <item><description><see cref="ExplicitParentName"/> is set.</description></item>
        /// </list>
        /// </value>
        public bool HasExplicitParent
        {
            get { return parentName != null; }
        }

        /// <summary>
        /// Name of the parent class to inherit the geometry from.
        /// </summary>
        /// <value>
        /// <para>
        /// If the class has a parent class it can inherit the geometry from,
        /// which is not identical with the inherited source class, this
        /// property returns the original name of the parent class.
        /// </para>
        /// <para>
        /// Otherwise it returns <c>null</c>.
        /// </para>
        /// </value>
        public string ExplicitParentName
        {
            get { return parentName; }
            set { parentName = value; }
        }

        /// <summary>
        /// <c>true</c> if the class is used to label features of the
        /// parent class.
        /// </summary>
        public bool IsLabelFeatureClass
        {
            get { return labelAttributeName != null; }
        }

        /// <summary>
        /// Falls die Klasse Beschriftungen für Gebäudeadressen enthält,
        /// ist das der Name des inhaltlichen Attributs, das die Beschriftungen
        /// enthält.
        /// </summary>
        public string LabelAttributeName
        {
            get { return labelAttributeName; }
            set { labelAttributeName = value; }
        }

        #endregion

        #region Domains

        /// <summary>
        /// Collection of all domains contained in this table.
        /// </summary>
        public ICollection<DomainMapping> Domains
        {
            get { return domains.Values; }
        }

        /// <summary>
        /// Adds <paramref name="domain"/> without testing whether the domain has a corresponding attribute.
        /// </summary>
        /// <remarks>It is the responsibility of the caller to make sure that the mapping is consistent.</remarks>
        /// <exception cref="ArgumentException">A mapping for the domain already exists.</exception>
        public void Add(DomainMapping domain)
        {
            if (!domains.Put(domain.OriginalName, domain))
                throw new DuplicateDomainMappingException(domain.OriginalName);
        }

        /// <summary>
        /// Gets the domain mapping for the specified domain name
        /// if such a mapping exists and indicates whether the operation succeeded.
        /// </summary>
        public bool TryGetValue(string name, out DomainMapping domain)
        {
            return domains.TryGetValue(name, out domain);
        }

        /// <summary>
        /// Removes the mapping for the specified domain.
        /// </summary>
        /// <param name="name">Name of domain that is used to identify the mapping to remove.</param>
        /// <returns><c>true</c> if the mapping existed before the call.</returns>
        public bool RemoveDomain(string name)
        {
            return domains.Remove(name);
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Collection of all attribute mappings in the table.
        /// </summary>
        public ICollection<AttributeMapping> Attributes
        {
            get { return attributes.Values; }
        }

        /// <summary>
        /// Adds <paramref name="attribute"/> without testing whether the domain has a corresponding attribute.
        /// </summary>
        /// <remarks>It is the responsibility of the caller to make sure that the mapping is consistent.</remarks>
        /// <exception cref="ArgumentException">A mapping for the attribute already exists.</exception>
        public void Add(AttributeMapping attribute)
        {
            foreach (var mapping in attributes.Values)
            {
                if (String.Equals(attribute.TopobaseName, mapping.TopobaseName, StringComparison.OrdinalIgnoreCase))
                    throw new DuplicateTopobaseAttributeException(attribute.TopobaseName);
            }
            if (values.ContainsKey(attribute.TopobaseName))
                throw new DuplicateTopobaseAttributeException(attribute.TopobaseName);
            if (!attributes.Put(attribute.OriginalName, attribute))
                throw new DuplicateAttributeMappingException(attribute.OriginalName);
        }

        /// <summary>
        /// Gets the attribute mapping for the specified attribute name
        /// if such a mapping exists and indicates whether the operation succeeded.
        /// </summary>
        public bool TryGetValue(string name, out AttributeMapping attribute)
        {
            return attributes.TryGetValue(name, out attribute);
        }

        /// <summary>
        /// Removes the mapping for the specified attribute.
        /// </summary>
        /// <param name="name">Name of attribute that is used to identify the mapping to remove.</param>
        /// <returns><c>true</c> if the mapping existed before the call.</returns>
        public bool RemoveAttribute(string name)
        {
            return attributes.Remove(name);
        }

        #endregion

        #region Values

        /// <summary>
        /// Collection of all value mappings in the table.
        /// </summary>
        public ICollection<ValueMapping> Values
        {
            get { return values.Values; }
        }

        /// <summary>
        /// Adds <paramref name="value"/>.
        /// </summary>
        /// <exception cref="ArgumentException">A mapping for the value already exists.</exception>
        public void Add(ValueMapping value)
        {
            foreach (var mapping in attributes.Values)
            {
                if (String.Equals(value.TopobaseName, mapping.TopobaseName, StringComparison.OrdinalIgnoreCase))
                    throw new DuplicateTopobaseAttributeException(value.TopobaseName);
            }
            if (!values.Put(value.TopobaseName, value))
                throw new DuplicateTopobaseAttributeException(value.TopobaseName);
        }

        /// <summary>
        /// Removes the mapping for a value.
        /// </summary>
        /// <param name="topobaseName">Name of value that is used to identify the mapping to remove.</param>
        /// <returns><c>true</c> if the mapping existed before the call.</returns>
        public bool RemoveValue(string topobaseName)
        {
            return values.Remove(topobaseName);
        }

        #endregion

        #region Properties

        public override bool IsNullMapping
        {
            get
            {
                if (!KeepOriginalName)
                    return false;
                if (HasExplicitParent)
                    return false;
                if (IsLabelFeatureClass)
                    return false;
                foreach (var domain in domains.Values)
                    if (!domain.IsNullMapping)
                        return false;
                foreach (var attribute in attributes.Values)
                    if (!attribute.IsNullMapping)
                        return false;
                foreach (var value in values.Values)
                    if (!value.IsNullMapping)
                        return false;
                return true;
            }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Produces the TBM text for comments explicitly attached to the table.
        /// </summary>
        /// <param name="sb">The string builder that receives the text.</param>
        /// <param name="indention">The indention to use.</param>
        /// <param name="level">The indention level for commands at the lowest level
        /// of nesting.</param>
        protected internal override void ToTBM(StringBuilder sb, string indention, int level)
        {
            const int numberOfCommentBlocks = 11;

            // is there stuff that needs to be indented more strongly?
            bool hasBody = attributes.Count != 0 || domains.Count != 0 || values.Count != 0;

            Indent(sb, indention, level);
            AppendCommentsForTMB(sb, indention, level, 0, numberOfCommentBlocks);
            sb.Append("TABLE ");
            AppendCommentsForTMB(sb, indention, level, 1, numberOfCommentBlocks);
            AppendTBMName(sb, originalName);
            AppendCommentsForTMB(sb, indention, level, 2, numberOfCommentBlocks);
            if (KeepOriginalName)
            {
                AppendCommentsForTMB(sb, indention, level, 3, numberOfCommentBlocks);
            }
            else
            {
                sb.Append(" -> ");
                AppendCommentsForTMB(sb, indention, level, 3, numberOfCommentBlocks);
                AppendTBMName(sb, topobaseName);
            }
            if (parentName == null)
            {
                if (labelAttributeName != null)
                    throw new InvalidOperationException();
                AppendCommentsForTMB(sb, indention, level, 4, numberOfCommentBlocks);
                AppendCommentsForTMB(sb, indention, level, 5, numberOfCommentBlocks);
                AppendCommentsForTMB(sb, indention, level, 6, numberOfCommentBlocks);
                AppendCommentsForTMB(sb, indention, level, 7, numberOfCommentBlocks);
                AppendCommentsForTMB(sb, indention, level, 8, numberOfCommentBlocks);
            }
            else
            {
                if (!AppendCommentsForTMB(sb, indention, level, 4, numberOfCommentBlocks))
                    sb.Append(' ');
                sb.Append("PARENT ");
                AppendCommentsForTMB(sb, indention, level, 5, numberOfCommentBlocks);
                AppendTBMName(sb, parentName);
                if (labelAttributeName == null)
                {
                    AppendCommentsForTMB(sb, indention, level, 6, numberOfCommentBlocks);
                    AppendCommentsForTMB(sb, indention, level, 7, numberOfCommentBlocks);
                }
                else
                {
                    if (!AppendCommentsForTMB(sb, indention, level, 6, numberOfCommentBlocks))
                        sb.Append(' ');
                    sb.Append("LABELING ");
                    AppendCommentsForTMB(sb, indention, level, 7, numberOfCommentBlocks);
                    AppendTBMName(sb, labelAttributeName);
                }
                AppendCommentsForTMB(sb, indention, level, 8, numberOfCommentBlocks);
            }
            if (hasBody)
            {
                StartOnNewLine(sb);
                foreach (var domain in domains.Values)
                    domain.ToTBM(sb, indention, level + 1);
                foreach (var attribute in attributes.Values)
                    attribute.ToTBM(sb, indention, level + 1);
                foreach (var value in values.Values)
                    value.ToTBM(sb, indention, level + 1);
            }
            if (EndsWithNewline(sb))
                Indent(sb, indention, level);
            else if (sb[sb.Length - 1] != ' ')
                sb.Append(' ');
            AppendCommentsForTMB(sb, indention, level, 9, numberOfCommentBlocks);
            sb.Append("END ");
            AppendCommentsForTMB(sb, indention, level, 10, numberOfCommentBlocks);
            sb.Append("TABLE");
            AppendCommentsForTMB(sb, indention, level, 11, numberOfCommentBlocks);
            if (!EndsWithNewline(sb))
                sb.AppendLine();
        }

        #endregion

        #region IEquatable<TableMapping> Members

        /// <summary>
        /// Determines whether a parameter specifies a value that
        /// is equivalent to the current value.
        /// </summary>
        public bool Equals(TableMapping other)
        {
            if (other == null
                || !String.Equals(OriginalName, other.OriginalName, StringComparison.Ordinal)
                || !String.Equals(TopobaseName, other.TopobaseName, StringComparison.Ordinal)
                  || HasExplicitParent != other.HasExplicitParent
                  || HasExplicitParent && (
                  !String.Equals(ExplicitParentName, other.ExplicitParentName, StringComparison.Ordinal)
                  || !String.Equals(LabelAttributeName, other.LabelAttributeName, StringComparison.Ordinal)
                  )
                || domains.Count != other.domains.Count || attributes.Count != other.attributes.Count || values.Count != other.values.Count)
                return false;
            foreach (var domainPair in domains)
            {
                DomainMapping otherDomain;
                if (!other.domains.TryGetValue(domainPair.Key, out otherDomain)
                    || !domainPair.Value.Equals(otherDomain))
                    return false;
            }
            foreach (var attributePair in attributes)
            {
                AttributeMapping otherAttribute;
                if (!other.attributes.TryGetValue(attributePair.Key, out otherAttribute)
                    || !attributePair.Value.Equals(otherAttribute))
                    return false;
            }
            foreach (var valuePair in values)
            {
                ValueMapping otherValue;
                if (!other.values.TryGetValue(valuePair.Key, out otherValue)
                    || !valuePair.Value.Equals(otherValue))
                    return false;
            }
            return true;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Returns a deep copy of the table.
        /// </summary>
        /// <returns>The copied table.</returns>
        public TableMapping Clone()
        {
            TableMapping result = new TableMapping(originalName, topobaseName);
            result.CopyComments(this);
            result.parentName = parentName;
            result.labelAttributeName = labelAttributeName;
            result.domains = new AVLTree<string, DomainMapping>(domains.Comparer);
            foreach (var kvp in domains)
                result.domains.Add(kvp.Key, kvp.Value.Clone());
            result.attributes = new AVLTree<string, AttributeMapping>(attributes.Comparer);
            foreach (var kvp in attributes)
                result.attributes.Add(kvp.Key, kvp.Value.Clone());
            result.values = new AVLTree<string, ValueMapping>(attributes.Comparer);
            foreach (var kvp in values)
                result.values.Add(kvp.Key, kvp.Value.Clone());
            return result;
        }

        Object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
