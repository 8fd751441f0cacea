/*
 * Tree node for one boundary line of an area topology. The constructor rejects a feature outside
 * the topology's line class and builds a menu to delete, show or highlight the line. Deleting asks
 * for confirmation, deletes the feature through its class and then has the topology structure node
 * rebuild the subtree of the centroid's feature node, two levels up. Its feature checks are the
 * topology's line checks, each paired with this line's FID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Map.IM.Map.MapLogic;
using BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks;
using BELDERIX.IM.CH.ObjectWorkflows.Properties;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
    /// <summary>
    /// One boundary line of an area topology below its line class node.
    /// </summary>
    public sealed class AreaTopoLineFeatureViewNode : BaseViewNode
    {
        private readonly Document document;
        private readonly WfAreaTopoNode topoStructureNode;

        public AreaTopoLineFeatureViewNode(WfAreaTopoNode structurenode, Document doc, Feature f) : base(structurenode, f)
        {
            // Compares the feature's class with the topology's line class; a feature of any other
            // class is rejected before any field is set.
            if (f.FeatureClass != structurenode.Topology.LineClass)
                throw new ArgumentException(Resources.InvalidFeature);

            topoStructureNode = structurenode;
            document = doc;
            ForeColor = System.Drawing.Color.Blue;
            ImageKey = "LineString";
            SelectedImageKey = "LineString";
            Text = "FID: " + f.FID;

            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.DeleteFeature, null, new EventHandler(DelFeature_Click), "delete"));
            ContextMenuStrip.Items["delete"].Image = IconAsImage.DeleteFeature;
            ContextMenuStrip.Items.Add(new ToolStripSeparator());
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.ShowDlgForm, null, new EventHandler((s, e) => ShowDialog()), "show"));
            ContextMenuStrip.Items["show"].Image = IconAsImage.Attributes;
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.HighlightFeature, null, new EventHandler((s, e) => document.Map.HighlightFeatures(GetFeatures(), HighlightModes.Both, false)), "highlight"));
            ContextMenuStrip.Items["highlight"].Image = IconAsImage.HighlightFeature;
        }

        private void DelFeature_Click(object sender, EventArgs e)
        {
            try
            {
                // Button2 makes No the default, so pressing Enter does not delete; any answer but
                // Yes leaves the feature in place.
                if (MessageBox.Show(Resources.AskToDeleteFeature, Resources.DeleteFeature, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;

                // The deletion comes first, so the subtree is rebuilt from the data after the line
                // is gone. GetParentFeature and Parent.Parent are still read through this node,
                // which is attached at that point.
                Feature.FeatureClass.DeleteFeature(Feature.FID);
                // The line class node hangs below the centroid's feature node, whose subtree is rebuilt.
                topoStructureNode.BuildTopologySubTree(GetParentFeature(), (BaseViewNode)Parent.Parent);
            }
            catch (ApplicationException ex)
            {
                // Only an ApplicationException is caught and shown in a message box; any other
                // exception passes on to the caller.
                MessageBox.Show(ex.Message, Resources.DeleteFeature, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override bool IsFeature => true;

        /// <summary>
        /// A line is deleted from its own menu item only.
        /// </summary>
        public override bool DeleteFeatures()
        {
            return true;
        }

        public override FeatureList GetFeatures()
        {
            return new FeatureList(Feature);
        }

        public override FeatureList GetAllFeatures()
        {
            return new FeatureList(Feature);
        }

        /// <summary>
        /// The centroid feature the line class node hangs below.
        /// </summary>
        public override Feature GetParentFeature()
        {
            // Asks the class node, which returns its own parent's Feature, so going two levels up
            // gives the centroid. A node without a parent gives null.
            return HasParent ? ((BaseViewNode)Parent).GetParentFeature() : null;
        }

        public override void ShowDialog()
        {
            document.Dialogs.Item(Feature.FeatureClass).Show(Feature);
        }

        public override List<FeatureCheckPair> GetFeatureChecks()
        {
            List<FeatureCheckPair> featurechecks = new List<FeatureCheckPair>();
            // Adds one pair for each check in the topology's line check list, all with this line's
            // FID; with no checks the list stays empty.
            foreach (FeatureCheck check in topoStructureNode.TopoLineFeatureChecks)
                featurechecks.Add(new FeatureCheckPair(Feature.FID, check));
            return featurechecks;
        }
    }
}
