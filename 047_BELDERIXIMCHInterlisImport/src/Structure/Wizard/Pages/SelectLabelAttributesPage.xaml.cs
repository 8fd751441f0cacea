/*
 * Lets the user set up each label feature class in the import mapping. For each one the user picks
 * a parent feature class, the attribute whose text is shown, and an attribute or fixed default for
 * orientation and for horizontal and vertical alignment. Every choice is written straight into
 * DataObject.Mapping. InitUI clones that mapping for Reset and fallback lookups, builds the
 * alignment value lists and fills the label list. Selecting a label rebuilds the editor, and
 * UpdateLabelDefinitionsFromMapping copies mapping values into the controls. Control handlers
 * compare with the mapping before writing, so programmatic updates do not write back. MapAttribute
 * is the shared write path and may rebuild the whole mapping through MappingCreator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard.Pages
{
    using Autodesk.Map.IM.Collections.Generic;
    using BELDERIX.IM.CH.InterlisImport.ILI;
    using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
    using BELDERIX.IM.CH.InterlisImport.Mapper;
    using BELDERIX.IM.CH.InterlisImport.Properties;

    public partial class SelectLabelAttributesPage : BasePage
    {
        /// <summary>
        /// Clone of the mapping taken in InitUI. It is only read: Reset clones it back, and parent
        /// selection and MapAttribute fall back to its TopobaseName and DefaultValue entries when
        /// the current mapping has nothing better.
        /// </summary>
        private Mapping oldMapping;
        /// <summary>
        /// Loaded once from the embedded base structure. Only UpdateVersions[0] is used, as input
        /// to IliStructureMappingHints when MapAttribute asks MappingCreator to rebuild the
        /// mapping.
        /// </summary>
        private VersionGraph versionGraph;
        /// <summary>
        /// Pairs of display text (Key) and stored default value (Value). Item i of cbxHaliDefault
        /// shows Key i, so the combo's SelectedIndex indexes this list directly. Entry 0 is empty
        /// text with a null value, meaning no default.
        /// </summary>
        private List<KeyValuePair<string, string>> haliValues;
        /// <summary>
        /// Same layout as haliValues for the vertical alignment defaults shown in cbxValiDefault;
        /// index 0 again stands for no default.
        /// </summary>
        private List<KeyValuePair<string, string>> valiValues;

        public SelectLabelAttributesPage()
        {
        }

        /// <summary>
        /// DataContext must hold an InterlisStructureDataObject; any other object makes the cast
        /// throw.
        /// </summary>
        public InterlisStructureDataObject DataObject
        {
            get
            {
                return (InterlisStructureDataObject)DataContext;
            }
        }

        /// <summary>
        /// The order matters. The snapshot must come before anything writes to the mapping. Both
        /// value lists must exist before FillDomainComboBoxes, because the default combos index
        /// into them. InitLabelDefinition(null) then starts with an empty, disabled editor.
        /// </summary>
        public override void InitUI()
        {
            // Hide the HelpButton because there is no help for this page:
            this.Controller.HideButton("HelpButton");
            this.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Disabled;

            // Cloned, not shared, so later edits to DataObject.Mapping leave the snapshot as it
            // was when the page opened.
            this.oldMapping = this.DataObject.Mapping.Clone();

            this.versionGraph = VersionGraph.Load(new MemoryStream(Properties.Resources.ImportBaseStructure));
            this.haliValues = new List<KeyValuePair<string, string>>();
            // If the connection defines this domain, its entries replace the built-in list: Value
            // is shown and ShortValue is stored. Otherwise each fallback entry stores the enum
            // member name, so choosing "Center" stores
            // LabelDefHorizontalAlignment.Center.ToString().
            Autodesk.Map.IM.Data.Domain hali = this.DataObject.Document.Connection.Domains["TB_HOR_ALIGNMENT_TBD"];
            // This leading empty entry is what index 0 of cbxHaliDefault selects. It yields a null
            // default, and it is where UpdateLabelDefinitionsFromMapping lands when no stored
            // default matches.
            this.haliValues.Add(new KeyValuePair<string, string>(string.Empty, null));
            if (hali == null)
            {
                this.haliValues.Add(new KeyValuePair<string, string>("Left", LabelDefHorizontalAlignment.Left.ToString()));
                this.haliValues.Add(new KeyValuePair<string, string>("Center", LabelDefHorizontalAlignment.Center.ToString()));
                this.haliValues.Add(new KeyValuePair<string, string>("Right", LabelDefHorizontalAlignment.Right.ToString()));
            }
            else
            {
                foreach (DomainEntry entry in hali.Entries)
                {
                    this.haliValues.Add(new KeyValuePair<string, string>(entry.Value, entry.ShortValue));
                }
            }

            this.valiValues = new List<KeyValuePair<string, string>>();
            // Built the same way as the horizontal list. The fallback holds five vertical
            // positions, each stored under its LabelDefVerticalAlignment member name.
            Autodesk.Map.IM.Data.Domain vali = this.DataObject.Document.Connection.Domains["TB_VER_ALIGNMENT_TBD"];
            this.valiValues.Add(new KeyValuePair<string, string>(string.Empty, null));
            if (vali == null)
            {
                this.valiValues.Add(new KeyValuePair<string, string>("Bottom", LabelDefVerticalAlignment.Bottom.ToString()));
                this.valiValues.Add(new KeyValuePair<string, string>("Baseline", LabelDefVerticalAlignment.Baseline.ToString()));
                this.valiValues.Add(new KeyValuePair<string, string>("Halfline", LabelDefVerticalAlignment.Halfline.ToString()));
                this.valiValues.Add(new KeyValuePair<string, string>("Capline", LabelDefVerticalAlignment.Capline.ToString()));
                this.valiValues.Add(new KeyValuePair<string, string>("Top", LabelDefVerticalAlignment.Top.ToString()));
            }
            else
            {
                foreach (DomainEntry entry in vali.Entries)
                {
                    this.valiValues.Add(new KeyValuePair<string, string>(entry.Value, entry.ShortValue));
                }
            }

            this.FillListView();
            this.FillDomainComboBoxes();
            this.InitLabelDefinition(null);
        }

        /// <summary>
        /// Restores the mapping to its state on page entry. A fresh clone is assigned so that
        /// oldMapping itself stays untouched for later resets and fallback lookups. The list is
        /// then refilled and the previous label is selected again.
        /// </summary>
        private void Reset_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DataObject.Mapping = this.oldMapping.Clone();
            // Read before FillListView clears the items, because the selection is lost once the
            // list is rebuilt.
            FullTableName selected = this.lsvLabels.SelectedItem as FullTableName;
            this.FillListView();
            if (selected != null)
            {
                // FillListView creates new FullTableName objects, so the old selection is matched
                // with Equals and swapped for the equal new instance before it is reselected.
                for (int iIndex = 0; iIndex < this.lsvLabels.Items.Count; iIndex++)
                {
                    if (selected.Equals(this.lsvLabels.Items[iIndex]))
                    {
                        selected = (FullTableName)this.lsvLabels.Items[iIndex];
                        break;
                    }
                }
            }

            this.lsvLabels.SelectedItem = selected;
        }

        /// <summary>
        /// Selecting a label, or clearing the selection to null, rebuilds the whole editor through
        /// InitLabelDefinition.
        /// </summary>
        private void lsvLabels_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            FullTableName fullName = this.lsvLabels.SelectedItem as FullTableName;
            this.InitLabelDefinition(fullName);
        }

        /// <summary>
        /// Stores the chosen parent table as the label's ExplicitParentName and aligns the label's
        /// TopobaseName. The parent attribute combo is then refilled with the parent's attribute
        /// names. A parent or label selection of null clears and disables that combo without
        /// changing the mapping.
        /// </summary>
        private void cbxParentFc_SelectionChaned(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            NameValuePair<FullTableName> parentFc = this.cbxParentFc.SelectedItem as NameValuePair<FullTableName>;
            FullTableName fullName = this.lsvLabels.SelectedItem as FullTableName;
            if (fullName != null && parentFc != null)
            {
                // Fetches or creates the label's table mapping in the current mapping, so a label
                // without an entry gets one here.
                TableMapping labelTableMap = this.GetOrCreateTableMap(fullName.Topic, fullName.Table);
                labelTableMap.ExplicitParentName = parentFc.Value.Table;

                bool found = false;
                // Scans only tables of the label's own topic. If another label feature class there
                // already has the same parent, this label takes over its TopobaseName. For
                // example, if label table A already labels parent Building under target T,
                // choosing Building for label table B also gives B the target T.
                foreach (TopicMapping topicMap in this.DataObject.Mapping.Topics)
                {
                    if (string.Equals(topicMap.OriginalName, fullName.Topic, StringComparison.Ordinal))
                    {
                        foreach (TableMapping tableMap in topicMap.Tables)
                        {
                            // ReferenceEquals skips the label's own mapping. When several tables
                            // match, each overwrites TopobaseName in turn, so the last match wins.
                            if (!object.ReferenceEquals(labelTableMap, tableMap) &&
                                tableMap.IsLabelFeatureClass &&
                                string.Equals(tableMap.ExplicitParentName, labelTableMap.ExplicitParentName, StringComparison.Ordinal))
                            {
                                found = true;
                                labelTableMap.TopobaseName = tableMap.TopobaseName;
                            }
                        }
                    }
                }

                // No sibling label shares the parent, so the TopobaseName from the page-entry
                // snapshot is restored, if the snapshot has this table.
                if (!found)
                {
                    TableMapping oldTableMap;
                    if (SelectLabelAttributesPage.TryGetTableMap(this.oldMapping, fullName.Topic, fullName.Table, out oldTableMap))
                    {
                        labelTableMap.TopobaseName = oldTableMap.TopobaseName;
                    }
                }

                this.cbxParentAttribute.IsEnabled = true;
                this.cbxParentAttribute.Items.Clear();
                // Parent attribute names come with their Topobase names, plus FID and
                // geometry-dependent extras from GetAttributesFor, already sorted.
                foreach (string attributeName in this.GetAttributesFor(parentFc.Value, true, true))
                {
                    this.cbxParentAttribute.Items.Add(attributeName);
                }

                // Keeps the label's current LabelAttributeName if it is offered for the new
                // parent. Otherwise it falls back to the first name in sorted order.
                string labelAttributeName = null;
                for (int i = 0; i < this.cbxParentAttribute.Items.Count; i++)
                {
                    if (string.Equals(labelTableMap.LabelAttributeName, (string)this.cbxParentAttribute.Items[i], StringComparison.Ordinal))
                    {
                        labelAttributeName = (string)this.cbxParentAttribute.Items[i];
                    }
                }
                if (labelAttributeName == null && this.cbxParentAttribute.Items.Count > 0)
                {
                    labelAttributeName = (string)this.cbxParentAttribute.Items[0];
                }

                // Setting SelectedItem raises SelectionChanged.
                // cbxParentAttribute_SelectionChanged then writes the chosen name back as
                // LabelAttributeName, so a parent lacking the old attribute silently changes it.
                this.cbxParentAttribute.SelectedItem = labelAttributeName;
            }
            else
            {
                // Clearing leaves SelectedItem null, so the attribute handler writes nothing and
                // LabelAttributeName keeps its value.
                this.cbxParentAttribute.Items.Clear();
                this.cbxParentAttribute.IsEnabled = false;
            }
        }

        /// <summary>
        /// Copies the chosen parent attribute into LabelAttributeName. A null selection, as after
        /// clearing the items, changes nothing.
        /// </summary>
        private void cbxParentAttribute_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            string attribute = this.cbxParentAttribute.SelectedItem as string;
            FullTableName fullName = this.lsvLabels.SelectedItem as FullTableName;
            if (fullName != null && attribute != null)
            {
                TableMapping labelTableMap = this.GetOrCreateTableMap(fullName.Topic, fullName.Table);
                labelTableMap.LabelAttributeName = attribute;
            }
        }

        /// <summary>
        /// A null mapping becomes the empty string, matching the leading empty item from
        /// FillComboBox. When UpdateLabelDefinitionsFromMapping sets the selection to what is
        /// already mapped, the comparison finds no change and the mapping is not rewritten.
        /// </summary>
        private void cbxOrientation_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            string attribute = this.cbxOrientationAttribute.SelectedItem as string;
            FullTableName fullName = this.lsvLabels.SelectedItem as FullTableName;
            if (fullName != null && attribute != null)
            {
                string oldAttribute = this.GetMappedAttribute(fullName, "ORIENTATION") ?? string.Empty;
                if (!string.Equals(oldAttribute, attribute, StringComparison.Ordinal))
                {
                    // The current default is carried over, so changing the source attribute keeps
                    // the entered orientation default. Choosing the empty item leaves only that
                    // default, stored as a value mapping by MapAttribute.
                    string defaultValue = this.GetDefaultValue(fullName, "ORIENTATION");
                    this.MapAttribute(fullName, attribute, "ORIENTATION", defaultValue);
                    this.UpdateLabelDefinitionsFromMapping(fullName);
                }
            }
        }

        /// <summary>
        /// Runs on every keystroke. Invariant parsing is tried first, then the current culture. For
        /// example, "1.5" parses invariantly, while "1,5" fails invariantly (Float allows no group
        /// separators) and parses in a culture with a comma decimal separator. Both store "1.5".
        /// Unparseable text gives null, which removes the default.
        /// </summary>
        private void tbxOrientationDefault_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            FullTableName fullName = this.lsvLabels.SelectedItem as FullTableName;
            if (fullName != null)
            {
                string newDefaultValue = null;
                double orientation;
                if (double.TryParse(tbxOrientationDefault.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out orientation) ||
                    double.TryParse(tbxOrientationDefault.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out orientation))
                {
                    newDefaultValue = orientation.ToString(CultureInfo.InvariantCulture);
                }
                
                string oldDefaultValue = this.GetDefaultValue(fullName, "ORIENTATION");
                if (!string.Equals(oldDefaultValue, newDefaultValue, StringComparison.Ordinal))
                {
                    // Keeps whatever attribute is mapped to ORIENTATION and changes only its
                    // default.
                    string attribute = this.GetMappedAttribute(fullName, "ORIENTATION") ?? string.Empty;
                    this.MapAttribute(fullName, attribute, "ORIENTATION", newDefaultValue);
                    this.UpdateLabelDefinitionsFromMapping(fullName);
                }
            }
        }

        /// <summary>
        /// On leaving the box, the text is replaced by the normalized stored default, so "1,5"
        /// shows as "1.5" and unparseable input disappears. The TextChanged this causes parses to
        /// the same value and makes no further mapping change.
        /// </summary>
        private void tbxOrientationDefault_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            FullTableName fullName = this.lsvLabels.SelectedItem as FullTableName;
            if (fullName != null)
            {
                string defaultValue = this.GetDefaultValue(fullName, "ORIENTATION") ?? string.Empty;
                if (!string.Equals(defaultValue, this.tbxOrientationDefault.Text, StringComparison.Ordinal))
                {
                    tbxOrientationDefault.Text = defaultValue;
                }
            }
        }

        /// <summary>
        /// Same pattern as the orientation attribute handler, applied to HORIZONTAL_ALIGNMENT.
        /// </summary>
        private void cbxHaliAttribute_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            string attribute = this.cbxHaliAttribute.SelectedItem as string;
            FullTableName fullName = this.lsvLabels.SelectedItem as FullTableName;
            if (fullName != null && attribute != null)
            {
                string oldAttribute = this.GetMappedAttribute(fullName, "HORIZONTAL_ALIGNMENT") ?? string.Empty;
                if (!string.Equals(oldAttribute, attribute, StringComparison.Ordinal))
                {
                    string defaultValue = this.GetDefaultValue(fullName, "HORIZONTAL_ALIGNMENT");
                    this.MapAttribute(fullName, attribute, "HORIZONTAL_ALIGNMENT", defaultValue);
                    this.UpdateLabelDefinitionsFromMapping(fullName);
                }
            }
        }

        /// <summary>
        /// Relies on cbxHaliDefault listing haliValues in the same order. The stored value is the
        /// pair's Value (a domain ShortValue or an enum name), not the displayed Key. Index 0 maps
        /// to a null default.
        /// </summary>
        private void cbxHaliDefault_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            string defaultValue = this.haliValues[this.cbxHaliDefault.SelectedIndex].Value;
            FullTableName fullName = this.lsvLabels.SelectedItem as FullTableName;
            if (fullName != null)
            {
                string oldDefaultValue = this.GetDefaultValue(fullName, "HORIZONTAL_ALIGNMENT");
                if (!string.Equals(oldDefaultValue, defaultValue, StringComparison.Ordinal))
                {
                    // Keeps the mapped source attribute and replaces only the horizontal alignment
                    // default.
                    string attribute = this.GetMappedAttribute(fullName, "HORIZONTAL_ALIGNMENT") ?? string.Empty;
                    this.MapAttribute(fullName, attribute, "HORIZONTAL_ALIGNMENT", defaultValue);
                    this.UpdateLabelDefinitionsFromMapping(fullName);
                }
            }
        }

        /// <summary>
        /// Same pattern as the orientation attribute handler, applied to VERTICAL_ALIGNMENT.
        /// </summary>
        private void cbxValiAttribute_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            string attribute = this.cbxValiAttribute.SelectedItem as string;
            FullTableName fullName = this.lsvLabels.SelectedItem as FullTableName;
            if (fullName != null && attribute != null)
            {
                string oldAttribute = this.GetMappedAttribute(fullName, "VERTICAL_ALIGNMENT") ?? string.Empty;
                if (!string.Equals(oldAttribute, attribute, StringComparison.Ordinal))
                {
                    string defaultValue = this.GetDefaultValue(fullName, "VERTICAL_ALIGNMENT");
                    this.MapAttribute(fullName, attribute, "VERTICAL_ALIGNMENT", defaultValue);
                    this.UpdateLabelDefinitionsFromMapping(fullName);
                }
            }
        }

        private void cbxValiDefault_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Indexes valiValues by the combo position; index 0 gives a null default.
            string defaultValue = this.valiValues[this.cbxValiDefault.SelectedIndex].Value;
            FullTableName fullName = this.lsvLabels.SelectedItem as FullTableName;
            if (fullName != null)
            {
                string oldDefaultValue = this.GetDefaultValue(fullName, "VERTICAL_ALIGNMENT");
                if (!string.Equals(oldDefaultValue, defaultValue, StringComparison.Ordinal))
                {
                    string attribute = this.GetMappedAttribute(fullName, "VERTICAL_ALIGNMENT") ?? string.Empty;
                    this.MapAttribute(fullName, attribute, "VERTICAL_ALIGNMENT", defaultValue);
                    this.UpdateLabelDefinitionsFromMapping(fullName);
                }
            }
        }

        /// <summary>
        /// Lists every non-virtual table whose existing mapping is flagged as a label feature
        /// class. TryGetTableMap is used rather than GetOrCreateTableMap, so tables without a
        /// mapping are skipped and no entries are created.
        /// </summary>
        private void FillListView()
        {
            this.lsvLabels.Items.Clear();

            List<FullTableName> labelNames = new List<FullTableName>();
            foreach (ILI.Topic topic in this.DataObject.InterlisStructure.Model.Topics)
            {
                foreach (ILI.Table table in topic.Tables)
                {
                    TableMapping map;
                    if (!table.IsVirtual &&
                        this.TryGetTableMap(topic.Name, table.Name, out map) &&
                        map.IsLabelFeatureClass)
                    {
                        labelNames.Add(new FullTableName(topic.Name, table.Name));
                    }
                }
            }

            // Sorted case-insensitively by each FullTableName's ToString text.
            labelNames.Sort(delegate(FullTableName x, FullTableName y)
            {
                return StringComparer.InvariantCultureIgnoreCase.Compare(x.ToString(), y.ToString());
            });
            foreach (FullTableName labelName in labelNames)
            {
                this.lsvLabels.Items.Add(labelName);
            }
        }

        /// <summary>
        /// Shows only the Keys. The order must stay that of haliValues and valiValues, because the
        /// default handlers translate SelectedIndex back through those lists.
        /// </summary>
        private void FillDomainComboBoxes()
        {
            this.cbxHaliDefault.Items.Clear();
            foreach (KeyValuePair<string, string> value in this.haliValues)
            {
                this.cbxHaliDefault.Items.Add(value.Key);
            }

            this.cbxValiDefault.Items.Clear();
            foreach (KeyValuePair<string, string> value in this.valiValues)
            {
                this.cbxValiDefault.Items.Add(value.Key);
            }
        }

        /// <summary>
        /// Without a label, every editor control is cleared and the border disabled. Setting the
        /// default combos to index 0 raises their handlers, which return early because no label is
        /// selected.
        /// </summary>
        private void InitLabelDefinition(FullTableName fullName)
        {
            if (fullName == null)
            {
                this.tblLabelName.Text = string.Empty;

                this.cbxParentFc.Items.Clear();

                this.cbxOrientationAttribute.Items.Clear();
                this.cbxHaliAttribute.Items.Clear();
                this.cbxHaliDefault.SelectedIndex = 0;
                this.cbxValiAttribute.Items.Clear();
                this.cbxValiDefault.SelectedIndex = 0;
                this.brdLabelDefinition.IsEnabled = false;
            }
            else
            {
                this.tblLabelName.Text = fullName.Table;

                // The combos must be filled before UpdateLabelDefinitionsFromMapping, since it
                // selects existing items. Filling the parent combo sets its selection, which runs
                // cbxParentFc_SelectionChaned and can rewrite the label's parent, TopobaseName and
                // LabelAttributeName.
                this.FillParentFcComboBox(fullName);
                this.FillComboBox(this.cbxOrientationAttribute, fullName);
                this.FillComboBox(this.cbxHaliAttribute, fullName);
                this.FillComboBox(this.cbxValiAttribute, fullName);

                this.UpdateLabelDefinitionsFromMapping(fullName);
                this.brdLabelDefinition.IsEnabled = true;
            }
        }

        /// <summary>
        /// Copies the mapping into the controls. Null attributes and defaults become empty strings
        /// so they select the empty items. Each control is set only when it differs, and every
        /// handler compares with the mapping before writing, so these updates do not loop back into
        /// MapAttribute.
        /// </summary>
        private void UpdateLabelDefinitionsFromMapping(FullTableName fullName)
        {
            string orientation = this.GetMappedAttribute(fullName, "ORIENTATION") ?? string.Empty;
            string orientationDefault = this.GetDefaultValue(fullName, "ORIENTATION") ?? string.Empty;
            string hali = this.GetMappedAttribute(fullName, "HORIZONTAL_ALIGNMENT") ?? string.Empty;
            string haliDefault = this.GetDefaultValue(fullName, "HORIZONTAL_ALIGNMENT") ?? string.Empty;
            string vali = this.GetMappedAttribute(fullName, "VERTICAL_ALIGNMENT") ?? string.Empty;
            string valiDefault = this.GetDefaultValue(fullName, "VERTICAL_ALIGNMENT") ?? string.Empty;

            string selectedItem = this.cbxOrientationAttribute.SelectedItem as string ?? string.Empty;
            if (!string.Equals(orientation, selectedItem, StringComparison.Ordinal))
            {
                this.cbxOrientationAttribute.SelectedItem = orientation;
            }

            string orientationText = this.tbxOrientationDefault.Text;
            if (!string.Equals(orientationDefault, orientationText, StringComparison.Ordinal))
            {
                tbxOrientationDefault.Text = orientationDefault;
            }

            selectedItem = this.cbxHaliAttribute.SelectedItem as string ?? string.Empty;
            if (!string.Equals(hali, selectedItem, StringComparison.Ordinal))
            {
                this.cbxHaliAttribute.SelectedItem = hali;
            }

            // The search starts at 1 so the null entry at index 0 is never compared. A default
            // that appears in no entry, for example one missing from the domain, shows as index 0.
            int haliIndex = 0;
            for (int i = 1; i < this.haliValues.Count; i++)
            {
                if (string.Equals(this.haliValues[i].Value, haliDefault, StringComparison.Ordinal))
                {
                    haliIndex = i;
                    break;
                }
            }
            int selectedIndex = this.cbxHaliDefault.SelectedIndex;
            if (haliIndex != selectedIndex)
            {
                this.cbxHaliDefault.SelectedIndex = haliIndex;
            }

            selectedItem = this.cbxValiAttribute.SelectedItem as string ?? string.Empty;
            if (!string.Equals(vali, selectedItem, StringComparison.Ordinal))
            {
                this.cbxValiAttribute.SelectedItem = vali;
            }

            // Same lookup for the vertical default; a stored value not found in valiValues leaves
            // index 0 selected.
            int valiIndex = 0;
            for (int i = 1; i < this.valiValues.Count; i++)
            {
                if (string.Equals(this.valiValues[i].Value, valiDefault, StringComparison.Ordinal))
                {
                    valiIndex = i;
                    break;
                }
            }
            selectedIndex = this.cbxValiDefault.SelectedIndex;
            if (valiIndex != selectedIndex)
            {
                this.cbxValiDefault.SelectedIndex = valiIndex;
            }
        }

        /// <summary>
        /// Fills the candidate parents and preselects the one whose table name matches
        /// ExplicitParentName, ignoring case. With no explicit parent, or no match, nothing is
        /// selected.
        /// </summary>
        private void FillParentFcComboBox(FullTableName fullName)
        {
            // Creates the label's table mapping if it is missing, so HasExplicitParent can be
            // read.
            TableMapping labelTableMap = this.GetOrCreateTableMap(fullName.Topic, fullName.Table);

            this.cbxParentFc.Items.Clear();

            string selectedItem = labelTableMap.HasExplicitParent ? labelTableMap.ExplicitParentName : null;
            NameValuePair<FullTableName> selectedObject = null;
            foreach (NameValuePair<FullTableName> pair in this.GetPossibleParentFeatureClasses(fullName))
            {
                this.cbxParentFc.Items.Add(pair);

                if (string.Equals(selectedItem, pair.Value.Table, StringComparison.InvariantCultureIgnoreCase))
                {
                    selectedObject = pair;
                }
            }
            this.cbxParentFc.SelectedItem = selectedObject;
        }

        /// <summary>
        /// Candidates are the non-virtual tables in the label's own topic that are not label
        /// feature classes; tables with no mapping at all count too. If the topic is not in the
        /// model, the list is empty. The list is sorted by name with a culture-sensitive comparer
        /// that considers case.
        /// </summary>
        private List<NameValuePair<FullTableName>> GetPossibleParentFeatureClasses(FullTableName name)
        {
            List<NameValuePair<FullTableName>> list = new List<NameValuePair<FullTableName>>();

            ILI.Topic topic;
            if (this.DataObject.InterlisStructure.Model.TryGetTopic(name.Topic, out topic))
            {
                foreach (ILI.Table table in topic.Tables)
                {
                    if (!table.IsVirtual)
                    {
                        string tableName = table.Name;

                        TableMapping tableMap;
                        if (!this.TryGetTableMap(topic.Name, table.Name, out tableMap) || !tableMap.IsLabelFeatureClass)
                        {
                            list.Add(new NameValuePair<FullTableName>(tableName, new FullTableName(topic.Name, table.Name)));
                        }
                    }
                }
            }

            list.Sort(delegate(NameValuePair<FullTableName> x, NameValuePair<FullTableName> y)
            {
                return StringComparer.InvariantCulture.Compare(x.Name, y.Name);
            });

            return list;
        }

        /// <summary>
        /// Fills an attribute combo for the label table. The leading empty string means no
        /// attribute, followed by the table's non-geometry Interlis names, without Topobase
        /// renaming or extra names. Calling GetOrCreateTableMap ensures the label has a mapping
        /// entry.
        /// </summary>
        private void FillComboBox(System.Windows.Controls.ComboBox comboBox, FullTableName fullName)
        {
            TableMapping tableMap = this.GetOrCreateTableMap(fullName.Topic, fullName.Table);

            comboBox.Items.Clear();
            comboBox.Items.Add(string.Empty);
            foreach (string attributeName in this.GetAttributesFor(fullName, false, false))
            {
                comboBox.Items.Add(attributeName);
            }
        }

        private bool TryGetTableMap(string topicName, string tableName, out TableMapping tableMap)
        {
            return SelectLabelAttributesPage.TryGetTableMap(this.DataObject.Mapping, topicName, tableName, out tableMap);
        }

        /// <summary>
        /// Looks up the topic, then the table, in the given mapping. On any miss, tableMap is null
        /// and the result false. Being static, it also serves lookups in oldMapping.
        /// </summary>
        private static bool TryGetTableMap(Mapping mapping, string topicName, string tableName, out TableMapping tableMap)
        {
            TopicMapping topicMap;
            if (mapping.TryGetValue(topicName, out topicMap) &&
                topicMap.TryGetValue(tableName, out tableMap))
            {
                return true;
            }

            tableMap = null;
            return false;
        }

        /// <summary>
        /// Adds an empty topic and table mapping to the current mapping when missing. Because of
        /// this, the read helpers GetMappedAttribute and GetDefaultValue can grow the mapping.
        /// Callers must fetch again after MapAttribute, which can replace DataObject.Mapping and
        /// leave older TableMapping references pointing into the discarded mapping.
        /// </summary>
        private TableMapping GetOrCreateTableMap(string topicName, string tableName)
        {
            TopicMapping topicMap;
            if (!this.DataObject.Mapping.TryGetValue(topicName, out topicMap))
            {
                topicMap = new TopicMapping(topicName, null);
                this.DataObject.Mapping.Add(topicMap);
            }

            TableMapping tableMap;
            if (!topicMap.TryGetValue(tableName, out tableMap))
            {
                tableMap = new TableMapping(tableName, null);
                topicMap.Add(tableMap);
            }

            return tableMap;
        }

        /// <summary>
        /// Removes one attribute's mapping. It then prunes the table mapping if that reports
        /// IsNullMapping, and the topic mapping likewise, so empty entries do not remain.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "DataContext should be set.")]
        protected void DeleteAttrMap(FullTableName table, IAttribute attribute)
        {
            TopicMapping topicMap;
            TableMapping tableMap;
            if (this.DataObject.Mapping.TryGetValue(table.Topic, out topicMap) && topicMap.TryGetValue(table.Table, out tableMap))
            {
                tableMap.RemoveAttribute(attribute.Name);
                if (tableMap.IsNullMapping)
                {
                    topicMap.RemoveTable(tableMap.OriginalName);
                    if (topicMap.IsNullMapping)
                    {
                        this.DataObject.Mapping.RemoveTopic(topicMap.OriginalName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Interlis name of the first attribute mapped to the given Topobase column,
        /// compared ignoring case, or null when none is.
        /// </summary>
        private string GetMappedAttribute(FullTableName table, string topobaseName)
        {
            TableMapping bridgeMap = this.GetOrCreateTableMap(table.Topic, table.Table);

            foreach (AttributeMapping attrMap in bridgeMap.Attributes)
            {
                if (string.Equals(topobaseName, attrMap.TopobaseName, StringComparison.OrdinalIgnoreCase))
                {
                    return attrMap.OriginalName;
                }
            }

            return null;
        }

        /// <summary>
        /// An attribute mapping's DefaultValue takes precedence. Otherwise a ValueMapping, a
        /// constant with no source attribute, supplies the value. For example, an orientation of
        /// "90" without an attribute is stored as a ValueMapping for ORIENTATION and found by the
        /// second loop.
        /// </summary>
        private string GetDefaultValue(FullTableName table, string topobaseName)
        {
            TableMapping tableMap = this.GetOrCreateTableMap(table.Topic, table.Table);

            foreach (AttributeMapping attrMap in tableMap.Attributes)
            {
                if (string.Equals(topobaseName, attrMap.TopobaseName, StringComparison.OrdinalIgnoreCase))
                {
                    return attrMap.DefaultValue;
                }
            }

            foreach (ValueMapping valueMap in tableMap.Values)
            {
                if (string.Equals(topobaseName, valueMap.TopobaseName, StringComparison.OrdinalIgnoreCase))
                {
                    return valueMap.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Points topobaseName at interlisName (or at a constant only, when interlisName is empty)
        /// with the given default. It detaches and may reassign other attributes on that column,
        /// then lets MappingCreator rebuild the mapping when any were detached.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "DataContext should be set.")]
        private void MapAttribute(FullTableName table, string interlisName, string topobaseName, string defaultValue)
        {
            TableMapping tableMap = this.GetOrCreateTableMap(table.Topic, table.Table);

            List<KeyValuePair<TableInfo, string>> attributesToMap = new List<KeyValuePair<TableInfo, string>>();
            // An explicit enumerator is used so the scan can restart on a fresh table mapping
            // after the recursive call below.
            IEnumerator<AttributeMapping> enumerator = tableMap.Attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                AttributeMapping attrMap = enumerator.Current;
                if (string.Equals(interlisName, attrMap.OriginalName, StringComparison.Ordinal))
                {
                    // Only targets among the three label columns trigger the unmapping; an
                    // attribute already mapped to some other column is left as is.
                    if (!string.Equals(topobaseName, attrMap.TopobaseName, StringComparison.OrdinalIgnoreCase) &&
                        (string.Equals("ORIENTATION", attrMap.TopobaseName, StringComparison.OrdinalIgnoreCase) ||
                         string.Equals("HORIZONTAL_ALIGNMENT", attrMap.TopobaseName, StringComparison.OrdinalIgnoreCase) ||
                         string.Equals("VERTICAL_ALIGNMENT", attrMap.TopobaseName, StringComparison.OrdinalIgnoreCase)))
                    {
                        // If we use an attribute multiple times, but as different standard attributes, we need to DELETE the attribute mapping and then recreate it.
                        // e.i. CONTEXT can be mapped to ORIENTATION, HORIZONTAL_ALIGNMENT and VERTICAL_ALIGNMENT at the same time. But if you replace
                        // the mapping to one of these for a second time you get an exception, because the attribute is already mapped to the same column.
                        // So this method is defined to DELETE the attribut first and then to recreate them.
                        this.MapAttribute(table, null, attrMap.TopobaseName, attrMap.DefaultValue);
                        // The recursive call can replace DataObject.Mapping, so the table mapping
                        // is fetched again and the scan restarts from the first attribute.
                        tableMap = this.GetOrCreateTableMap(table.Topic, table.Table);
                        enumerator = tableMap.Attributes.GetEnumerator();
                    }
                }
                else if (string.Equals(topobaseName, attrMap.TopobaseName, StringComparison.OrdinalIgnoreCase))
                {
                    // Another attribute currently feeds the target column. It is detached, and the
                    // Interlis topic and table are resolved so MappingCreator can later place it.
                    // A table not in the model throws ArgumentOutOfRangeException.
                    ILI.Topic topic;
                    if (!this.DataObject.InterlisStructure.Model.TryGetTopic(table.Topic, out topic))
                    {
                        throw new ArgumentOutOfRangeException("table");
                    }

                    ILI.Table tab;
                    if (!topic.TryGetTable(table.Table, out tab))
                    {
                        throw new ArgumentOutOfRangeException("table");
                    }

                    TableInfo tableInfo = new TableInfo(new TopicInfo(null, topic), null, tab);
                    // Remembered so the rebuild at the end treats this attribute as a low-priority
                    // candidate.
                    attributesToMap.Add(new KeyValuePair<TableInfo, string>(tableInfo, attrMap.OriginalName));
                    attrMap.TopobaseName = null;
                    attrMap.DefaultValue = null;

                    // Use old mapping if no other mapping is done:
                    TableMapping oldTableMap;
                    AttributeMapping useAsDefault;
                    // If the page-entry snapshot mapped this attribute, its old default comes
                    // back. Its old column also comes back when that column is not one of the
                    // three label columns and no attribute now occupies it. A constant
                    // ValueMapping on that column is turned into the attribute's default and
                    // removed.
                    if (SelectLabelAttributesPage.TryGetTableMap(this.oldMapping, table.Topic, table.Table, out oldTableMap) &&
                        oldTableMap.TryGetValue(attrMap.OriginalName, out useAsDefault))
                    {
                        attrMap.DefaultValue = useAsDefault.DefaultValue;
                        if (!string.Equals("ORIENTATION", useAsDefault.TopobaseName, StringComparison.OrdinalIgnoreCase) &&
                            !string.Equals("HORIZONTAL_ALIGNMENT", useAsDefault.TopobaseName, StringComparison.OrdinalIgnoreCase) &&
                            !string.Equals("VERTICAL_ALIGNMENT", useAsDefault.TopobaseName, StringComparison.OrdinalIgnoreCase))
                        {
                            bool attributeFound = false;
                            foreach (AttributeMapping attribute in tableMap.Attributes)
                            {
                                if (string.Equals(attribute.TopobaseName, useAsDefault.TopobaseName, StringComparison.OrdinalIgnoreCase))
                                {
                                    attributeFound = true;
                                    break;
                                }
                            }

                            if (!attributeFound)
                            {
                                foreach (ValueMapping valueMap in tableMap.Values)
                                {
                                    if (string.Equals(valueMap.TopobaseName, useAsDefault.TopobaseName, StringComparison.OrdinalIgnoreCase))
                                    {
                                        attrMap.DefaultValue = valueMap.Value;
                                        tableMap.RemoveValue(valueMap.TopobaseName);
                                        break;
                                    }
                                }
                                attrMap.TopobaseName = useAsDefault.TopobaseName;
                            }
                        }
                    }
                }
            }

            // Drops any existing constant for the target column, so the new attribute or default
            // replaces it rather than existing beside it.
            foreach (ValueMapping valueMap in tableMap.Values)
            {
                if (string.Equals(topobaseName, valueMap.TopobaseName, StringComparison.OrdinalIgnoreCase))
                {
                    tableMap.RemoveValue(valueMap.TopobaseName);
                    break;
                }
            }

            // With no source attribute, only a non-empty default is kept, as a ValueMapping.
            // Without one, the column is left unmapped.
            if (string.IsNullOrEmpty(interlisName))
            {
                if (!string.IsNullOrEmpty(defaultValue))
                {
                    tableMap.Add(new ValueMapping(defaultValue, topobaseName));
                }
            }
            else
            {
                // Reuses the attribute's mapping when it exists and retargets it; otherwise a new
                // one is added. An empty default is stored as null.
                AttributeMapping oldMap;
                if (tableMap.TryGetValue(interlisName, out oldMap))
                {
                    oldMap.TopobaseName = topobaseName;
                }
                else
                {
                    oldMap = new AttributeMapping(interlisName, topobaseName);
                    tableMap.Add(oldMap);
                }
                oldMap.DefaultValue = string.IsNullOrEmpty(defaultValue) ? null : defaultValue;
            }

            // When attributes were detached, a full default mapping is generated. The hints
            // combine the current mapping with structure-based suggestions, and the detached
            // attributes are marked low priority so they are less likely to be mapped to the same
            // columns again. The result replaces DataObject.Mapping.
            if (attributesToMap.Count > 0)
            {
                ExistingMappingHints hints = new ExistingMappingHints(
                    this.DataObject.Mapping,
                    new IliStructureMappingHints(this.DataObject.Document, this.DataObject.InterlisStructure, this.versionGraph.UpdateVersions[0]));
                foreach (KeyValuePair<TableInfo, string> pair in attributesToMap)
                {
                    hints.SetLowPriority(pair.Key, pair.Value);
                }
                MappingCreator creator = new MappingCreator(this.DataObject.InterlisStructure, hints);
                this.DataObject.Mapping = creator.CreateDefaultMapping();
            }
        }

        /// <summary>
        /// Returns Label for a table mapped as a label feature class with an explicit parent.
        /// Otherwise the geometry comes from the attribute mapped to GEOM, or from one named
        /// "GEOM". Its type is followed through DomainReference chains to the base type's
        /// GeometryType. For example, attribute Shape mapped to GEOM and typed by a point domain
        /// gives Point. Nothing found gives None.
        /// </summary>
        private FeatureClassType GetFeatureClassType(string topicName, string tableName)
        {
            string geometryAttributeName = "GEOM";

            TableMapping tableMap;
            if (this.TryGetTableMap(topicName, tableName, out tableMap))
            {
                if (tableMap.HasExplicitParent && tableMap.IsLabelFeatureClass)
                {
                    return FeatureClassType.Label;
                }
                
                foreach (AttributeMapping attribMap in tableMap.Attributes)
                {
                    if (string.Equals("GEOM", attribMap.TopobaseName, StringComparison.OrdinalIgnoreCase))
                    {
                        geometryAttributeName = attribMap.OriginalName;
                    }
                }
            }

            foreach (ILI.Topic topic in this.DataObject.InterlisStructure.Model.Topics)
            {
                if (string.Equals(topicName, topic.Name, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (ILI.Table table in topic.Tables)
                    {
                        if (string.Equals(tableName, table.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (ILI.Attribute attribute in table.Attributes)
                            {
                                if (string.Equals(geometryAttributeName, attribute.Name, StringComparison.OrdinalIgnoreCase))
                                {
                                    AttributeType attributeType = attribute.Type;
                                    while (attributeType is DomainReference)
                                    {
                                        attributeType = ((DomainReference)attributeType).Referenced.Type;
                                    }

                                    return attributeType.GeometryType;
                                }
                            }
                        }
                    }
                }
            }

            return FeatureClassType.None;
        }

        /// <summary>
        /// Lists non-geometry attributes of a model table. The parent combo gets Topobase names
        /// plus FID and geometry-dependent extras; the attribute combos get plain Interlis names.
        /// An unknown topic or table gives an empty list.
        /// </summary>
        private List<string> GetAttributesFor(FullTableName fullName, bool useTopobaseNames, bool addAdditionalAttributes)
        {
            List<string> attributes = new List<string>();

            ILI.Topic topic;
            ILI.Table table;
            if (this.DataObject.InterlisStructure.Model.TryGetTopic(fullName.Topic, out topic) &&
                topic.TryGetTable(fullName.Table, out table))
            {
                TableMapping tableMap;
                if (!this.TryGetTableMap(fullName.Topic, fullName.Table, out tableMap))
                {
                    tableMap = null;
                }

                // The comparer ignores case, so names differing only in case collapse, such as a
                // mapped "fid" and the added "FID".
                HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                if (addAdditionalAttributes)
                {
                    names.Add("FID");
                    // Extras depend on geometry: ORIENTATION for points and centroids, AREA for
                    // polygons, and for lines LENGTH at dimension 2, otherwise LENGTH2D and
                    // LENGTH3D. Label and unrecognised types add nothing beyond FID.
                    switch (this.GetFeatureClassType(topic.Name, table.Name))
                    {
                        case FeatureClassType.Point:
                        case FeatureClassType.Centroid:
                            names.Add("ORIENTATION");
                            break;
                        case FeatureClassType.Line:
                        case FeatureClassType.ArcChain:
                            if (this.DataObject.Document.Connection.DefaultDimension == 2)
                            {
                                names.Add("LENGTH");
                            }
                            else
                            {
                                names.Add("LENGTH2D");
                                names.Add("LENGTH3D");
                            }
                            break;
                        case FeatureClassType.Polygon:
                        case FeatureClassType.TextPolygon:
                            names.Add("AREA");
                            break;
                        default:
                            break;
                    }
                }
                foreach (ILI.Attribute attribute in table.Attributes)
                {
                    // Attributes whose type reports a geometry are skipped; only those with
                    // FeatureClassType.None are offered.
                    if (((IAttribute)attribute).Type == FeatureClassType.None)
                    {
                        string name = attribute.Name;
                        AttributeMapping attrMap;
                        // Mapped attributes appear under their Topobase column name when
                        // requested; unmapped ones keep their Interlis name.
                        if (useTopobaseNames && tableMap != null && tableMap.TryGetValue(name, out attrMap))
                        {
                            name = attrMap.TopobaseName;
                        }
                        names.Put(name);
                    }
                }
                attributes.AddRange(names);
            }

            // Sorted with the culture-sensitive invariant comparer, so FillComboBox and the parent
            // attribute combo list names in the same order.
            attributes.Sort(StringComparer.InvariantCulture);
            return attributes;
        }

        /// <summary>
        /// Combo item whose ToString returns Name, so the parent combo shows the bare table name
        /// while Value keeps topic and table together.
        /// </summary>
        private class NameValuePair<T>
        {
            public string Name;
            public T Value;

            public NameValuePair(string name, T value)
            {
                this.Name = name;
                this.Value = value;
            }

            public override string ToString()
            {
                return this.Name;
            }
        }
    }
}
