/*
 * Lets the user assign a new label definition to a set of label features and rebuild their text.
 * The working set lives in featureList: the tree view shows it grouped by feature class, and the
 * grid holds one row per class with a combo box of that class's label definitions. Adding or
 * removing features rebuilds both views, and the grid reload carries each class's earlier choice
 * across the rebuild. Apply requires a choice in every row, then writes the chosen definition ID
 * and newly queried text to each feature and closes the dialog with OK.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.MAP.BOXtools.Model;
using BELDERIX.IM.MAP.BOXtools.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BELDERIX.API.Core.ImageResources;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using Autodesk.Map.IM.ImageResources.Tiff;
using AcMapThemeUtilMgd;
using TreeNode = System.Windows.Forms.TreeNode;

namespace BELDERIX.IM.MAP.BOXtools.Labels.EditLabelDef
{
    public partial class DialogEditLabelDef : System.Windows.Forms.Form
    {
        private readonly Document doc;
        /// <summary>
        /// The dialog's own copy of the constructor's features, so the add and remove buttons can
        /// change it without touching the caller's sequence.
        /// </summary>
        private List<Feature> featureList;

        public DialogEditLabelDef(Document doc, IEnumerable<Feature> features)
        {
            InitializeComponent();
            Text = Resources.DialogEditLabelDefTitle;
            featureList = features.ToList();
            // doc must be assigned before Init runs, because building the grid queries
            // doc.Connection for label definitions.
            this.doc = doc;
            Init();
        }

        private void Init()
        {
            InitUI();
            InitTreeView();
            InitDataGrid();
        }

        private void InitUI()
        {
            applyButton.Text = Resources.DialogEditLabelDef_ApplyButtonText;
            cancelButton.Text = Resources.DialogEditLabelDef_CancelButtonText;
            groupBoxSelectedObjects.Text = Resources.DialogEditLabelDef_SelectedObjects;
            groupBoxOptions.Text = Resources.DialogEditLabelDef_SelectOptions;

            addButton.Image = TiffFactory.GetImage(TiffNames.histok2_16, true, false);
            removeButton.Image = TiffFactory.GetImage(TiffNames.histtorol_16, true, false);
            btnExpand.Image = AcMapTifImage.LoadFromResourceThemeAware(ImageFactory.GetResourceManager(),
                                                                       ImageNames.ZoomPlus_Active.ToString(), null, false);
            btnCollapse.Image = AcMapTifImage.LoadFromResourceThemeAware(ImageFactory.GetResourceManager(),
                                                                         ImageNames.ZoomMinus_Active.ToString(), null, false);

            dataGridOptions.Columns[0].HeaderText = Resources.DialogEditLabelDef_DatagridHeaderLabelFeatureClass;
            dataGridOptions.Columns[1].HeaderText = Resources.DialogEditLabelDef_DatagridHeaderNewLabelDef;
            // Each column gets half the grid width less 20 pixels, e.g. a 400-pixel grid gives two
            // 180-pixel columns.
            dataGridOptions.Columns[0].Width = (dataGridOptions.Width / 2) - 20;
            dataGridOptions.Columns[1].Width = (dataGridOptions.Width / 2) - 20;
        }

        private void InitTreeView()
        {
            // Rebuilds the tree from scratch with one parent node per feature class and one child
            // per feature, whose Name holds the FID that RemoveTreeNode parses to find the feature
            // again.
            selectedLabelsTreeView.Nodes.Clear();
            imageList.Images.Clear();
            imageList.Images.Add("Label", TiffFactory.GetImage(TiffNames.treerendez_16, true, false));
            imageList.Images.Add("Text", TiffFactory.GetImage(TiffNames.itemrendez_16, true, false));
            // GroupBy keeps classes in the order they first appear in featureList, so the tree and
            // the grid list classes in the same order.
            var featureClassAttributes = featureList.GroupBy(item => item.FeatureClass);
            foreach (var fcgroup in featureClassAttributes)
            {
                var fcNode = new TreeNode(fcgroup.Key.Caption);
                fcNode.Tag = fcgroup.Key;
                fcNode.ImageKey = "Label";
                fcNode.SelectedImageKey = fcNode.ImageKey;
                selectedLabelsTreeView.Nodes.Add(fcNode);
                foreach (var feature in fcgroup)
                {
                    UserFriendlyStringConverterFactory converterFactory = new UserFriendlyStringConverterFactory(null);
                    var rowNode = new TreeNode(feature.ToUserFriendlyString(converterFactory));
                    rowNode.Tag = feature.FeatureClass;
                    rowNode.Name = feature.FID.ToString();
                    rowNode.ImageKey = "Text";
                    rowNode.SelectedImageKey = rowNode.ImageKey;
                    fcNode.Nodes.Add(rowNode);
                }
            }
            selectedLabelsTreeView.ExpandAll();
        }

        /// <summary>
        /// Column 0 of each row holds the class caption and ID, and column 1 holds a combo box
        /// bound to that class's label definitions, showing Name and using the LabelDef itself as
        /// value; rows start with nothing chosen.
        /// </summary>
        private void InitDataGrid()
        {
            dataGridOptions.DataError += DataGridOptions_DataError;
            dataGridOptions.Rows.Clear();
            var featureClassAttributes = featureList.GroupBy(item => item.FeatureClass);
            foreach (var grp in featureClassAttributes)
            {
                var row = new DataGridViewRow();
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells.Add(new DataGridViewComboBoxCell());
                row.Cells[0].Value = new ComboBoxItem<long>
                {
                    Name = grp.Key.Caption,
                    Value = grp.Key.ID
                };
                ((DataGridViewComboBoxCell)row.Cells[1]).DataSource = GetAvailableLabelDefs(grp.Key);
                ((DataGridViewComboBoxCell)row.Cells[1]).DisplayMember = "Name";
                ((DataGridViewComboBoxCell)row.Cells[1]).ValueMember = "Value";
                dataGridOptions.Rows.Add(row);
            }
        }

        private void ReloadDataGrid()
        {
            // Choices are captured before InitDataGrid clears the rows and reapplied afterwards,
            // so they survive an add or remove; a class that was dropped has no row to restore
            // into.
            var oldSettings = GetDataGridSettings();
            InitDataGrid();
            SetDataGridSettings(oldSettings);
        }

        /// <summary>
        /// Restores choices by matching each row's class ID against the dictionary and selecting
        /// the LabelDef with the stored ID if it is still in that row's list; rows with no match
        /// stay empty.
        /// </summary>
        private void SetDataGridSettings(Dictionary<long, long> dict)
        {
            foreach (DataGridViewRow row in dataGridOptions.Rows)
            {
                // A row without a class item gives key -1, which is skipped unless the dictionary
                // holds that key.
                var selectedFCID = ((row.Cells[0].Value as ComboBoxItem<long>)?.Value ?? -1);
                if (dict.ContainsKey(selectedFCID))
                {
                    var labeldefID = dict[selectedFCID];
                    if ((row.Cells[1] as DataGridViewComboBoxCell)?.DataSource is List<ComboBoxItem<LabelDef>> availLabeldefs)
                    {
                        var comboBoxItem = availLabeldefs.FirstOrDefault(item => item.Value.ID == labeldefID);
                        if (comboBoxItem != null)
                        {
                            // The cell value is the LabelDef object, matching the ValueMember
                            // binding to Value.
                            row.Cells[1].Value = comboBoxItem.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each feature class ID to the ID of the LabelDef chosen in its row; rows with no
        /// choice are left out, and a repeated class ID keeps the first row's choice.
        /// </summary>
        private Dictionary<long, long> GetDataGridSettings()
        {
            var dict = new Dictionary<long, long>();
            foreach (DataGridViewRow row in dataGridOptions.Rows)
            {
                var fcitem = (ComboBoxItem<long>)row.Cells[0].Value;
                var selectedFCID = (row.Cells[1].Value as LabelDef)?.ID;
                if (selectedFCID.HasValue && !dict.ContainsKey(fcitem.Value))
                {
                    dict.Add(fcitem.Value, selectedFCID.Value);
                }
            }
            return dict;
        }

        /// <summary>
        /// Handling the event keeps DataGridView from showing its default error dialog, e.g. when a
        /// cell value does not fit a rebuilt combo list.
        /// </summary>
        private void DataGridOptions_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //Intentionally left blank to suppress errors.
        }

        /// <summary>
        /// Returns the label definitions whose label belongs to the given feature class, sorted by
        /// name; if none exist, that row cannot be filled and Apply is refused.
        /// </summary>
        private IList<ComboBoxItem<LabelDef>> GetAvailableLabelDefs(FeatureClass featureClass)
        {
            var list = new List<ComboBoxItem<LabelDef>>();
            var availLabelDefs = doc.Connection.LabelDefs.Where(def => def.Label.LabelFeatureClass.Equals(featureClass)).OrderBy(def => def.Name);
            foreach (var labelDef in availLabelDefs)
            {
                var cbitem = new ComboBoxItem<LabelDef>
                {
                    Name = labelDef.Name,
                    Value = labelDef
                };
                list.Add(cbitem);
            }
            return list;
        }

        /// <summary>
        /// True only when every row has a label definition chosen; with no rows at all it returns
        /// true.
        /// </summary>
        private bool SettingsAreValid()
        {
            foreach (DataGridViewRow row in dataGridOptions.Rows)
            {
                if (row.Cells[1].Value == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the ID of the LabelDef chosen in the row for this feature class, or 0 when no
        /// row matches, which SetNewLabelDef treats as skip. A matched row's cell is cast to
        /// LabelDef, so SettingsAreValid must pass first.
        /// </summary>
        private long GetFeatureClassID(FeatureClass featureClass)
        {
            foreach (DataGridViewRow row in dataGridOptions.Rows)
            {
                if (((ComboBoxItem<long>)row.Cells[0].Value).Value == featureClass.ID)
                {
                    return ((LabelDef)row.Cells[1].Value).ID;
                }
            }
            return 0;
        }

        /// <summary>
        /// For each feature it stores the chosen definition ID, rebuilds the text, and writes the
        /// feature back through its class. A failure on one feature leaves that feature and moves
        /// on to the next.
        /// </summary>
        private void SetNewLabelDef()
        {
            foreach (var feature in featureList)
            {
                try
                {
                    var myFeature = feature;
                    var labelDefID = GetFeatureClassID(myFeature.FeatureClass);
                    if (labelDefID < 1)
                    {
                        continue;
                    }
                    myFeature.Attributes.Get("LABEL_DEF_ID").Value = labelDefID;
                    var labelDef = doc.Connection.LabelDefs[labelDefID];
                    using (var cmd = doc.Connection.CreateCommand())
                    {
                        // The text query is keyed on the first parent feature's FID, not on the
                        // label's own FID.
                        var fid = myFeature.ParentFeatures.FirstOrDefault().FID.ToString();
                        // E.g. a statement ending in WHERE ID = $id with parent FID 42 becomes
                        // WHERE ID = 42.
                        cmd.CommandText = labelDef.SelectStatement.Replace("$id", fid);
                        var reader = cmd.ExecuteReader();
                        // The last row read sets LABEL_TEXT from its first column; if the query
                        // returns no rows, the old text is kept.
                        while (reader.Read())
                        {
                            myFeature.Attributes.Get("LABEL_TEXT").Value = reader.GetString(0);
                        }
                    }
                    myFeature.FeatureClass.UpdateFeature(ref myFeature);
                }
                catch (Exception)
                {
                    //Intentionally left blank to suppress errors.
                }
            }
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on the modal form closes it; when a row has no choice, the
            // dialog stays open after the message.
            if (SettingsAreValid())
            {
                SetNewLabelDef();
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(Resources.DialogEditLabelDef_ErrCheckSettings);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // Adds the features LabelsLogic returns, skipping those already listed, then rebuilds
            // the tree and the grid while keeping earlier choices.
            var helper = new LabelsLogic(doc);
            var selectedFeatures = helper.SelectMultipleLabelsOrGetSelectedLabels();
            foreach (var feature in selectedFeatures.ToList())
            {
                if (!featureList.Contains(feature))
                {
                    featureList.Add(feature);
                }
            }
            InitTreeView();
            ReloadDataGrid();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            var selectedNode = selectedLabelsTreeView.SelectedNode;
            if (selectedNode == null)
            {
                return;
            }
            // With a class node selected, its children remove all of that class's features; a
            // feature node has no children, so only the node itself is removed.
            foreach (var childrenNode in selectedNode.Nodes)
            {
                RemoveTreeNode(childrenNode as TreeNode);
            }
            // A class node's Name is never set, so parsing it fails and RemoveTreeNode ignores it.
            RemoveTreeNode(selectedNode);
            // Rebuilding drops a class from both tree and grid once it has no features left.
            InitTreeView();
            ReloadDataGrid();
        }

        private void RemoveTreeNode(TreeNode node)
        {
            if (node != null)
            {
                // Removes the first listed feature whose FID equals the node's Name; nodes whose
                // Name is not a number are ignored.
                if (long.TryParse(node.Name, out long fid))
                {
                    var feature = featureList.FirstOrDefault(item => item.FID == fid);
                    if (feature != null)
                    {
                        featureList.Remove(feature);
                    }
                }
            }
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            selectedLabelsTreeView.ExpandAll();
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            selectedLabelsTreeView.CollapseAll();
        }

        private void datagridview_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            var validIndex = e.RowIndex != -1 && e.ColumnIndex != -1;
            var datagridview = sender as DataGridView;
            if (datagridview.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && validIndex)
            {
                // Entering a combo cell starts editing and opens its drop-down at once, so one
                // click is enough to pick a definition.
                datagridview.BeginEdit(true);
                ((ComboBox)datagridview.EditingControl).DroppedDown = true;
            }
        }
    }
}
