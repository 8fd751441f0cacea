/*
 * Tree node that groups the boundary lines of an area topology. Its caption is the caption of the
 * topology's line class, and its children are line feature nodes. It is no feature itself, so its
 * features, all its features and its feature checks are gathered from its direct children. Its
 * context menu opens the line class dialog for the children's features or highlights them on the
 * map of the document given to the constructor.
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
    /// Class node of an area topology's boundary lines below a centroid feature node; its children
    /// are the lines of that centroid.
    /// </summary>
    public sealed class AreaTopoLineFClassViewNode : BaseViewNode
    {
        private readonly Document document;

        public AreaTopoLineFClassViewNode(WfStructureNode structurenode, Document doc) : base(structurenode)
        {
            document = doc;
            ImageKey = "LineString";
            SelectedImageKey = "LineString";
            // The cast requires the structure node to be a WfAreaTopoNode; any other structure
            // node throws InvalidCastException here.
            Text = ((WfAreaTopoNode)structurenode).Topology.LineClass.Caption;

            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.ShowDlgForm, null, new EventHandler((s, e) => ShowDialog()), "show"));
            ContextMenuStrip.Items["show"].Image = IconAsImage.Attributes;
            // GetFeatures runs on each click, so the highlight covers the child lines present at
            // that moment.
            ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.HighlightFeatures, null, new EventHandler((s, e) => document.Map.HighlightFeatures(GetFeatures(), HighlightModes.Both, false)), "highlight"));
            ContextMenuStrip.Items["highlight"].Image = IconAsImage.HighlightFeature;
        }

        public override bool IsFeature => false;

        /// <summary>
        /// The lines are deleted one by one from their own nodes.
        /// </summary>
        public override bool DeleteFeatures()
        {
            return true;
        }

        public override FeatureList GetFeatures()
        {
            FeatureList features = new FeatureList();
            // Each child adds its own Feature, so three line nodes give three features, and no
            // children give an empty list.
            foreach (BaseViewNode node in Nodes)
                features.Add(node.Feature);
            return features;
        }

        public override FeatureList GetAllFeatures()
        {
            FeatureList features = new FeatureList();
            foreach (BaseViewNode node in Nodes)
                features.AddRange(node.GetAllFeatures());
            return features;
        }

        public override Feature GetParentFeature()
        {
            // The parent is the centroid's feature node, so its Feature is returned; a node not
            // yet added to the tree gives null.
            return HasParent ? ((BaseViewNode)Parent).Feature : null;
        }

        public override void ShowDialog()
        {
            // Opens a single line class dialog with the FIDs of all child lines at once.
            document.Dialogs.Item(((WfAreaTopoNode)StructureNode).Topology.LineClass).Show(GetFeatures().FIDs);
        }

        public override List<FeatureCheckPair> GetFeatureChecks()
        {
            List<FeatureCheckPair> featurechecks = new List<FeatureCheckPair>();
            foreach (BaseViewNode node in Nodes)
                featurechecks.AddRange(node.GetFeatureChecks());
            return featurechecks;
        }
    }
}
