/*
 * Sorts the model's non-virtual tables into label tables and point tables by their feature class
 * type, and shows each group in its own list view in case-insensitive order. Moving selected
 * tables from one list to the other edits their table mappings and gives them a name taken from
 * hints built on an embedded base structure. It then rebuilds the whole mapping with
 * MappingCreator, with the moved tables marked as low priority. InitUI keeps a copy of the
 * mapping, and Reset restores that copy and rebuilds both lists from it.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;

using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
using BELDERIX.IM.CH.InterlisImport.Mapper;
using BELDERIX.IM.CH.InterlisImport.Properties;

using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Forms.WpfControls;
using Autodesk.Map.IM.Update.Xml;
using Autodesk.Map.IM.Data;
using Table = BELDERIX.IM.CH.InterlisImport.ILI.Table;
using Topic = BELDERIX.IM.CH.InterlisImport.ILI.Topic;

namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard.Pages
{
    public partial class ReviewLabelsAndPointsPage : BasePage
    {
        #region State
        /// <summary>
        /// Snapshot taken in InitUI. MoveToLabel_Click reads a table's earlier parent and label
        /// attribute from it, and Reset_Click clones it back.
        /// </summary>
        Mapping oldMapping;
        #endregion

        public InterlisStructureDataObject DataObject
        {
            get { return (InterlisStructureDataObject)DataContext; }
        }

        public override void InitUI()
        {
            Controller.HideButton("HelpButton");

            VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

            // Save settings in case we want to restore later.
            oldMapping = DataObject.Mapping.Clone();

            // Both lists are built from the mapping as it stands when the page opens.
            FillListViews();

        }

        private void MoveToPoint_Click(object sender, RoutedEventArgs e)
        {
            // Every selected item is resolved to its model topic and table before anything
            // changes. An unresolved name throws, with the mapping and the lists still untouched.
            // Collecting into a separate list also avoids changing lsvLabels.Items while
            // enumerating its SelectedItems.
            List<KeyValuePair<FullTableName, TableInfo>> parents = new List<KeyValuePair<FullTableName, TableInfo>>();


            foreach (FullTableName ftn in lsvLabels.SelectedItems)
            {
                Topic topic;
                if (!DataObject.InterlisStructure.Model.TryGetTopic(ftn.Topic, out topic))
                    throw new InvalidOperationException();

                Table table;
                if (!topic.TryGetTable(ftn.Table, out table))
                    throw new InvalidOperationException();

                TableInfo ti = new TableInfo(new TopicInfo(null, topic), null, table);
                parents.Add(new KeyValuePair<FullTableName, TableInfo>(ftn, ti));
            }


            // Reloads the embedded base structure on each click. Only its first update version is
            // used to build the naming hints.
            VersionGraph updateData =
                VersionGraph.Load(new System.IO.MemoryStream(Properties.Resources.ImportBaseStructure));
            MappingHints dummyHints = new IliStructureMappingHints(DataObject.Document, DataObject.InterlisStructure,
                updateData.UpdateVersions[0]);

            foreach (KeyValuePair<FullTableName, TableInfo> kvp in parents)
            {
                TableMapping parentMapping;
                // Tables without a mapping entry get one created inside the current mapping.
                if (!TryGetTableMap(kvp.Key.Topic, kvp.Key.Table, out parentMapping))
                    parentMapping = CreateTableMap(kvp.Key.Topic, kvp.Key.Table);

                // A point table has no label attribute, so the name is cleared. The idx output of
                // GetTableName is not used.
                parentMapping.LabelAttributeName = null;
                int idx;
                parentMapping.TopobaseName = dummyHints.GetTableName(kvp.Value, out idx);

                // Remove the parent from parent list
                lsvLabels.Items.Remove(kvp.Key);

                // Add the parent to point list
                int index = lsvPoints.Items.Count;  // default
                // Inserts before the first item that sorts after this one, which keeps the order
                // FillListViews produced. Example: with "A.Roads" and "A.Zones" listed, "A.Trees"
                // goes in at index 1. If no item sorts after it, it goes at the end.
                for (int i = 0; i < lsvPoints.Items.Count; i++)
                {
                    if (StringComparer.InvariantCultureIgnoreCase.Compare(
                        kvp.Key.ToString(), lsvPoints.Items[i].ToString()) < 0)
                    {
                        index = i;
                        break;
                    }
                }
                lsvPoints.Items.Insert(index, kvp.Key);
            }

            // Make sure these parents are selected in "point" list.
            lsvPoints.SelectedItems.Clear();
            foreach (KeyValuePair<FullTableName, TableInfo> kvp in parents)
            {
                lsvPoints.SelectedItems.Add(kvp.Key);
            }

            // "Deselect" the parents, so the mapper doesn't think we want to keep them.
            ExistingMappingHints hints = new ExistingMappingHints(DataObject.Mapping, dummyHints);
            foreach (KeyValuePair<FullTableName, TableInfo> kvp in parents)
            {
                hints.SetLowPriority(kvp.Value);
            }

            MappingCreator mc = new MappingCreator(DataObject.InterlisStructure, hints);
            // Replaces the mapping object on the data object; the edited one is not kept.
            DataObject.Mapping = mc.CreateDefaultMapping();
        }

        private void MoveToLabel_Click(object sender, RoutedEventArgs e)
        {
            List<KeyValuePair<FullTableName, TableInfo>> parents = new List<KeyValuePair<FullTableName, TableInfo>>();

            // Same two-pass approach as MoveToPoint_Click: resolve every selected name first,
            // throwing on any unknown topic or table, then change anything.
            foreach (FullTableName ftn in lsvPoints.SelectedItems)
            {
                Topic topic;
                if (!DataObject.InterlisStructure.Model.TryGetTopic(ftn.Topic, out topic))
                    throw new InvalidOperationException();

                Table table;
                if (!topic.TryGetTable(ftn.Table, out table))
                    throw new InvalidOperationException();

                TableInfo ti = new TableInfo(new TopicInfo(null, topic), null, table);
                parents.Add(new KeyValuePair<FullTableName, TableInfo>(ftn, ti));
            }

            VersionGraph updateData =
                VersionGraph.Load(new System.IO.MemoryStream(Properties.Resources.ImportBaseStructure));
            MappingHints dummyHints = new IliStructureMappingHints(DataObject.Document, DataObject.InterlisStructure,
                updateData.UpdateVersions[0]);

            foreach (KeyValuePair<FullTableName, TableInfo> kvp in parents)
            {
                TableMapping oldPointMapping;
                // Looks in the snapshot from page open, not the current mapping. The return value
                // is ignored, and oldPointMapping stays null when there was no entry.
                TryGetTableMap(oldMapping, kvp.Key.Topic, kvp.Key.Table, out oldPointMapping);

                // Find the parent of this parent
                Table parentTable = null;
                // Parent search within the table's own topic (topic names match
                // case-insensitively). If the snapshot names an explicit parent, that table is
                // chosen by name. Otherwise the first table whose name differs from this one is
                // chosen. Example: topic tables [Parcel, ParcelText] with no explicit parent, so
                // moving ParcelText picks Parcel.
                foreach (Topic topic in DataObject.InterlisStructure.Model.Topics)
                {
                    if (!StringComparer.OrdinalIgnoreCase.Equals(kvp.Key.Topic, topic.Name))
                        continue;
                    foreach (Table table in topic.Tables)
                    {
                        if (oldPointMapping != null && oldPointMapping.HasExplicitParent)
                        {
                            if (!StringComparer.OrdinalIgnoreCase.Equals(
                                oldPointMapping.ExplicitParentName, table.Name))
                                continue;
                            parentTable = table;
                            break;
                        }
                        else
                        {
                            if (!string.Equals(kvp.Key.Table, table.Name))
                            {
                                parentTable = table;
                                break;
                            }
                        }
                    }
                    if (parentTable != null)
                        break;
                }
                // If no parent is found, for example in a topic with only this table, the table is
                // skipped and stays in the point list.
                if (parentTable == null)
                    continue;

                // Check for conflicts regarding parents
                Dictionary<string, string> conflictTables = new Dictionary<string, string>(StringComparer.Ordinal);
                conflictTables.Add("parent", kvp.Key.ToString());
                foreach (Topic childTopic in DataObject.InterlisStructure.Model.Topics)
                {
                    if (StringComparer.OrdinalIgnoreCase.Equals(kvp.Key.Topic, childTopic.Name))
                    {
                        foreach (Table childTable in childTopic.Tables)
                        {
                            TableMapping childMapping;
                            // Checks the current mapping, so parent links made since the page
                            // opened are seen here.
                            if (!TryGetTableMap(childTopic.Name, childTable.Name, out childMapping) ||
                                !childMapping.HasExplicitParent ||
                                !string.Equals(kvp.Key.Table, childMapping.ExplicitParentName,
                                StringComparison.Ordinal))
                                continue;
                            conflictTables.Add("child", childTable.Name);
                            break;
                        }
                    }

                    if (conflictTables.Count > 1)
                        break;
                }
                // A table that is already some other table's parent cannot become a label. The
                // dialog is shown, and that table's mapping and list position stay unchanged.
                if (conflictTables.Count > 1)
                {
                    var d = Properties.TaskDialogs.GetTaskDialog(Properties.TaskDialogs.Structure_LabelHasChildTable, conflictTables);
                    d.Show();
                }
                else
                {
                    TableMapping newLabelMapping;
                    if (!TryGetTableMap(kvp.Key.Topic, kvp.Key.Table, out newLabelMapping))
                        newLabelMapping = CreateTableMap(kvp.Key.Topic, kvp.Key.Table);

                    newLabelMapping.ExplicitParentName = parentTable.Name;
                    // Keeps the label attribute the table had when the page opened. If it had
                    // none, one is guessed from the chosen parent table.
                    if (oldPointMapping == null || oldPointMapping.LabelAttributeName == null)
                        newLabelMapping.LabelAttributeName =
                            IliStructureMappingHints.GuessLabeledAttribute(parentTable);
                    else
                        newLabelMapping.LabelAttributeName = oldPointMapping.LabelAttributeName;

                    int idx;
                    newLabelMapping.TopobaseName = dummyHints.GetTableName(kvp.Value, out idx);

                    // Remove the parent from point list
                    lsvPoints.Items.Remove(kvp.Key);

                    // Add the parent to parent list
                    int index = lsvLabels.Items.Count;  // default
                    // Same sorted insertion as in MoveToPoint_Click, this time into the label
                    // list.
                    for (int i = 0; i < lsvLabels.Items.Count; i++)
                    {
                        if (StringComparer.InvariantCultureIgnoreCase.Compare(kvp.Key.ToString(), lsvLabels.Items[i].ToString()) < 0)
                        {
                            index = i;
                            break;
                        }
                    }
                    lsvLabels.Items.Insert(index, kvp.Key);
                }
            }

            // Make sure these parents are selected in "labels" list.
            lsvLabels.SelectedItems.Clear();
            foreach (KeyValuePair<FullTableName, TableInfo> kvp in parents)
            {
                lsvLabels.SelectedItems.Add(kvp.Key);
            }

            // "Deselect" the parents, so the mapper doesn't think we want to keep them.
            ExistingMappingHints hints = new ExistingMappingHints(DataObject.Mapping, dummyHints);
            foreach (KeyValuePair<FullTableName, TableInfo> kvp in parents)
            {
                hints.SetLowPriority(kvp.Value);
            }

            MappingCreator mc = new MappingCreator(DataObject.InterlisStructure, hints);
            DataObject.Mapping = mc.CreateDefaultMapping();
        }

        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            // Clones so the snapshot stays usable for the next reset.
            DataObject.Mapping = oldMapping.Clone();
            FillListViews();
        }

        private void SkipToStep4_Click(object sender, RoutedEventArgs e)
        {
            Controller.NavigateToLink(typeof(SelectLabelAttributesPage).Name);
        }

        /// <summary>
        /// Selections are cleared before items, and both lists are fully rebuilt. Tables classified
        /// as neither label nor point are not listed.
        /// </summary>
        private void FillListViews()
        {
            lsvLabels.SelectedItems.Clear();
            lsvLabels.Items.Clear();
            lsvPoints.SelectedItems.Clear();
            lsvPoints.Items.Clear();

            List<FullTableName> labelTables = new List<FullTableName>();
            List<FullTableName> pointTables = new List<FullTableName>();

            foreach (Topic t in DataObject.InterlisStructure.Model.Topics)
            {
                foreach (Table tbl in t.Tables)
                {
                    if (tbl.IsVirtual)
                        continue;

                    FeatureClassType fct = GetFeatureClassType(t.Name, tbl.Name);
                    if (fct == FeatureClassType.Label) //Label
                    {
                        labelTables.Add(new FullTableName(t.Name, tbl.Name));
                    }
                    else if (fct == FeatureClassType.Point)  //Point
                    {
                        pointTables.Add(new FullTableName(t.Name, tbl.Name));
                    }
                }
            }

            // The order is culture-invariant and case-insensitive on the full name text, the same
            // comparison the move handlers use when inserting.
            labelTables.Sort(delegate(FullTableName x, FullTableName y)
            {
                return StringComparer.InvariantCultureIgnoreCase.Compare(x.ToString(), y.ToString());
            });
            pointTables.Sort(delegate(FullTableName x, FullTableName y)
            {
                return StringComparer.InvariantCultureIgnoreCase.Compare(x.ToString(), y.ToString());
            });

            foreach (FullTableName labelTable in labelTables)
                lsvLabels.Items.Add(labelTable);
            foreach (FullTableName pointTable in pointTables)
                lsvPoints.Items.Add(pointTable);
        }

        /// <summary>
        /// Looks up in the current mapping rather than the snapshot.
        /// </summary>
        private bool TryGetTableMap(string topicName, string tableName, out TableMapping tableMap)
        {
            return TryGetTableMap(DataObject.Mapping, topicName, tableName, out tableMap);
        }
        /// <summary>
        /// Succeeds only when both the topic entry and the table entry exist. On any miss the out
        /// value is set to null.
        /// </summary>
        private static bool TryGetTableMap(Mapping mapping, string topicName, string tableName, out TableMapping tableMap)
        {
            TopicMapping topicMapping;
            if (mapping.TryGetValue(topicName, out topicMapping) && topicMapping.TryGetValue(tableName, out tableMap))
                return true;

            tableMap = null;
            return false;
        }
        /// <summary>
        /// Get-or-create. New entries are added to DataObject.Mapping straight away, so later
        /// lookups find them.
        /// </summary>
        private TableMapping CreateTableMap(string topicName, string tableName)
        {
            TopicMapping topicMap;
            if (!DataObject.Mapping.TryGetValue(topicName, out topicMap))
            {
                // The topic hasn't been created yet
                topicMap = new TopicMapping(topicName, null);
                DataObject.Mapping.Add(topicMap);
            }

            TableMapping tableMap;
            if (!topicMap.TryGetValue(tableName, out tableMap))
            {
                // The table hasn't been created yet
                tableMap = new TableMapping(tableName, null);
                topicMap.Add(tableMap);
            }

            return tableMap;
        }

        /// <summary>
        /// A mapped table that has an explicit parent and is flagged as a label feature class is a
        /// Label without further checks. Otherwise the type comes from the geometry attribute's
        /// model type.
        /// </summary>
        private FeatureClassType GetFeatureClassType(string topicName, string tableName)
        {
            string geomName = "GEOM"; // upper case
            TableMapping tMap;
            if (TryGetTableMap(topicName, tableName, out tMap))
            {
                if (tMap.HasExplicitParent && tMap.IsLabelFeatureClass)
                    return FeatureClassType.Label;

                // Finds the attribute mapped to GEOM (compared case-insensitively) and uses its
                // original model name; if several match, the last one wins. Example: OriginalName
                // "Geometrie" with TopobaseName "geom" makes the search below look for
                // "Geometrie".
                foreach (AttributeMapping aMap in tMap.Attributes)
                {
                    if (StringComparer.OrdinalIgnoreCase.Equals("GEOM", aMap.TopobaseName))
                        geomName = aMap.OriginalName;         // not upper-cased
                }
            }

            foreach (Topic t in DataObject.InterlisStructure.Model.Topics)
            {
                if (StringComparer.OrdinalIgnoreCase.Equals(topicName, t.Name))
                {
                    foreach (Table tbl in t.Tables)
                    {
                        if (StringComparer.OrdinalIgnoreCase.Equals(tableName, tbl.Name))
                        {
                            foreach (ILI.Attribute attrib in tbl.Attributes)
                            {
                                if (StringComparer.OrdinalIgnoreCase.Equals(geomName, attrib.Name))
                                {
                                    AttributeType geom = attrib.Type;
                                    // Follows chains of domain references down to the underlying
                                    // type before reading its geometry type.
                                    while (geom is DomainReference)
                                        geom = ((DomainReference)geom).Referenced.Type;
                                    return geom.GeometryType;
                                }
                            }
                        }
                    }
                }
            }

            // Reached when the topic, the table or the geometry attribute is not found in the
            // model.
            return FeatureClassType.Unknown;
        }
    }
}
