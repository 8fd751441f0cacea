/*
 * Shows the labels to rotate in a tree, lets the user add labels picked on the map or remove the
 * selected one, and takes an angle from a number field limited to -400..400. Apply stores that
 * angle and closes with DialogResult.OK, Cancel closes with Abort, and the angle and edited list
 * stay in the internal fields for the code that opened the form.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Forms;
using System.Collections.Generic;
using System.Windows.Forms;
using BELDERIX.IM.API.Data;
using System;
using BELDERIX.IM.API.Functions;
using System.Linq;
using BELDERIX.IM.MAP.BOXtools.Properties;
using TreeNode = System.Windows.Forms.TreeNode;

namespace BELDERIX.IM.MAP.BOXtools.Labels.RotateLabels;

/// <summary>
/// Dialog to rotate selected labels
/// </summary>
public partial class DialogRotateLabels : Form    
{
    /// <summary>
    /// Set only when Apply is pressed.
    /// </summary>
    internal double angle;
    /// <summary>
    /// The constructor keeps the caller's list itself, not a copy, so adding and removing labels
    /// here changes that list.
    /// </summary>
    internal List<Feature> featureList;
    Document document;

    /// <summary>
    /// Constructor
    /// </summary>
    
    public DialogRotateLabels(Document doc, List<Feature> list)
    {
        document = doc;
        featureList = list;
        InitializeComponent();
    }

    /// <summary>
    /// Dialog loaded
    /// </summary>
    private void DialogRotateLabels_Load(object sender, System.EventArgs e)
    {
        this.Text = Resources.DialogRotateLabelTitle;
        lblRotationInGon.Text = Resources.DialogRotateLabelRotationInGon;
        btnAdd.Image = TiffFactory.GetImage(TiffNames.EditFeatures, true, true);
        btnRemove.Image = TiffFactory.GetImage(TiffNames.Delete, true, true);
        
        InitTreeview();
    }

    private void InitTreeview()
    {
        // Rebuilt from scratch after every add or remove; each node's Tag holds its feature's FID
        // so removal can find the feature again.
        tvSelectedLabels.Nodes.Clear();
        foreach (var f in featureList)
        {
            var factory = new UserFriendlyStringConverterFactory();
            var node = new TreeNode(f.ToUserFriendlyString(factory));
            node.Tag = f.FID;
            tvSelectedLabels.Nodes.Add(node);
        }
        if (tvSelectedLabels.Nodes.Count > 0)
            tvSelectedLabels.SelectedNode = tvSelectedLabels.Nodes[0];
        tvSelectedLabels.Focus();
    }

    /// <summary>
    /// Apply button clicked
    /// </summary>
    private void btnApply_Click(object sender, System.EventArgs e)
    {
        angle = (double)absoluteNumericUpDown.Value;
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Cancel button clicked
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        DialogResult = DialogResult.Abort;
        Close();
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
        var logic = new LabelsLogic(document);
        var items = logic.SelectMultipleLabelsOrGetSelectedLabels().ToList();
        if (items.Count < 1) return;

        foreach (var item in items)
        {
            // Labels the list already contains are not added twice.
            if (!featureList.Contains(item))
                featureList.Add(item);
        }
        InitTreeview();
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
        if (tvSelectedLabels.SelectedNode == null) return;
        // The FID is read back from the Tag as a double and compared with each feature's FID;
        // First throws if no feature matches.
        double value = double.Parse(tvSelectedLabels.SelectedNode.Tag.ToString());
        var feature = featureList.First(item => item.FID == value);
        featureList.Remove(feature);
        InitTreeview();
    }
}
