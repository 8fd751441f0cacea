/*
 * Fills a tree view with the point features attached to one site. It queries WA_POINT for rows
 * whose FID_SITE equals the given site FID and swaps each point for its attribute feature when one
 * exists. It then groups the results by feature class and passes them to TreeNodeHelper, which
 * builds expanded top-level nodes. Each node opens its feature's dialog when clicked, and every
 * call clears the control first, so the tree is replaced rather than appended to.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.CH.Water.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.CH.Water.Controllers
{
    internal class SiteTreeview
    {
        internal void InitializeTreeview(long parentFid, TreeView treeviewControl, Document document)
        {
            if (treeviewControl == null)
            {
                throw new ArgumentNullException(nameof(treeviewControl));
            }

            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            // Old nodes are cleared before loading, so a site with no points leaves an empty tree
            // that is still refreshed.
            treeviewControl.CheckBoxes = false;
            treeviewControl.ShowPictures = false;
            treeviewControl.Nodes.Clear();

            var treeviewDataNodes = new List<TreeViewDataNode>();
            //select all POINT and load into treeview
            var pntFc = document.Connection.FeatureClasses["WA_POINT"];
            // The query result is held in a list, so the count check and the grouping use one
            // result without running the query again.
            var linked = GetLinkedItems(parentFid, pntFc).ToList();
            if (linked.Count() > 0)
            {
                treeviewDataNodes.AddRange(this.GetTreeViewDataNodesToAdd(this.GetAttrFeatureFIDs(linked)));

                // Each node's click handler casts the sender back to TreeNode and forwards it,
                // with the document, to CreateClickEvent.
                var siteNodes = TreeNodeHelper.ToTreeNodes(treeviewDataNodes,
                    (treeDataNode, level) => { return (sender, args) => { this.CreateClickEvent((TreeNode)sender, document); }; },
                    (node, level) => null,
                    (node, level) => { return string.Empty; });

                foreach (var treeNode in siteNodes)
                {
                    treeNode.Expanded = true;
                    treeviewControl.Nodes.Add(treeNode);
                }
            }

            treeviewControl.Refresh();
        }

        /// <summary>
        /// Maps each point lazily to its utility feature's attribute feature, or keeps the point
        /// when either is missing, so there is one output per input point.
        /// </summary>
        private IEnumerable<Feature> GetAttrFeatureFIDs(List<Feature> points)
        {
            foreach (var feature in points)
            {
                var utilFeature = feature.GetUtilityFeatureFromGeomFeature();
                if (utilFeature is null || utilFeature.AttrFeature is null)
                {
                    yield return feature;
                    continue;
                }
                yield return utilFeature.AttrFeature;
            }
            yield break;
        }

        /// <summary>
        /// Builds the filter as plain text; for example, parentFid 42 gives "FID_SITE = 42".
        /// </summary>
        private static IEnumerable<Feature> GetLinkedItems(long parentFid, FeatureClass featureClass)
        {
            //filter the searched features with the filter subset
            return featureClass.GetFeatures(string.Concat("FID_SITE", " = ", parentFid));
        }

        private IEnumerable<TreeViewDataNode> GetTreeViewDataNodesToAdd(IEnumerable<Feature> features)
        {
            var result = new List<TreeViewDataNode>();
            // Features are grouped by class name, and null features fall into a group keyed "-".
            var groupedItems = features.ToList().GroupBy(feature => this.GetFeatureClassName(feature));
            foreach (var group in groupedItems)
            {
                // A null first feature means the group holds null features; that group is skipped,
                // because there is no feature class to take a caption from.
                var firstFeatureWithAttribute = group.First();
                if (firstFeatureWithAttribute != null)
                {
                    result.AddRange(TreeViewDataHelper.GetGroupedTreeviewDataNodes(
                        group, firstFeatureWithAttribute.FeatureClass.Caption, item => this.GetString(item))
                        );
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Node text is the NAME_NUMBER value followed by the FID in brackets, such as "A12
        /// (5003)", or only "5003" when the attribute is absent.
        /// </summary>
        private string GetString(Feature feature)
        {
            if (feature.Attributes.TryGet("NAME_NUMBER", out _))
            {
                return $"{feature.Attributes.Get("NAME_NUMBER").ValueString} ({feature.FID})";
            }
            return $"{feature.FID}";
        }

        private string GetFeatureClassName(Feature feature)
        {
            if (feature == null)
            {
                return "-";
            }
            return feature.FeatureClass.Name;
        }

        private void CreateClickEvent(TreeNode treeNode, Document document)
        {
            TreeNodeHelper.OpenDialogOnNodeClick(treeNode, document);
        }
    }
}
