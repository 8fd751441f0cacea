/*
 * Holds an INTERLIS data model in memory and turns it into the Topobase structures of an
 * UpdateVersionNode. A DataModel owns named domains and topics, and a Topic owns named domains and
 * tables. Each kind is kept in a linked list that preserves insertion order, plus an AVL tree
 * index by name that rejects duplicates. After parsing, ResolveReferenceAttributes binds domain
 * and table references by name. FindReferences then requires every table reference to be bound.
 * ValidateNames and CreateTopobaseStructure read the mapping, and one enumeration-to-node
 * dictionary is filled and shared across the model and all topics. ToILI writes the model back as
 * INTERLIS text, and the exception types report parse errors with formatted resource messages.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;

using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
using Autodesk.Map.IM.Update.Xml;
using BELDERIX.IM.CH.InterlisImport.Mapper;
using Autodesk.Map.IM.Tools.Validation;
using Autodesk.Map.IM.Exception;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    using Autodesk.Map.IM.Collections.Generic;

    /// <summary>
    /// Top-level container: a model name, model-level domains and topics, each looked up by exact
    /// name and enumerated in the order they were added.
    /// </summary>
    public class DataModel : ILIBase
    {
        private String name;

        /// <summary>
        /// Index from domain name to its node in domains; the list gives declaration order, the
        /// tree gives lookup. StringComparer.InvariantCulture is case-sensitive, so "Color" and
        /// "color" are distinct keys.
        /// </summary>
        private AVLTree<string, LinkedList<Domain>.Node> domainMapping;

        private LinkedList<Domain> domains;

        private AVLTree<string, LinkedList<Topic>.Node> topicMapping;

        private LinkedList<Topic> topics;

        /// <summary>
        /// Rejects a null name with ArgumentNullException; the collections start empty.
        /// </summary>
        public DataModel(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            this.name = name;

            this.domains = new LinkedList<Domain>();
            this.domainMapping = new AVLTree<string, LinkedList<Domain>.Node>(StringComparer.InvariantCulture);

            this.topicMapping = new AVLTree<string, LinkedList<Topic>.Node>(StringComparer.InvariantCulture);
            this.topics = new LinkedList<Topic>();
        }

        public String Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// The node is built first but linked into the list only after the index accepts the name,
        /// so a rejected duplicate leaves both the index and the list unchanged.
        /// </summary>
        public void Add(Domain domain)
        {
            LinkedList<Domain>.Node node = new LinkedList<Domain>.Node(domain);

            if (!this.domainMapping.Put(domain.Name, node))
            {
                // A domain with this name has already been added
                throw new DuplicateDomainException(domain.Name);
            }

            node.InsertAsTail(this.domains);
        }

        /// <summary>
        /// Returns the internal list itself rather than a copy, in insertion order.
        /// </summary>
        public ICollection<Domain> Domains
        {
            get
            {
                return this.domains;
            }
        }

        /// <summary>
        /// Exact, case-sensitive lookup through the index; on a miss the out value is null and the
        /// result is false.
        /// </summary>
        public bool TryGetDomain(string name, out Domain domain)
        {
            LinkedList<Domain>.Node node;

            if (this.domainMapping.TryGetValue(name, out node))
            {
                domain = node.Item;
                return true;
            }

            domain = null;
            return false;
        }

        /// <summary>
        /// Same pattern as Add(Domain): the index rejects a repeated topic name with
        /// DuplicateTopicException before the node joins the list.
        /// </summary>
        public void Add(Topic topic)
        {
            LinkedList<Topic>.Node node = new LinkedList<Topic>.Node(topic);

            if (!this.topicMapping.Put(topic.Name, node))
            {
                // A topic with this name has already been added
                throw new DuplicateTopicException(topic.Name);
            }

            node.InsertAsTail(this.topics);
        }

        public ICollection<Topic> Topics
        {
            get
            {
                return this.topics;
            }
        }

        public bool TryGetTopic(string name, out Topic topic)
        {
            LinkedList<Topic>.Node node;

            if (this.topicMapping.TryGetValue(name, out node))
            {
                topic = node.Item;
                return true;
            }

            topic = null;
            return false;
        }

        #region Internal Methods

        /// <summary>
        /// Processes all tables in all topics and their attributes for reference attributes. 
        /// The returned object is a MultiMap that holds all found references as (to, from) pairs
        /// where key is the name of the table pointed to and value is the name of the table doing the pointing.
        /// </summary>
        public MultiHashMap<FullTableName, FullTableName, HashSet<FullTableName>> FindReferences()
        {
            // Values are gathered in a HashSet per referenced table, so a pair found through
            // several attributes is stored once. Example: tables A and B in one topic, each with a
            // reference to C, give key C with the set {A, B}.
            MultiHashMap<FullTableName, FullTableName, HashSet<FullTableName>> referencesMap = new MultiHashMap<FullTableName, FullTableName, HashSet<FullTableName>>(ContainerManipulators.HashSetManipulator<FullTableName>.Instance);

            foreach (Topic topic in topics)
            {
                foreach (Table table in topic.Tables)
                {
                    // Only each table's direct attributes are inspected. Nested container
                    // attributes appear here as the derived tables that Topic.Add creates.
                    foreach (Attribute attribute in table.Attributes)
                    {
                        TableReference tableReference = attribute.Type as TableReference;
                        if (tableReference != null)
                        {
                            // Every table reference must already be bound, as
                            // ResolveReferenceAttributes does; otherwise this throws
                            // InvalidOperationException.
                            if (!tableReference.IsResolved)
                            {
                                throw new InvalidOperationException();
                            }

                            referencesMap.PutValue(tableReference.Referenced.FullName, table.FullName);
                        }
                    }
                }
            }

            return referencesMap;
        }

        /// <summary>
        /// Walks every attribute of every table in every topic. The owning topic is passed along so
        /// that table references resolve only within that topic.
        /// </summary>
        internal void ResolveReferenceAttributes(Transfer transfer)
        {
            foreach (Topic topic in topics)
            {
                foreach (Table table in topic.Tables)
                {
                    foreach (Attribute attribute in table.Attributes)
                    {
                        // Resolve this attribute type and its attributes
                        ResolveAttributeType(attribute.Type, transfer, topic);
                    }
                }
            }
        }

        /// <summary>
        /// Binds one attribute type and everything nested in it. The domain check and the table
        /// check are independent, so one type is tested for both. The method then recurses into the
        /// point type and into the attributes of a container type, so the recursion depth follows
        /// the nesting depth.
        /// </summary>
        internal void ResolveAttributeType(AttributeType type, Transfer transfer, Topic topic)
        {
            DomainReference domainReference = type as DomainReference;
            if (domainReference != null)
            {
                string domainName = domainReference.ReferencedName;
                Domain foundDomain;
                // Search order is transfer, then this model, then the topic. The first hit wins,
                // so a transfer-level domain shadows a model or topic domain of the same name. If
                // none of the three has the name, DomainNotFoundException is thrown.
                if (!transfer.TryGetDomain(domainName, out foundDomain)
                    && !TryGetDomain(domainName, out foundDomain)
                    && !topic.TryGetDomain(domainName, out foundDomain))
                {
                    throw new DomainNotFoundException(domainReference.ReferencedName);
                }
                domainReference.Referenced = foundDomain;
            }

            TableReference tableReference = type as TableReference;
            if (tableReference != null)
            {
                string tableName = tableReference.ReferencedName;
                Table foundTable;
                // Table references are looked up only in the current topic; a table of another
                // topic is not found and raises TableNotFoundException.
                if (!topic.TryGetTable(tableName, out foundTable))
                {
                    throw new TableNotFoundException(tableReference.ReferencedName);
                }
                tableReference.Referenced = foundTable;
            }

            // The point type is resolved with the same transfer and topic, so domain references
            // inside it follow the same search order.
            AttributeType attrPoint = type.PointType;
            if (attrPoint != null)
            {
                ResolveAttributeType(attrPoint, transfer, topic);
            }

            // Attributes of a container type are resolved recursively, one call per attribute.
            IAttributeContainer attrCont = type as IAttributeContainer;
            if (attrCont != null)
            {
                foreach (Attribute attr in attrCont.Attributes)
                {
                    ResolveAttributeType(attr.Type, transfer, topic);
                }
            }
        }

        /// <summary>
        /// Creates Topobase domain tables for the model's enumeration domains, then lets each topic
        /// create its own structure. enumerationToNode is filled here and passed on to every topic,
        /// which hands it to table and attribute creation.
        /// </summary>
        internal void CreateTopobaseStructure(Mapping mapping, UpdateVersionNode versionNode, IDictionary<Enumeration, DomainTableNode> enumerationToNode)
        {
            // Create domains from enumerations.

            foreach (Domain domain in domains)
            {
                // Only domains whose type is an Enumeration produce a domain table; other domain
                // types are skipped.
                Enumeration enumeration = domain.Type as Enumeration;
                if (enumeration != null)
                {
                    string topobaseDomainName = domain.Name;
                    DomainMapping domainMapping;
                    // Model-level domains are looked up in the top-level mapping. Topic domains
                    // are looked up through their topic's mapping instead.
                    if (mapping.TryGetValue(topobaseDomainName, out domainMapping))
                    {
                        // Take mapped name.
                        topobaseDomainName = domainMapping.TopobaseName;
                    }

                    DomainTableNode domainTable = enumeration.CreateTopobaseDomain(mapping, topobaseDomainName, domain.Name, versionNode);

                    enumerationToNode.Add(enumeration, domainTable);
                }
            }


            // Topics run after the model domains, so enumerations from model domains are already
            // in enumerationToNode when topic tables are created.
            foreach (Topic topic in topics)
            {
                topic.CreateTopobaseStructure(mapping, versionNode, enumerationToNode);
            }
        }

        #endregion      // Internal Methods

        #region Validation

        /// <summary>
        /// Valides the names to be valide table names. Returns a list of table names that violated a validation rule.
        /// </summary>
        internal List<string> ValidateNames(Mapping mapping)
        {
            // Concatenates the violations of all topics in topic order; model-level domains are
            // not checked here.
            List<string> wrongtables = new List<string>();
            foreach (Topic topic in topics)
            {
                wrongtables.AddRange(topic.ValidateNames(mapping));
            }

            return wrongtables;
        }

        #endregion

        #region ILI

        /// <summary>
        /// Writes "MODEL name", an optional DOMAIN block, each topic preceded by a blank line, and
        /// finally "END name.". Example: a model "M" with no domains or topics gives just "MODEL M"
        /// and "END M." at the same indent.
        /// </summary>
        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Indent(sb, indention, level);
            sb.Append("MODEL ");
            sb.AppendLine(name);

            if (withComments)
            {
                AddCommentsToIli(sb, indention, level);
            }

            // The DOMAIN keyword is written only when there is at least one domain; the domains
            // themselves go one level deeper.
            if (domains.Count != 0)
            {
                sb.AppendLine();

                Indent(sb, indention, level);
                sb.AppendLine("DOMAIN");

                foreach (Domain value in domains)
                {
                    value.ToILI(sb, indention, level + 1, withComments);
                }
            }

            if (topics.Count != 0)
            {
                foreach (Topic value in topics)
                {
                    sb.AppendLine();
                    value.ToILI(sb, indention, level + 1, withComments);
                }
            }

            Indent(sb, indention, level);
            sb.Append("END ");
            sb.Append(name);
            sb.AppendLine(".");
        }

        #endregion
    }

    /// <summary>
    /// A named attribute type with an optional flag, defined either at model level or at topic
    /// level.
    /// </summary>
    public class Domain : ILIBase
    {
        private AttributeType type;

        private String name;

        private bool isOptional;

        /// <summary>
        /// Both constructors reject a null name or type; this one sets isOptional to false.
        /// </summary>
        public Domain(String name, AttributeType type)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            this.name = name;
            this.type = type;
            this.isOptional = false;
        }

        public Domain(String name, AttributeType type, bool isOptional)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            this.name = name;
            this.type = type;
            this.isOptional = isOptional;
        }

        public String Name
        {
            get
            {
                return name;
            }
        }

        public AttributeType Type
        {
            get
            {
                return type;
            }
        }

        public bool IsOptional
        {
            get
            {
                return isOptional;
            }
        }

        #region Overrides

        #region ILI
        /// <summary>
        /// Writes "name = [OPTIONAL ]type;" on one line. The type is appended inline after the
        /// equals sign with the level passed negated. Comments, when requested, follow the
        /// semicolon line.
        /// </summary>
        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Indent(sb, indention, level);
            sb.Append(name);
            sb.Append(" = ");

            if (isOptional)
            {
                sb.Append("OPTIONAL ");
            }

            type.ToILI(sb, indention, -level, withComments);

            sb.AppendLine(";");

            if (withComments)
            {
                AddCommentsToIli(sb, indention, level);
            }
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Like the other exception types below, this formats a resource message with the offending
    /// name as its argument.
    /// </summary>
    public class DuplicateDomainException : ParsingException
    {
        internal DuplicateDomainException(string domainName)
            : base(String.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.FoundDuplicateDomain, domainName))
        { }
    }

    public class MinLargerThanMaxException : ParsingException
    {
        internal MinLargerThanMaxException()
            : base(BELDERIX.IM.CH.InterlisImport.Properties.Resources.MinLargerThanMaxInLocation)
        { }
    }

    public class DuplicateEnumerationValueException : ParsingException
    {
        internal DuplicateEnumerationValueException(string value)
            : base(string.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.FoundDuplicateEnumeratioValue, value))
        { }
    }

    public class DuplicateTopicException : ParsingException
    {
        internal DuplicateTopicException(string topicName)
            : base(String.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.FoundDuplicateTopic, topicName))
        { }
    }

    public class DuplicateTableException : ParsingException
    {
        internal DuplicateTableException(String tableName)
            : base(String.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.FoundDuplicateTable, tableName))
        { }
    }

    public class DuplicateAttributeInIdentificationException : ParsingException
    {
        internal DuplicateAttributeInIdentificationException(string value)
            : base(string.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.FoundDuplicateAttributeInIdentification, value))
        { }
    }

    public class DomainNotFoundException : ParsingException
    {
        internal DomainNotFoundException(string name)
            : base(String.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.DomainNotFound, name))
        { }
    }

    public class TableNotFoundException : ParsingException
    {
        internal TableNotFoundException(string name)
            : base(String.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.TableNotFound, name))
        { }
    }

    public class AttributeNotFoundException : ParsingException
    {
        internal AttributeNotFoundException(string name)
            : base(String.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.AttributeNotFound, name))
        { }
    }

    public class DuplicateAttributeException : ParsingException
    {
        internal DuplicateAttributeException(String attributeName, string tableName)
            : base(String.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.FoundDuplicateAttributeInTable, attributeName, tableName))
        { }
    }

    public class DuplicateLineAttributeException : ParsingException
    {
        internal DuplicateLineAttributeException(string attributeName)
            : base(string.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.FoundDuplicateLineAttribute, attributeName))
        { }
    }

    public class DuplicateViewException : ParsingException
    {
        internal DuplicateViewException(string viewName)
            : base(string.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.FoundDuplicateView, viewName))
        { }
    }

    #region Identifications

    /// <summary>
    /// A set of Identification values kept in an AVL tree ordered by Identification.Comparer. The
    /// tree's byte value carries nothing; Add always stores 0. Enumeration, CopyTo and ToILI
    /// therefore follow the comparer's order, not insertion order.
    /// </summary>
    public class Identifications : ILIBase, ICollection<Identification>
    {
        private AVLTree<Identification, byte> identifications;

        public Identifications()
        {
            this.identifications = new AVLTree<Identification, byte>(Identification.Comparer.Instance);
        }

        #region ICollection<Identification> Members

        [DelegationMethod] // DRX_ICollection_Add(Identification)
        public void Add(Identification item)
        {
            identifications.Add(item, 0);
        }

        [DelegationMethod] // DRX_ICollection_Clear
        public void Clear()
        {
            identifications.Clear();
        }

        [DelegationMethod] // DRX_ICollection_Contains(Identification)
        public bool Contains(Identification item)
        {
            return identifications.ContainsKey(item);
        }

        [DelegationMethod] // DRX_ICollection_CopyTo(Identification[],Int32)
        public void CopyTo(Identification[] array, int arrayIndex)
        {
            // Copies the keys in comparer order into array, starting at arrayIndex.
            identifications.Keys.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                return identifications.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        [DelegationMethod] // DRX_ICollection_Remove(Identification)
        public bool Remove(Identification item)
        {
            return identifications.Remove(item);
        }

        #endregion

        #region IEnumerable<Identification> Members

        [DelegationMethod] // DRX_IEnumerable_GetEnumerator
        public IEnumerator<Identification> GetEnumerator()
        {
            // Enumerates the tree's keys, which yields the identifications in sorted order.
            return identifications.Keys.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region ILI

        /// <summary>
        /// The indent is written before the emptiness check, so "IDENT" and "NO IDENT" both start
        /// at this level. Each identification is written one level deeper.
        /// </summary>
        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Indent(sb, indention, level);
            if (identifications.Count != 0)
            {
                sb.AppendLine("IDENT");

                if (withComments)
                {
                    AddCommentsToIli(sb, indention, level);
                }

                foreach (Identification identification in identifications.Keys)
                {
                    identification.ToILI(sb, indention, level + 1, withComments);
                }
            }
            else
            {
                sb.AppendLine("NO IDENT");

                if (withComments)
                {
                    AddCommentsToIli(sb, indention, level);
                }
            }
        }

        #endregion
    }

    #endregion      // Identifications

    /// <summary>
    /// A topic: named domains and tables, each with a case-sensitive name index and an
    /// insertion-ordered list. It also implements ITopic for the mapping layer.
    /// </summary>
    public class Topic : ILIBase, ITopic
    {
        private string name;

        private AVLTree<string, LinkedList<Domain>.Node> domainMapping;

        private LinkedList<Domain> domains;

        private AVLTree<string, LinkedList<Table>.Node> tableMapping;

        private LinkedList<Table> tables;

        public Topic(String name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            this.name = name;

            this.domains = new LinkedList<Domain>();
            this.domainMapping = new AVLTree<string, LinkedList<Domain>.Node>(StringComparer.InvariantCulture);

            this.tableMapping = new AVLTree<string, LinkedList<Table>.Node>(StringComparer.InvariantCulture);
            this.tables = new LinkedList<Table>();
        }

        public String Name
        {
            get
            {
                return name;
            }
        }

        public void Add(Domain domain)
        {
            LinkedList<Domain>.Node node = new LinkedList<Domain>.Node(domain);

            if (!this.domainMapping.Put(domain.Name, node))
            {
                // A domain with this name has already been added
                throw new DuplicateDomainException(domain.Name);
            }

            node.InsertAsTail(this.domains);
        }

        public ICollection<Domain> Domains
        {
            get
            {
                return this.domains;
            }
        }

        public bool TryGetDomain(string name, out Domain domain)
        {
            LinkedList<Domain>.Node node;

            if (this.domainMapping.TryGetValue(name, out node))
            {
                domain = node.Item;
                return true;
            }

            domain = null;
            return false;
        }

        /// <summary>
        /// Registers the table and then derives one extra table for each attribute whose type is an
        /// attribute container. The derived table is named "&lt;table&gt;_&lt;attribute&gt;" in
        /// this topic and passes the owning table as its parent. It is added through this same
        /// method, so containers nested inside it cascade. A name clash with an existing table
        /// throws DuplicateTableException.
        /// </summary>
        public void Add(Table table)
        {
            LinkedList<Table>.Node node = new LinkedList<Table>.Node(table);

            if (!this.tableMapping.Put(table.Name, node))
            {
                // A table with this name has already been added
                throw new DuplicateTableException(table.Name);
            }

            node.InsertAsTail(this.tables);

            foreach (Attribute attribute in table.Attributes)
            {
                IAttributeContainer attrCont = attribute.Type as IAttributeContainer;
                if (attrCont != null)
                {
                    // A surface is a Surface that is not an AreaPartition. It is virtual only when
                    // it has no attributes. Example: table "Parcel" with a Surface attribute
                    // "Geometry" that has no attributes yields "Parcel_Geometry" with isSurface
                    // and isVirtual both true.
                    bool isSurface = attribute.Type is Surface && !(attribute.Type is AreaPartition);
                    bool isVirtual = isSurface && attrCont.Attributes.Count == 0;
                    Table newTable = new Table(new FullTableName(Name, string.Format("{0}_{1}", table.Name, attribute.Name)), table, isSurface, isVirtual);

                    foreach (Attribute attr in attrCont.Attributes)
                    {
                        newTable.Attributes.Add(attr);
                    }

                    // The derived table always gets a non-null Identifications, which stays empty
                    // when the container has none.
                    newTable.Identifications = new Identifications();
                    if (attrCont.Identifications != null)
                    {
                        foreach (Identification ident in attrCont.Identifications)
                        {
                            newTable.Identifications.Add(ident);
                        }
                    }

                    // Recursive call: the derived table's copied attributes are scanned in turn,
                    // and any container among them produces a further derived table.
                    this.Add(newTable);
                }
            }
        }

        public ICollection<Table> Tables
        {
            get
            {
                return this.tables;
            }
        }

        /// <summary>
        /// Exact, case-sensitive lookup; on a miss the out value is null and the result is false.
        /// </summary>
        public bool TryGetTable(string name, out Table table)
        {
            LinkedList<Table>.Node node;

            if (this.tableMapping.TryGetValue(name, out node))
            {
                table = node.Item;
                return true;
            }

            table = null;
            return false;
        }

        #region Internal Methods

        /// <summary>
        /// Builds this topic in versionNode in this order: the topic node, domain tables for
        /// enumeration domains and enumeration attributes, feature classes for non-virtual tables
        /// with parents before children, and finally attributes. Mapped Topobase names replace
        /// INTERLIS names wherever the mapping has an entry.
        /// </summary>
        internal void CreateTopobaseStructure(Mapping mapping, UpdateVersionNode versionNode, IDictionary<Enumeration, DomainTableNode> enumerationToNode)
        {
            // Create the topic.
            string topobaseTopicName = name;

            TopicMapping topicMapping;
            if (mapping.TryGetValue(topobaseTopicName, out topicMapping))
            {
                // Take mapped name.
                topobaseTopicName = topicMapping.TopobaseName;
            }
            TopicNode topicNode = null;

            // Matching is case-insensitive and the loop does not stop at a hit, so if several
            // nodes match, the last one is used. A new node is added only when none matches.
            foreach (TopicNode topicNodeSearch in versionNode.Topics)
            {
                if (StringComparer.InvariantCultureIgnoreCase.Equals(topobaseTopicName, topicNodeSearch.Name))
                {
                    topicNode = topicNodeSearch;
                }
            }
            if (topicNode == null)
            {
                topicNode = new TopicNode();
                topicNode.Name = topobaseTopicName;
                versionNode.Topics.Add(topicNode);
            }

            // The caption gets the INTERLIS name even when the node was found under a mapped name.
            topicNode.Caption.Text = name;

            // Create the topobase domains from the enumerations.

            foreach (Domain domain in domains)
            {
                Enumeration enumeration = domain.Type as Enumeration;
                if (enumeration != null)
                {
                    string topobaseDomainName = domain.Name;
                    DomainMapping domainMapping;
                    // Domain renames are read only from this topic's mapping; without a topic
                    // mapping the INTERLIS name is kept.
                    if (topicMapping != null && topicMapping.TryGetValue(topobaseDomainName, out domainMapping))
                    {
                        // Take mapped name.
                        topobaseDomainName = domainMapping.TopobaseName;
                    }

                    DomainTableNode domainTable = enumeration.CreateTopobaseDomain(mapping, topobaseDomainName, domain.Name, versionNode);

                    enumerationToNode.Add(enumeration, domainTable);
                }
            }

            foreach (Table table in this.tables)
            {
                if (!table.IsVirtual)
                {
                    foreach (Attribute attribute in table.Attributes)
                    {
                        // Each enumeration-typed attribute of a non-virtual table gets its own
                        // domain table, named after the attribute unless the table's mapping
                        // renames it. Example: attribute "Status" in table "Road" gives domain
                        // "Status" unless Road's mapping maps "Status".
                        if (attribute.Type is Enumeration)
                        {
                            string topobaseDomainName = attribute.Name;

                            TableMapping tableMapping;
                            if (topicMapping != null && topicMapping.TryGetValue(table.Name, out tableMapping))
                            {
                                DomainMapping domainMapping;
                                if (tableMapping.TryGetValue(topobaseDomainName, out domainMapping))
                                {
                                    // Take mapped name.
                                    topobaseDomainName = domainMapping.TopobaseName;
                                }
                            }
                            Enumeration enumeration = (Enumeration)attribute.Type;

                            DomainTableNode domainTable = enumeration.CreateTopobaseDomain(mapping, topobaseDomainName, attribute.Name, versionNode);

                            enumerationToNode.Add(enumeration, domainTable);
                        }
                    }
                }
            }

            // Virtual tables get no feature class; only the others enter the creation passes.
            List<Table> tablesToCreate = new List<Table>();
            foreach (Table table in this.tables)
            {
                if (!table.IsVirtual)
                {
                    tablesToCreate.Add(table);
                }
            }

            // Create the tables. Try to preserve a hierarchy.
            List<KeyValuePair<Table, FeatureClassNode>> createdTables = new List<KeyValuePair<Table, FeatureClassNode>>();
            // Each pass creates the tables whose parent feature class already exists in this topic
            // node and defers the rest. A deferred table is retried once its parent's node is in
            // topicNode.FeatureClasses. Example: [Child (parent Base), Base] creates Base in the
            // first pass and Child in the second.
            do
            {
                List<Table> tablesStillToCreate = new List<Table>();

                foreach (Table table in tablesToCreate)
                {
                    TableMapping tableMapping = null;
                    if (topicMapping != null)
                    {
                        topicMapping.TryGetValue(table.Name, out tableMapping);
                    }
                    string parentName = null;
                    // An explicit parent from the mapping takes precedence over the INTERLIS
                    // parent table.
                    if (tableMapping != null && tableMapping.HasExplicitParent)
                    {
                        parentName = tableMapping.ExplicitParentName;
                    }
                    else if (table.ParentTable != null)
                    {
                        parentName = table.ParentTable.Name;
                    }

                    FeatureClassNode parentTable = null;
                    if (parentName != null)
                    {
                        TableMapping parentNameMapping;
                        // The parent name is translated into its Topobase name, because existing
                        // feature classes are matched by their mapped names.
                        if (topicMapping != null && topicMapping.TryGetValue(parentName, out parentNameMapping))
                        {
                            parentName = parentNameMapping.TopobaseName;
                        }

                        // Find the parent. Check first is the parent is in the same topic.
                        foreach (FeatureClassNode existingFeatureClass in topicNode.FeatureClasses)
                        {
                            if (StringComparer.InvariantCultureIgnoreCase.Equals(parentName, existingFeatureClass.Name))
                            {
                                parentTable = existingFeatureClass;
                                break;
                            }
                        }
                        if (parentTable == null)
                        {
                            // Still not found. Mayby later.
                            tablesStillToCreate.Add(table);
                            continue;
                        }
                    }

                    string topobaseTableName = table.Name;
                    TableMapping tableMappingForName;
                    if (topicMapping != null && topicMapping.TryGetValue(topobaseTableName, out tableMappingForName))
                    {
                        // Use mapped name.
                        topobaseTableName = tableMappingForName.TopobaseName;
                    }

                    FeatureClassNode featureClass = table.CreateTable(mapping, topobaseTableName, versionNode.GetAllFeatureClassNodes(), topicNode, parentTable, enumerationToNode);

                    // Keep the table for later so the attributes can be created.
                    createdTables.Add(new KeyValuePair<Table, FeatureClassNode>(table, featureClass));
                }

                // If a pass creates nothing, the remaining parents can never appear, so the method
                // throws InvalidOperationException instead of looping forever.
                if (tablesStillToCreate.Count == tablesToCreate.Count)
                {
                    // This should not happen because the parens don't create loops.
                    throw new InvalidOperationException();
                }

                tablesToCreate = tablesStillToCreate;
            } while (tablesToCreate.Count != 0);

            // Create the attributes.

            foreach (KeyValuePair<Table, FeatureClassNode> createdTable in createdTables)
            {
                createdTable.Key.CreateAttributes(mapping, createdTable.Value, enumerationToNode);
            }
        }

        #endregion      // Internal Methods

        #region Validation

        // Validates the names to be valide table names. Returns a list of table names that violated a validation rule.
        internal List<string> ValidateNames(Mapping mapping)
        {
            // Validates the Topobase name of each non-virtual table and records each violation as
            // "topic.table: message", using mapped names where present. Identical messages are
            // kept once, and each table's own ValidateNames results are appended after its
            // table-name check. Example: topic mapped to "T1" and table "Road" give "T1.Road: "
            // followed by the validation message.
            List<string> wrongtables = new List<string>();
            TopicMapping topicMapping;
            mapping.TryGetValue(this.Name, out topicMapping);
            string topicName = topicMapping != null ? topicMapping.TopobaseName : this.Name;

            foreach (Table table in this.tables)
            {
                if (!table.IsVirtual)
                {
                    string tableName = table.Name;
                    TableMapping tableMapping;
                    if (topicMapping != null &&
                        topicMapping.TryGetValue(tableName, out tableMapping))
                    {
                        // take the sanitized name
                        tableName = tableMapping.TopobaseName;
                    }
                    // Validate for table name
                    ValidationExceptions exs = null;
                    ValidationFactory.Instance.Validate(tableName, ValidationTarget.Table, ref exs);
                    if (exs.Exceptions != null && exs.Exceptions.Count > 0)
                    {
                        foreach (ValidationException exv in exs.Exceptions)
                        {
                            // The same text can arise more than once, so it is added only when not
                            // already in the list.
                            if (!wrongtables.Contains(topicName + "." + tableName + ": " + exv.Message))
                            {
                                wrongtables.Add(topicName + "." + tableName + ": " + exv.Message);
                            }
                        }
                    } 
                    wrongtables.AddRange(table.ValidateNames(mapping));
                }
            }
            return wrongtables;
        }

        #endregion

        #region ILI

        /// <summary>
        /// Writes "TOPIC name =", an optional DOMAIN block, then only tables without a parent
        /// table, each preceded by a blank line, and closes with a blank line and "END name.".
        /// </summary>
        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Indent(sb, indention, level);
            sb.Append("TOPIC ");
            sb.Append(name);
            sb.AppendLine(" =");

            if (withComments)
            {
                AddCommentsToIli(sb, indention, level);
            }

            if (domains.Count != 0)
            {
                sb.AppendLine();

                Indent(sb, indention, level);
                sb.AppendLine("DOMAIN");

                foreach (Domain value in domains)
                {
                    value.ToILI(sb, indention, level + 1, withComments);
                }
            }

            if (tables.Count != 0)
            {
                foreach (Table value in tables)
                {
                    // Tables that have a parent table are not written at this level.
                    if (value.ParentTable == null)
                    {
                        sb.AppendLine();
                        value.ToILI(sb, indention, level + 1, withComments);
                    }
                }
            }

            sb.AppendLine();
            Indent(sb, indention, level);
            sb.Append("END ");
            sb.Append(name);
            sb.AppendLine(".");
        }

        #endregion

        #region ITopic Members

        string ITopic.Name
        {
            get { return name; }
        }

        /// <summary>
        /// Exposes only enumeration domains, each wrapped in a DomainForMapping under the domain's
        /// name. The iterator is lazy, so it reflects the domains present when it is enumerated.
        /// </summary>
        IEnumerable<IDomain> ITopic.Domains
        {
            get
            {
                foreach (Domain domain in domains)
                {
                    AttributeType type = domain.Type;
                    if (type is Enumeration)
                    {
                        yield return new Enumeration.DomainForMapping(domain.Name, ((Enumeration)type));
                    }
                }
            }
        }

        /// <summary>
        /// Only root tables that are not virtual are exposed; derived and virtual tables are hidden
        /// from the mapping layer.
        /// </summary>
        IEnumerable<ITable> ITopic.Tables
        {
            get
            {
                foreach (Table table in tables)
                {
                    if (table.ParentTable == null && !table.IsVirtual) 
                    {
                        yield return table;
                    }
                }
            }
        }

        /// <summary>
        /// Topics are not nested, so this is always an empty sequence.
        /// </summary>
        IEnumerable<ITopic> ITopic.Topics
        {
            get
            {
                yield break;
            }
        }

        #endregion
    }
}
