/*
 * Provides a workflow panel for digitizing signal-detail point features. A combo box lists
 * SM_RS_POSITION features as locations, and a tree shows eight feature classes with their
 * type-domain entries as children. The constructor builds the controls, sets their texts, then
 * fills the combo box and the unfiltered tree; typing in the search box rebuilds the tree with
 * that filter. The Digitize button uses the selected child node and its parent to digitize points
 * in the parent's class, writing the type ID and chosen location into each new feature. The
 * map-select button picks a position on the map and selects it in the combo box.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using AcMapThemeUtilMgd;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Documents;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using BELDERIX.IM.CH.Streetmanagement.Workflows.Controls;

namespace BELDERIX.IM.CH.Streetmanagement.Workflows.Forms
{
    public partial class WorkflowCreateSignalDetail : WorkflowUserControlDesktop
    {
        #region con / destructor

        /// <summary>
        /// InitializeComponent must run first because every later step sets texts on, or fills,
        /// controls it creates; Register here pairs with Unregister in Dispose.
        /// </summary>
        public WorkflowCreateSignalDetail(WorkflowCreateSignalDetailData data, IWorkflowContainer parentWorkflowContainer)
            : base(data)
        {
            InitializeComponent();

            Register();

            InitForm();

            // Runs after InitForm, so its texts for lblSearch, lblTitle and btnDigitize replace
            // the ones InitForm set.
            AssignResources();

            FillComboBox();

            // An empty filter lets GetChildren keep every domain entry.
            FillTreeView(string.Empty);
        }

        private void InitForm()
        {
            lblSearch.Text = Resources.WorkflowCreateSignalDetail_InitForm_Label_Search;
            lblTitle.Text = Resources.WorkflowCreateSignalDetail_InitForm_Label_DigitizeSignalDetail;
            btnDigitize.Text = Resources.DigitizeFeatures_Digitize;
            btnMapSelect.Image = TiffFactory.GetImage(TiffNames.zoomtoselectedfeature16_icon, true, true);
        }

        private void AssignResources()
        {
            lblPosition.Text = Properties.Resources.WorkflowCreateSignalDetailLblPosText;
            lblSearch.Text = Properties.Resources.WorkflowCreateSignalDetailLblSrchText;
            btnDigitize.Text = Properties.Resources.WorkflowCreateSignalDetailBtnDigitText;
            lblTitle.Text = Properties.Resources.WorkflowCreateSignalDetailLblTitleText;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Unregister runs only on explicit disposal, matching the Register call in the
            // constructor.
            if (disposing)
                Unregister();

            base.Dispose(disposing);
        }

        private void FillComboBox()
        {
            // Clearing first keeps a refill from duplicating entries.
            coboLocation.Items.Clear();

            // SM_RS_POSITION
            var posFC = Document.Connection.FeatureClasses["SM_RS_POSITION"];

            // If the class or its features are missing, the combo box stays empty, and
            // DigitizeFeatures then reads a position ID of 0.
            var features = posFC?.GetFeatures();
            if (features == null)
                return;

            foreach (var feature in features)
            {
                var val = feature.FID;
                // For example, NAME_NUMBER "A12" on FID 57 gives the text "A12 (57)" and the value
                // 57.
                var txt = $"{feature.Attributes["NAME_NUMBER"].ValueString} ({val})";

                coboLocation.Items.Add(new ComboBoxItem(txt, val));
            }
        }

        private void FillTreeView(string filter)
        {
            // Layout is suspended while nodes are rebuilt and resumed in finally, so an exception,
            // which is only traced, still resumes layout; the tree may then be partly filled.
            tvItems.SuspendLayout();
            try
            {
                tvItems.Nodes.Clear();

                // Adds one top-level node per dictionary entry, each holding its filtered type
                // entries.
                GetFeatureClasses().ToList().ForEach(kvp =>
                {
                    tvItems.Nodes.Add(GetNodes(kvp, filter));
                });

                tvItems.ExpandAll();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
            finally
            {
                tvItems.ResumeLayout();
            }
        }

        private Dictionary<string, string> GetFeatureClasses()
        {
            // Maps each feature class to digitize to the domain that lists its types; "*parent*"
            // marks a class with no type domain.
            return new Dictionary<string, string>
            {
                {"SM_RS_SIGN", "SM_RS_SIGN_TYPE_TBD"},
                {"SM_RS_INFO_NOTES", "SM_RS_INFONOTE_TYPE_TBD"},
                {"SM_RS_SUPPLEMENTS", "SM_RS_SUPPLEMENT_TYPE_TBD"},
                {"SM_RS_SIGN_POST", "SM_RS_SIGNPOST_TYPE_TBD"},
                {"SM_RS_TOWN_SIGN", "*parent*"},
                {"SM_RS_FW_HINT_SIGN", "SM_RS_FW_HINT_TYPE_TBD"},
                {"SM_RS_FW_SIGN_POST", "SM_RS_FW_SIGN_TYPE_TBD"},
                {"SM_RS_NUMBER_PANEL", "SM_RS_NRPANEL_TYPE_TBD"}
            };
        }

        private TreeNode GetNodes(KeyValuePair<string, string> kvp, string filter)
        {
            var parent = new TreeNode();
            parent.Text = GetFeatureClassName(kvp.Key);
            parent.Tag = kvp.Key;

            // A "*parent*" class gets a single child that repeats its own text and tag; the filter
            // is not applied to it, and its tag is non-numeric, so DigitizeFeatures digitizes
            // points but writes no type.
            if (kvp.Value.Equals("*parent*", StringComparison.InvariantCultureIgnoreCase))
            {
                parent.Nodes.Add(new TreeNode { Text = parent.Text, Tag = kvp.Key });
            }
            else
            {
                parent.Nodes.AddRange(GetChildren(kvp.Value, filter));
            }

            return parent;
        }

        /// <summary>
        /// Returns an empty array when the domain is missing or any exception occurs, so the parent
        /// node is then shown without children.
        /// </summary>
        private TreeNode[] GetChildren(string featureClass, string filter)
        {
            try
            {
                var nodes = new List<TreeNode>();

                var domain = Document.Connection.Domains[featureClass];
                if (domain == null)
                    return nodes.ToArray();

                foreach (var entry in domain.Entries)
                {
                    var text = entry.Value;

                    if (!string.IsNullOrEmpty(filter))
                    {
                        // Case-insensitive substring match, for example filter "halt" keeps an
                        // entry "HALT VERBOTEN".
                        if (!text.ToUpper().Contains(filter.ToUpper()))
                            continue;
                    }

                    // The entry ID becomes the tag that DigitizeFeatures later checks for being
                    // numeric and writes to ID_TYPE.
                    nodes.Add(new TreeNode { Text = text, Tag = entry.ID });
                }

                return nodes.ToArray();
            }
            catch
            {
                return new List<TreeNode>().ToArray();
            }
        }

        private string GetFeatureClassName(string featureClass)
        {
            try
            {

                // Falls back to the raw class name when the class is missing or the lookup throws.
                var fc = Document.Connection.FeatureClasses[featureClass];
                if (fc == null)
                    return featureClass;

                return fc.Caption;
            }
            catch
            {
                return featureClass;
            }
        }

        private void DigitizeFeatures(string nodeTag, string parentNodeTag)
        {
            try
            {
                // The child tag carries the type and the parent tag names the feature class; both
                // are required.
                if (string.IsNullOrEmpty(nodeTag) || string.IsNullOrEmpty(parentNodeTag))
                    return;

                // 0 means no location is chosen, and FID_RS_POSITION is then left unchanged.
                var posId = ((ComboBoxItem?)coboLocation.SelectedItem)?.Value ?? 0;

                var fc = Document.Connection.FeatureClasses[parentNodeTag];
                // The prompt text is formatted with the class caption; if the class is missing,
                // the exception is caught and traced below.
                var features = Document.Map.DigitizeFeatures(fc, FeatureClassType.Point, string.Format(Resources.WorkflowCreateSignalDetail_WorkflowDigitizeFeatures_Text, fc.Caption));
                // Only numeric tags, which come from domain entries, update the new features.
                if (IsNumeric(nodeTag))
                {
                    foreach (var feature in features)
                    {
                        //Aktualisieren der Daten
                        feature.Attributes["ID_TYPE"].Value = nodeTag;

                        if (posId != 0)
                        {
                            feature.Attributes["FID_RS_POSITION"].Value = posId;
                        }

                        // A local copy is needed because a foreach iteration variable cannot be
                        // passed by ref.
                        var feat = feature;

                        fc.UpdateFeature(ref feat);
                    }
                }
            }
            catch (Exception exc)
            {
                Trace.TraceError(exc.Message);
            }
        }

        private bool IsNumeric(string input)
        {
            // Accepts only values that fit in an int; a larger ID fails the check, so no
            // attributes are written.
            return int.TryParse(input, out _);
        }
        #endregion

        #region events

        private void btnDigitize_Click(object sender, EventArgs e)
        {
            if (tvItems.SelectedNode == null)
                return;

            // Top-level class nodes have no parent, so only child nodes can trigger digitizing.
            if (tvItems.SelectedNode.Parent == null)
                return;

            DigitizeFeatures(tvItems.SelectedNode?.Tag.ToString(), tvItems.SelectedNode.Parent?.Tag.ToString());
        }

        private void tbxSearch_TextChanged(object sender, EventArgs e)
        {
            // Each text change rebuilds the whole tree and queries every domain again.
            FillTreeView(tbxSearch.Text);
        }

        private void btnMapSelect_Click(object sender, EventArgs e)
        {
            // 0 means nothing was picked, and the current selection is then left unchanged.
            var posId = Document.SelectFromMap("SM_RS_POSITION")?.FID ?? 0;
            if (posId == 0)
                return;

            // The loop keeps going after a match, so the last matching item ends up selected; if
            // none matches, the selection stays unchanged.
            foreach (var item in coboLocation.Items)
            {
                if (((ComboBoxItem)item).Value == posId)
                {
                    coboLocation.SelectedItem = item;
                }
            }
        }
        #endregion

        #region protected / private Methods

        protected override void RefreshForTheme()
        {
            base.RefreshForTheme();
            // Reapplies the panel and control colors after the base class refreshes for the new
            // theme.
            UpdateTheme();
        }

        private void UpdateTheme()
        {
            BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapCurrentTheme.ControlTextColor;

            //Input Controls
            tbxSearch.SetThemeColor();
            btnMapSelect.SetThemeColor();
            btnMapSelect.Image = TiffFactory.GetImage(TiffNames.zoomtoselectedfeature16_icon, true, true);

            //button control
            btnDigitize.SetThemeColor();
        }
        #endregion
    }
}
