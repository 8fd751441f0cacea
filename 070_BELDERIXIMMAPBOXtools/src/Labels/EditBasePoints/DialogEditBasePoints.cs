/*
 * Lets the user pick a label anchor point from a grid of three horizontal by five vertical radio
 * buttons drawn over a picture, and edit the list of label features it applies to. The constructor
 * keeps the caller's document and list object itself, so Add and Remove change that same list. On
 * load the radio buttons and captions are moved onto the picture, the captions are localized, and
 * the tree is filled from the list. Each radio button handler writes its column and row names into
 * selectedBasePoint. Apply and Abort only set DialogResult and close, leaving the chosen point and
 * the edited list in the fields.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Tools.Localization;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using TreeNode = System.Windows.Forms.TreeNode;


namespace BELDERIX.IM.MAP.BOXtools.Labels.EditBasePoints
{
    public partial class DialogEditBasePoints : Form
    {
        /// <summary>
        /// Holds no chosen position until some radio button's Checked value changes.
        /// </summary>
        internal BasePoint selectedBasePoint = new BasePoint();
        internal List<Feature> featureList;
        Document doc;

        public DialogEditBasePoints(Document document, List<Feature> labelList)
        {
            featureList = labelList;
            doc = document;
            InitializeComponent();
        }

        private void DialogEditBasePoints_Load(object sender, System.EventArgs e)
        {
            this.Text = Properties.Resources.DialogEditBasePointTitle;
            // ToList takes a copy of the matches first, because SetTransparent reparents each
            // control and would otherwise change the panel's Controls collection while it is being
            // enumerated.
            GetControls(panelAlignment, typeof(RadioButton)).ToList().ForEach(rButton =>
            {
                SetTransparent(rButton, pbxAlignment);
            });

            // The captions are still direct children of the panel, so they are found here even
            // though the radio buttons now sit inside the picture box.
            GetControls(panelAlignment, typeof(Label)).ToList().ForEach(rButton =>
            {
                SetTransparent(rButton, pbxAlignment);
            });

            btnAdd.Image = TiffFactory.GetImage(TiffNames.olsymbolma, true, true);
            btnRemove.Image = TiffFactory.GetImage(TiffNames.mapverschieben2, true, true);
            InitLabels();
            InitTreeview();

        }

        private void InitTreeview()
        {
            // Rebuilds the whole tree from featureList, so Add and Remove call this again after
            // changing the list, which also re-runs the radio button preselection.
            tvSelectedLabels.Nodes.Clear();
            var bpDescriptionList = new List<string>();
            foreach (var label in featureList)
            {
                var factory = new UserFriendlyStringConverterFactory();
                var node = new TreeNode(label.ToUserFriendlyString(factory))
                {
                    Tag = label.FID
                };
                tvSelectedLabels.Nodes.Add(node);
                bpDescriptionList.Add(GetBasePointDescription(label));
            }
            if(bpDescriptionList.Count> 0)
            {
                // One radio button is chosen only when every label yields the same description,
                // e.g. two labels both "LeftDescent" give the name rbtnLeftDescent, changed to
                // rbtnLeftBottom.
                var bpDistinctDescription = bpDescriptionList.Distinct();
                if (bpDistinctDescription.Count() == 1)
                {
                    // if there is only one unique basepoint we should select it
                    var controlname = "rbtn" + bpDistinctDescription.FirstOrDefault().Replace("Descent", "Bottom");
                    // Searching all children is needed because the radio buttons sit inside the
                    // picture box inside the panel, not directly on the form.
                    var control = this.Controls.Find(controlname, true).FirstOrDefault();
                    if (control != null && control.Name == controlname)
                        control.Select();
                }
            }
            else
            {
                // With no labels in the list, the center/baseline button is the default.
                rbtnCenterBaseline.Select();
            }

            tvSelectedLabels.SelectedNode = tvSelectedLabels.Nodes.OfType<TreeNode>().FirstOrDefault();
            tvSelectedLabels.Focus();
        }
        private string GetBasePointDescription(Feature feature)
        {
            // Both attributes must exist and be non-null; otherwise the label gets an empty
            // description, which keeps the labels from sharing a single description unless every
            // label is missing them.
            if (feature.Attributes.Contains("HORIZONTAL_ALIGNMENT") & feature.Attributes.Contains("VERTICAL_ALIGNMENT"))
            {
                if (!feature.Attributes["HORIZONTAL_ALIGNMENT"].IsDBNull & !feature.Attributes["VERTICAL_ALIGNMENT"].IsDBNull)
                {
                    // The result matches a radio button name without its prefix, e.g. "Center" +
                    // "Baseline" gives "CenterBaseline", which maps to rbtnCenterBaseline. Descent
                    // is mapped to the Bottom row in InitTreeview.
                    return feature.Attributes["HORIZONTAL_ALIGNMENT"].ValueString + feature.Attributes["VERTICAL_ALIGNMENT"].ValueString;
                }
            }
            return string.Empty;

        }

        private void InitLabels()
        {
            // Captions come from the localized enum descriptions, and the bottom row uses the
            // Descent value.
            lblLeft.Text = EnumLocalize.GetEnumDescription(LabelDefHorizontalAlignment.Left);
            lblCenter.Text = EnumLocalize.GetEnumDescription(LabelDefHorizontalAlignment.Center);
            lblRight.Text = EnumLocalize.GetEnumDescription(LabelDefHorizontalAlignment.Right);

            lblTop.Text = EnumLocalize.GetEnumDescription(LabelDefVerticalAlignment.Top);
            lblCapline.Text = EnumLocalize.GetEnumDescription(LabelDefVerticalAlignment.Capline);
            lblHalfline.Text = EnumLocalize.GetEnumDescription(LabelDefVerticalAlignment.Halfline);
            lblBaseline.Text = EnumLocalize.GetEnumDescription(LabelDefVerticalAlignment.Baseline);
            lblBottom.Text = EnumLocalize.GetEnumDescription(LabelDefVerticalAlignment.Descent);
        }

        /// <summary>
        /// Moves the control onto the picture box so its transparent background shows the picture,
        /// and sends the picture box behind its siblings in the panel.
        /// </summary>
        private void SetTransparent(Control control, Control parent)
        {
            control.BackColor = Color.Transparent;
            this.PointToScreen(control.Location);
            control.Parent = parent;
            parent.SendToBack();
        }

        /// <summary>
        /// Recursively collects every descendant of the exact given type, deepest levels first,
        /// then direct children; subclasses of the type are not matched.
        /// </summary>
        public IEnumerable<Control> GetControls(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();

            return controls
                .SelectMany(ctrl => GetControls(ctrl, type))
                .Concat(controls)
                .Where(c => c.GetType() == type);
        }

        /// <summary>
        /// Like every position handler, it runs whenever this button's Checked value changes and
        /// stores its fixed column and row names.
        /// </summary>
        private void rbtnLeftTop_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Left", "Top");
        }

        private void rbtnLeftCapline_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Left", "Capline");
        }

        private void rbtnLeftHalfline_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Left", "Halfline");
        }

        private void rbtnLeftBaseline_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Left", "Baseline");
        }

        private void rbtnLeftBottom_CheckedChanged(object sender, EventArgs e)
        {
            // The bottom row stores "Bottom", while InitTreeview maps the stored Descent value to
            // the same row.
            SetPosition("Left", "Bottom");
        }

        private void rbtnCenterTop_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Center", "Top");
        }

        private void rbtnCenterCapline_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Center", "Capline");
        }

        private void rbtnCenterHalfline_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Center", "Halfline");
        }

        private void rbtnCenterBaseline_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Center", "Baseline");
        }

        private void rbtnCenterBottom_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Center", "Bottom");
        }

        private void rbtnRightTop_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Right", "Top");
        }

        private void rbtnRightCapline_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Right", "Capline");
        }

        private void rbtnRightHalfline_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Right", "Halfline");
        }

        private void rbtnRightBaseline_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Right", "Baseline");
        }

        private void rbtnRightBottom_CheckedChanged(object sender, EventArgs e)
        {
            SetPosition("Right", "Bottom");
        }

        /// <summary>
        /// The dialog result tells the caller whether Apply (OK) or Abort was pressed.
        /// </summary>
        private void CloseForm(DialogResult res)
        {
            DialogResult = res;
            Close();
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            CloseForm(DialogResult.Abort);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            CloseForm(DialogResult.OK);
        }

        /// <summary>
        /// Overwrites both parts of the shared selectedBasePoint object rather than replacing it.
        /// </summary>
        private void SetPosition(string hor, string vert)
        {
            selectedBasePoint.horizonal = hor;
            selectedBasePoint.vertical = vert;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {

            LabelsLogic labelsLogic = new LabelsLogic(doc);
            // Takes the labels picked in the document; an empty result leaves the list and tree
            // unchanged.
            var features = labelsLogic.SelectMultipleLabelsOrGetSelectedLabels().ToList();
            if(features.Count() < 1)
            {
                return;
            }
            foreach (var lbl in features)
            {
                // Labels already in the list are skipped, so adding the same selection twice gives
                // no duplicate nodes.
                if (!featureList.Contains(lbl))
                {
                    featureList.Add(lbl);
                }
            }
            InitTreeview();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Nothing happens when no node is selected.
            if (tvSelectedLabels?.SelectedNode?.Tag == null)
                return;
            // The tag stores the FID as a number, so it is turned back into a double through its
            // string form; First requires a feature with that FID to be in the list.
            var fid = double.Parse(tvSelectedLabels.SelectedNode.Tag.ToString());
            var selectedFeature = featureList.First(item => item.FID == fid);
            if (selectedFeature is object)
            {
                featureList.Remove(selectedFeature);
                InitTreeview();
            }
        }
    }
}
