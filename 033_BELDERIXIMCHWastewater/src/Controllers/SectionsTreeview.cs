using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.CH.Wastewater.Properties;
using static BELDERIX.IM.API.Functions.TreeNodeHelper;
using static BELDERIX.IM.API.Functions.TreeViewDataHelper;

namespace BELDERIX.IM.CH.Wastewater.Controllers;

/// <summary>
/// Lists the pipe sections that run into and out of one structure, under a single clickable root
/// node.
/// </summary>
internal sealed class SectionsTreeview
{
    public void InitializeTreeview(long parentFid, TreeView treeviewControl, Autodesk.Map.IM.Forms.Document document)
    {
        if (treeviewControl is null)
        {
            throw new ArgumentNullException(nameof(treeviewControl));
        }

        if (document is null)
        {
            throw new ArgumentNullException(nameof(document));
        }

        treeviewControl.CheckBoxes = false;
        treeviewControl.ShowPictures = false;
        treeviewControl.Nodes.Clear();

        List<TreeViewDataNode> treeViewDataNodes = new List<TreeViewDataNode>();

        // Sections whose FID_FEATURE_TO equals the parent flow into it; FID_FEATURE_FROM ones flow
        // out of it.
        FeatureClass sectionFeatureClass = document.Connection.FeatureClasses["WW_PI_SECTION"];
        List<Feature> sectionsTo = GetSections(parentFid, "FID_FEATURE_TO", sectionFeatureClass).ToList();
        List<Feature> sectionsFrom = GetSections(parentFid, "FID_FEATURE_FROM", sectionFeatureClass).ToList();

        // The "to" group is added before the "from" group, which sets their order under the root.
        AddTreeViewDataNodes(treeViewDataNodes, Resources.WasteWaterEquipmentTreeviewSectionTo, sectionsTo);
        AddTreeViewDataNodes(treeViewDataNodes, Resources.WasteWaterEquipmentTreeviewSectionFrom, sectionsFrom);

        TreeNode sectionsTreeNode = CreateSectionsTreeNode(treeviewControl, sectionsTo, sectionsFrom, document);
        foreach (TreeNode node in treeViewDataNodes.ToTreeNodes(
            (treeDataNode, level) => (EventHandler)((sender, args) =>
            {
                CreateClickEvent((TreeNode)sender, document);
            }),
            (node, level) => null,
            (node, level) => string.Empty))
        {
            node.Expanded = true;
            sectionsTreeNode.Nodes.Add(node);
        }

        treeviewControl.Refresh();
    }

    private TreeNode CreateSectionsTreeNode(TreeView treeviewControl, List<Feature> toSections, List<Feature> fromSections, Autodesk.Map.IM.Forms.Document document)
    {
        TreeNode sectionsTreeNode = new TreeNode
        {
            Text = Resources.SectionsTreeviewSectionsNodeText,
            Expanded = true,
            Tag = toSections.Union(fromSections).Select(section => section.FID)
        };
        sectionsTreeNode.Expanded = true;
        sectionsTreeNode.Clickable = true;
        sectionsTreeNode.Click += (sender, args) =>
        {
            CreateClickEvent((TreeNode)sender, document);
        };

        treeviewControl.Nodes.Add(sectionsTreeNode);
        return sectionsTreeNode;
    }

    private static IEnumerable<Feature> GetSections(long parentFid, string sectionAttributeName, FeatureClass? sectionFeatureClass)
    {
        // Unlike the maintenance query, the FID is compared unquoted, e.g. FID_FEATURE_TO=42, and
        // exceptions are not caught here.
        return sectionFeatureClass != null ? sectionFeatureClass.GetFeatures(sectionAttributeName + "=" + parentFid).ToList() : Enumerable.Empty<Feature>();
    }

    private void AddTreeViewDataNodes(List<TreeViewDataNode> treeViewDataNodes, string nodeParentCaption, IEnumerable<Feature> features)
    {
        treeViewDataNodes.AddRange(
            GetGroupedTreeviewDataNodes(
                features,
                nodeParentCaption,
                feature => feature.Attributes.ToDesignationWithFidFormat()));
    }

    private void CreateClickEvent(TreeNode treeNode, Autodesk.Map.IM.Forms.Document document)
    {
        treeNode.OpenDialogOnNodeClick(document);
    }
}
