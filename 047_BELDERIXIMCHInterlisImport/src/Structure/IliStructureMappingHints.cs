using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Update.Xml;

using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
using BELDERIX.IM.CH.InterlisImport.Mapper;

namespace BELDERIX.IM.CH.InterlisImport.Structure
{
    /// <summary>
    /// Represents additional mapping hints. The standard rule for generating FDO table and appropriate attribute names from
    /// the INTERLIS description will be overridden.
    /// </summary>
    internal class IliStructureMappingHints : MappingHints
    {
        /// <summary>
        /// The document to work on.
        /// </summary>
        private Document document;

        /// <summary>
        /// Information about the INTERLIS file.
        /// </summary>
        private Transfer transfer;

        /// <summary>
        /// description of the document structure.
        /// </summary>
        private UpdateVersionNode versionNode;

        /// <summary>
        /// Indicates tables described in an INTERLIS file and which generate label features.
        /// </summary>
        private HashMap<FullTableName, KeyValuePair<string, string>> labelTables =
            new HashMap<FullTableName, KeyValuePair<string, string>>();

        /// <summary>
        /// Maps from a table to the attributes identified as implicitly created by the standard ... should there
        /// be explicitely defined attributes with same fame, they will override the implicit attributes (the first array of
        /// names).
        /// </summary>
        private HashMap<FullTableName, KeyValuePair<string[], string[]>> labelAttributes = new HashMap<FullTableName, KeyValuePair<string[], string[]>>();

        /// <summary>
        /// Regular expression to retrieve the constant number part from a textual domain like
        /// DOMAIN Foo = CH1903.COORD2.C9|0.0|0.0|+99744|-98529 "Expert man-made figure or object with 5 digits";
        /// to use as default value.
        /// </summary>
        private Regex defaultValueRx = new Regex(@"\s*\S+\s*=\s*(\S+)\s*");

        /// <summary>
        /// Creates a new <c>IliStructureMappingHints</c>.
        /// </summary>
        /// <param name="document">the document where attributes and tables should be created.</param>
        /// <param name="transfer">information about the Ili file.</param>
        /// <param name="versionNode">description of the document structure.</param>
        public IliStructureMappingHints(Document document, Transfer transfer, UpdateVersionNode versionNode)
        {
            if (document == null) throw new ArgumentNullException("document");
            if (transfer == null) throw new ArgumentNullException("transfer");

            this.document = document;
            this.transfer = transfer;
            this.versionNode = versionNode;

            // The two arrays are matched by position: the name found at an index in the original
            // array is replaced by the name at the same index.
            string[] originalAttr = new string[5];            // constant should correspond to next one
            // 0 is the reference, 1 the angle, 2 the horizontal alignment, 3 the vertical
            // alignment and 4 the point; the bit flags below follow the same order as 1, 2, 4, 8
            // and 16.
            string[] replacedAttr = new string[] { "FID_PARENT", "ORIENTATION", "HORIZONTAL_ALIGNMENT", "VERTICAL_ALIGNMENT", "GEOM" };     // constant should correspond to the previous one

            // first, find tables which have exactly the five attributes: a reference to another table, and angle, horizontal, and
            // vertical alignment, and a point. These would be existing labels which will correspond to our tables anyway.
            foreach (Topic topic in transfer.Model.Topics)
            {
                foreach (Table table in topic.Tables)
                {
                    int refCount = 0;
                    int paramCount = 0;
                    Table labeledTable = null;
                    foreach (BELDERIX.IM.CH.InterlisImport.ILI.Attribute attribute in table.Attributes)
                    {
                        AttributeType at = attribute.Type;

                        // Chains of domain references are followed until a concrete type is
                        // reached, so a domain that aliases an angle still counts as an angle.
                        while (at is DomainReference)
                        {
                            at = ((DomainReference)at).Referenced.Type;
                        }

                        if (at is TableReference)
                        {
                            labeledTable = ((TableReference)at).Referenced;
                            // The flags are ORed, so a second attribute of the same kind sets no
                            // new bit but still raises paramCount and overwrites the stored name.
                            refCount |= 1;
                            originalAttr[0] = attribute.Name;
                        }
                        else if (at is Angle)
                        {
                            refCount |= 2;
                            originalAttr[1] = attribute.Name;
                        }
                        else if (at is HorizAlignment)
                        {
                            refCount |= 4;
                            originalAttr[2] = attribute.Name;
                        }
                        else if (at is VertAlignment)
                        {
                            refCount |= 8;
                            originalAttr[3] = attribute.Name;
                        }
                        else if ((at is Coord2D) || (at is Coord3D))
                        {
                            refCount |= 16;
                            originalAttr[4] = attribute.Name;
                        }
                        else
                        {
                            // Attributes of any other type are skipped and add nothing to
                            // paramCount.
                            continue;
                        }
                        paramCount++;
                    } // foreach attributes

                    // All five bits set (31) together with exactly five matching attributes means
                    // one of each kind. For example, two angles would give paramCount 6, and the
                    // table is not taken as a label table.
                    if (refCount == 31 && paramCount == 5)
                    {
                        // see if we can find a hint which textual attribute carries the label ...
                        string to = GuessLabeledAttribute(labeledTable);

                        // remember so that we can fake the label creation at table/attribute level
                        labelTables.Add(table.FullName, new KeyValuePair<string, string>(labeledTable.Name, to));
                        // The array is reused across tables, so each entry keeps its own copy.
                        string[] from = (string[])originalAttr.Clone();
                        labelAttributes.Add(table.FullName, new KeyValuePair<string[], string[]>(from, replacedAttr));
                    }
                }
            }      // foreach Topic
        } // CTOR

