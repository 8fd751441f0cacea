/*
 * Holds one INTERLIS table's attributes and child tables, and turns them into a feature class node
 * with columns or back into ILI text. A child table adds itself to its parent's list in the
 * constructor, so the parent sees it at once through VirtualChildTables and ITable.Tables.
 * CreateTable adds the feature class to the topic node, and CreateAttributes then fills in its
 * columns. CreateAttributes and ValidateNames find column names the same way: through the topic
 * and table mapping, falling back to the attribute's own name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Tools.Validation;
using Autodesk.Map.IM.Update.Xml;
using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
using BELDERIX.IM.CH.InterlisImport.Mapper;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    /// <summary>
    /// A TABLE of a topic. A line or surface attribute with LINEATTR, and every surface, gets a child
    /// table of its own ("Table_Attribute"); a surface child without attributes is virtual: its ITF
    /// rows only add line sequences to the parent row.
    /// </summary>
    public class Table : ILIBase, IAttributeContainer, ITable
    {
        /// <summary>
        /// Carries both topic and table: Name is its Table part, and FindTableMapping looks the
        /// mapping up by its Topic part.
        /// </summary>
        private readonly FullTableName fullName;
        /// <summary>
        /// Null for a table of the topic itself; when set, it decides HasParentTid and turns an
        /// attribute class into a line class in CreateTable.
        /// </summary>
        private readonly Table parentTable;
        private readonly bool isSurface;
        private readonly bool isVirtual;
        private readonly List<Attribute> attributes = new List<Attribute>();
        /// <summary>
        /// Filled only by the constructors of the children; VirtualChildTables lists the virtual
        /// ones and ITable.Tables the others.
        /// </summary>
        private readonly List<Table> childTables = new List<Table>();
        /// <summary>
        /// Null until set from outside; ToILI writes it only when present.
        /// </summary>
        private Identifications identifications;

        public Table(FullTableName fullName)
            : this(fullName, null, false, false)
        { }

        /// <summary>
        /// The child is linked into the parent's list here, so building the same child twice adds
        /// two entries to the parent.
        /// </summary>
        public Table(FullTableName fullName, Table parentTable, bool isSurface, bool isVirtual)
        {
            this.fullName = fullName;
            this.parentTable = parentTable;
            this.isSurface = isSurface;
            this.isVirtual = isVirtual;
            if (parentTable != null)
                parentTable.childTables.Add(this);
        }

        public string Name
        {
            get { return fullName.Table; }
        }

        public FullTableName FullName
        {
            get { return fullName; }
        }

        public Table ParentTable
        {
            get { return parentTable; }
        }

        public bool IsSurface
        {
            get { return isSurface; }
        }

        public bool IsVirtual
        {
            get { return isVirtual; }
        }

        /// <summary>The rows of a surface's table name the row of the parent table they belong to.</summary>
        public bool HasParentTid
        {
            // ITFParser.ParseRecord reads the second value of each row as the parent TID when this
            // holds, so it is true only for the table of a surface under a parent.
            get { return parentTable != null && isSurface; }
        }

        public ICollection<Table> VirtualChildTables
        {
            // FindAll builds a new list at each call, so changing the result does not change the
            // table.
            get { return childTables.FindAll(t => t.isVirtual); }
        }

        public Identifications Identifications
        {
            get { return identifications; }
            set { identifications = value; }
        }

        public List<Attribute> Attributes
        {
            get { return attributes; }
        }

        public void Add(Attribute attribute)
        {
            // The names are compared with ==, so the check is case-sensitive; a duplicate throws
            // before anything is added, and the list stays unchanged.
            if (attributes.Exists(a => a.Name == attribute.Name))
                throw new DuplicateAttributeException(attribute.Name, Name);
            attributes.Add(attribute);
        }

        #region Structure

        /// <summary>
        /// Makes the feature class of this table in the topic: its geometry type is the one of the first
        /// geometry attribute (none: an attribute class, or a line class for the table of a line or
        /// surface attribute).
        /// </summary>
        internal FeatureClassNode CreateTable(Mapping mapping, string name, IEnumerable<FeatureClassNode> allFeatureClasses, TopicNode topicNode, FeatureClassNode parent, IDictionary<Enumeration, DomainTableNode> enumerationToNode)
        {
            // Names are compared ignoring case, so "Haus" collides with an existing "HAUS"; the
            // throw comes before the new node exists, so the topic is left unchanged.
            foreach (FeatureClassNode existing in allFeatureClasses)
            {
                if (StringComparer.InvariantCultureIgnoreCase.Equals(existing.Name, name))
                    throw new DuplicateTableException(name);
            }

            FeatureClassNode featureClass = new FeatureClassNode();
            featureClass.Name = name;
            featureClass.Caption.Text = Name;
            featureClass.Parent = parent;
            // The type starts as Attribute; only the first attribute with a geometry type sets it.
            // For attributes text, point and line, the point attribute's type is used and the
            // line's is ignored.
            featureClass.Type = FeatureClassType.Attribute;
            foreach (Attribute attribute in attributes)
            {
                FeatureClassType geometryType = attribute.ResolvedType.GeometryType;
                if (geometryType != FeatureClassType.Attribute)
                {
                    featureClass.Type = geometryType;
                    break;
                }
            }
            // The table of a line or surface attribute holds the lines of its ITF rows.
            if (parentTable != null && featureClass.Type == FeatureClassType.Attribute)
                featureClass.Type = FeatureClassType.Line;
            // Added to the topic here, so callers must not add the returned node again.
            topicNode.FeatureClasses.Add(featureClass);
            return featureClass;
        }

        /// <summary>
        /// Adds a column for each attribute that is no geometry, under its mapped name; enumerations
        /// point at their domain table.
        /// </summary>
        internal void CreateAttributes(Mapping mapping, FeatureClassNode featureClass, IDictionary<Enumeration, DomainTableNode> enumerationToNode)
        {
            // May be null; TopobaseName then keeps each attribute's own name.
            TableMapping tableMapping = FindTableMapping(mapping);
            foreach (Attribute attribute in attributes)
            {
                AttributeType type = attribute.ResolvedType;
                // Geometry attributes get no column; their geometry shows only in the feature
                // class type.
                if (type.GeometryType != FeatureClassType.Attribute)
                    continue;

                TableAttributeNode column = new TableAttributeNode();
                column.Name = TopobaseName(tableMapping, attribute.Name);
                column.Caption.Text = attribute.Name;
                column.Nullable = attribute.IsOptional;
                type.DescribeColumn(column);
                Enumeration enumeration = type as Enumeration;
                DomainTableNode domain;
                // An enumeration with no node in the dictionary gets a column without a domain;
                // this is not an error.
                if (enumeration != null && enumerationToNode.TryGetValue(enumeration, out domain))
                    column.Domain = domain;
                featureClass.Attributes.Add(column);
            }
        }

        /// <summary>
        /// Runs the column names CreateAttributes would use through the validation and returns one
        /// message per problem, as "Table.column: message"; the list is empty when all names pass.
        /// </summary>
        internal List<string> ValidateNames(Mapping mapping)
        {
            List<string> wrong = new List<string>();
            TableMapping tableMapping = FindTableMapping(mapping);
            foreach (Attribute attribute in attributes)
            {
                if (attribute.ResolvedType.GeometryType != FeatureClassType.Attribute)
                    continue;
                string columnName = TopobaseName(tableMapping, attribute.Name);
                ValidationExceptions exs = null;
                // exs starts as null and is passed by ref for Validate to set; the loop then reads
                // its Exceptions.
                ValidationFactory.Instance.Validate(columnName, ValidationTarget.Column, ref exs);
                foreach (ValidationException ex in exs.Exceptions)
                    wrong.Add(Name + "." + columnName + ": " + ex.Message);
            }
            return wrong;
        }

        /// <summary>
        /// Returns null when there is no mapping, the topic is not mapped, or the table's Name is
        /// not mapped within that topic.
        /// </summary>
        private TableMapping FindTableMapping(Mapping mapping)
        {
            TopicMapping topicMapping;
            TableMapping tableMapping = null;
            if (mapping != null && mapping.TryGetValue(fullName.Topic, out topicMapping))
                topicMapping.TryGetValue(Name, out tableMapping);
            return tableMapping;
        }

        /// <summary>
        /// Uses the mapped TopobaseName when the attribute has a mapping, otherwise the ILI name as
        /// it stands.
        /// </summary>
        private static string TopobaseName(TableMapping tableMapping, string attributeName)
        {
            AttributeMapping attributeMapping;
            if (tableMapping != null && tableMapping.TryGetValue(attributeName, out attributeMapping))
                return attributeMapping.TopobaseName;
            return attributeName;
        }

        #endregion

        #region ILI

        /// <summary>
        /// Attributes are written one level deeper; the identifications get the table's own level
        /// and indent themselves. With indention "  " and level 1, the block starts with "  TABLE T
        /// =" and ends with "  END T;".
        /// </summary>
        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Indent(sb, indention, level);
            sb.Append("TABLE ");
            sb.Append(Name);
            sb.AppendLine(" =");
            if (withComments)
                AddCommentsToIli(sb, indention, level);
            foreach (Attribute attribute in attributes)
                attribute.ToILI(sb, indention, level + 1, withComments);
            if (identifications != null)
                identifications.ToILI(sb, indention, level, withComments);
            Indent(sb, indention, level);
            sb.Append("END ");
            sb.Append(Name);
            sb.AppendLine(";");
        }

        #endregion

        #region ITable Members

        /// <summary>
        /// The iterator reads the list only when enumerated, so it shows attributes added after
        /// this property was read.
        /// </summary>
        IEnumerable<IAttribute> ITable.Attributes
        {
            get
            {
                foreach (Attribute attribute in attributes)
                    yield return attribute;
            }
        }

        IEnumerable<IDomain> ITable.Domains
        {
            get
            {
                foreach (Attribute attribute in attributes)
                {
                    // Checks the declared Type, not ResolvedType, so only an attribute declared
                    // directly as an enumeration gives a domain.
                    Enumeration enumeration = attribute.Type as Enumeration;
                    if (enumeration != null)
                        yield return new Enumeration.DomainForMapping(attribute.Name, enumeration);
                }
            }
        }

        IEnumerable<ITable> ITable.Tables
        {
            get
            {
                foreach (Table child in childTables)
                {
                    // Virtual children are left out: their rows only add line sequences to the
                    // parent row.
                    if (!child.isVirtual)
                        yield return child;
                }
            }
        }

        #endregion
    }
}