        /// <summary>
        /// Gets the forbidden topic names.
        /// </summary>
        protected internal override Autodesk.Map.IM.Collections.Generic.HashSet<string> GetForbiddenTopicNames()
        {
            Autodesk.Map.IM.Collections.Generic.HashSet<string> forbidden = base.GetForbiddenTopicNames();

            // Every existing topic name, nested ones included, is forbidden so that new topics do
            // not collide with it.
            foreach (TopicNode topic in versionNode.Topics)
            {
                AddTopicName(forbidden, topic);
            }

            return forbidden;
        }

        /// <summary>
        /// Adds a nested topic node's name to a set of names.
        /// </summary>
        /// <param name="set">the names set to add to</param>
        /// <param name="topic">the topic node</param>
        private void AddTopicName(Autodesk.Map.IM.Collections.Generic.HashSet<string> set, TopicNode topic)
        {
            set.Put(topic.Name);
            foreach (TopicNode nested in topic.Topics)
            {
                AddTopicName(set, nested);
            }
        }

        /// <summary>
        /// Gets the forbidden table names.
        /// </summary>
        protected internal override Autodesk.Map.IM.Collections.Generic.HashSet<string> GetForbiddenTableNames()
        {
            Autodesk.Map.IM.Collections.Generic.HashSet<string> forbidden = base.GetForbiddenTableNames();

            foreach (FeatureClassNode fc in versionNode.GetAllFeatureClassNodes())
            {
                forbidden.Put(fc.Name);
            }
            foreach (DomainTableNode domain in versionNode.DomainTables)
            {
                // Domain tables are created under their name plus the _TBD suffix, so it is the
                // suffixed name that must stay unused.
                forbidden.Put(domain.Name + "_TBD");        // we append TBD to domain tables to create the domain tables to avoid duplicates.
            }
            foreach (TableNode table in versionNode.Tables)
            {
                forbidden.Put(table.Name);
            }

            return forbidden;
        }

        /// <summary>
        /// Gets the forbidden attribute names for tables. Generally, for INTERLIS tables any attribute name may be entered into
        /// an INTERLIS description. However, since we will create some of them implicitly anyway, we need to make sure that no collision occurs.
        /// </summary>
        /// <param name="table">the table which will receive the attributes.</param>
        /// <returns>the forbidden names.</returns>
        protected internal override Autodesk.Map.IM.Collections.Generic.HashSet<string> GetForbiddenAttributeNames(TableInfo table)
        {
            Autodesk.Map.IM.Collections.Generic.HashSet<string> forbidden = base.GetForbiddenAttributeNames(table);
            // IMPORT_ID is reserved on every table, so an attribute from the model may not take
            // that name.
            forbidden.Put("IMPORT_ID");
            return forbidden;
        }

        /// <summary>
        /// Gets the parent name and the label attribute.
        /// </summary>
        /// <param name="table">the table for which to retrieve the parent and the label attribute</param>
        /// <param name="parentName">the parent name to fill in, output.</param>
        /// <param name="labelAttribute">the label attribute, output.</param>
        protected internal override bool GetParentAndLabel(TableInfo table, out string parentName, out string labelAttribute)
        {
            FullTableName name = new FullTableName(table.ParentTopic.Topic.Name, table.Table.Name);

            KeyValuePair<string, string> target;
            // A label table gets its parent and its label attribute from the values recorded in
            // the constructor, not from the default rule.
            if (labelTables.TryGetValue(name, out target))
            {
                parentName = target.Key;
                labelAttribute = target.Value;

                return true;
            }
            return base.GetParentAndLabel(table, out parentName, out labelAttribute);
        }

        /// <summary>
        /// Gets the name of a table. The name can be overridden if explicit hints are available. Otherwise, the standard mechanism is applied.
        /// </summary>
        /// <param name="table">the tableInfo.</param>
        /// <param name="priority">the priority of the mapping</param>
        /// <returns>a name for the table.</returns>
        protected internal override string GetTableName(TableInfo table, out int priority)
        {
            FullTableName fullName = new FullTableName(table.ParentTopic.Topic.Name, table.Table.Name);

            KeyValuePair<string, string> target;
            if (labelTables.TryGetValue(fullName, out target))
            {
                string name = target.Key;

                // The parent name is cut to 21 characters, so with the _TBL suffix the result is
                // at most 25 characters.
                if (name.Length > 21)
                {
                    name = name.Substring(0, 21);
                }
                // Priority 0 is given to this name and to the label attribute names below.
                priority = 0;               // we need to take the statemant from the ili file.
                return string.Format("{0}_TBL", name);
            }
            return base.GetTableName(table, out priority);
        }

        /// <summary>
        /// Gets the name of an attribute. The name can be overridden if explicit hints are available. Otherwise the standard mechanism is applied.
        /// </summary>
        /// <param name="table">the referring table</param>
        /// <param name="attribute">the attribute</param>
        /// <returns>the name of the attribute.</returns>
        /// <param name="priority">the priority of the mapping</param>
        protected internal override string GetAttributeName(TableInfo table, IAttribute attribute, out int priority)
        {
            // check if we have specified replacement names for label attributes.
            FullTableName fullTable = new FullTableName(table.ParentTopic.Topic.Name, table.Table.Name);

            KeyValuePair<string[], string[]> target;
            if (labelAttributes.TryGetValue(fullTable, out target))
            {
                // The name match ignores case, so an attribute named "orientation" in the model
                // still maps to the fixed name.
                int index = IndexOf(target.Key, attribute.Name);
                if (index >= 0)
                {
                    priority = 0;       // always replace name from mandatory structure.
                    return target.Value[index];
                }
            }

            // Every geometry gets the fixed geometry name. Line gets priority 10, Area gets 5 and any
            // other geometry gets 0; a plain value keeps the default rule.
            if (attribute.Type != Autodesk.Map.IM.Data.FeatureClassType.None)     // override ili geometry attribute using fixed geometry name
            {
                if (attribute.Type == Autodesk.Map.IM.Data.FeatureClassType.Line)
                {
                    priority = 10;
                }
                else if (attribute.Type == Autodesk.Map.IM.Data.FeatureClassType.Area)
                {
                    priority = 5;
                }
                else
                {
                    priority = 0;
                }

                return MappingCreator.GeomAttributeName;
            }

            return base.GetAttributeName(table, attribute, out priority);
        }

        /// <summary>
        /// Gets the index of an element within an array, or -1 if the element could not be found. Note that this function performs a case-INsensitive
        /// search.
        /// </summary>
        /// <param name="array">the array to search.</param>
        /// <param name="element">the elemnt to search.</param>
        /// <returns>the index, or <c>-1</c>.</returns>
        private int IndexOf(string[] array, string element)
        {
            for (int i = 0; i < array.Length; i++)
            {
                // The culture-invariant, case-insensitive comparison makes the match the same on
                // every machine culture.
                if (StringComparer.InvariantCultureIgnoreCase.Equals(array[i], element)) return i;
            }
            return -1;
        }

        /// <summary>
        /// Gets the default value for an attribute.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="attribute"></param>
        /// <returns></returns>
        protected internal override string GetDefaultValue(TableInfo table, IAttribute attribute)
        {
            return base.GetDefaultValue(table, attribute);
        }

        /// <summary>
        /// Adds comments of an item.
        /// </summary>
        /// <param name="item">the item</param>
        /// <param name="comments">the comment list to extend</param>
        void AddComments(ILIBase item, List<string> comments)
        {
            if (item.HasComments)
            {
                foreach (KeyValuePair<ILIBase.CommentType, string> prop in item.Comments)
                {
                    if (prop.Value != null)
                    {
                        comments.Add(prop.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Tries to guess which textual attribute, if any, of a table is used as label target.
        /// </summary>
        /// <param name="table">the table</param>
        /// <returns>the name of the attribute, or "FID" if no such could be found.</returns>
        internal static string GuessLabeledAttribute(Table table)
        {
            // FID is returned when the table has no text attribute.
            string labelAttribute = "FID";
            foreach (BELDERIX.IM.CH.InterlisImport.ILI.Attribute attribute in table.Attributes)
            {
                AttributeType at = attribute.Type;
                while (at is DomainReference)
                {
                    at = ((DomainReference)at).Referenced.Type;
                }
                if (at is Text)
                {
                    bool hasSwisstopoStatement = false;
                    if (attribute.HasComments)
                    {
                        foreach (KeyValuePair<ILIBase.CommentType, string> comment in attribute.Comments)
                        {
                            // Every comment value is searched without a null check, unlike
                            // AddComments, which skips null values.
                            if (comment.Value.IndexOf("swisstopo", StringComparison.CurrentCultureIgnoreCase) >= 0)
                            {
                                hasSwisstopoStatement = true;
                                break;
                            }
                        }
                    }

                    // Each text attribute replaces the previous one, so without a swisstopo
                    // comment the last text attribute wins; the first one with such a comment
                    // stops the search.
                    labelAttribute = attribute.Name;
                    if (hasSwisstopoStatement) break;
                }
            }
            return labelAttribute;
        }
    }
}
