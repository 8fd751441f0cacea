using BELDERIX.IM.API.Functions;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using Autodesk.Map.IM.Forms;
using Document = Autodesk.Map.IM.Forms.Document;
using BELDERIX.IM.API.Data;

namespace BELDERIX.IM.CH.Gas.Controllers
{
    /// <summary>
    /// Fills a tree with every element linked to one site, grouped by feature class.
    /// </summary>
    class SiteTreeview
    {
        /// <summary>
        /// Theses method initializes a treeview in a dialogplugin to show all elements, linked to the corresponding a site.
        /// </summary>
        /// <param name="parentFid"> Site GaFid.</param>
        /// <param name="treeviewControl"> Treeview Control. </param>
        /// <param name="document"> The document. Important to get the datadefinition. </param>
        internal void InitializeTreeview(long parentFid, TreeView treeviewControl, Document document)
        {
            if (treeviewControl == null)
            {
                throw new System.ArgumentNullException(nameof(treeviewControl));
            }

            if (document == null)
            {
                throw new System.ArgumentNullException(nameof(document));
            }

            treeviewControl.CheckBoxes = false;
            treeviewControl.ShowPictures = false;
            // Old nodes are cleared and the tree is refreshed even when nothing is found, so a
            // site without points shows an empty tree rather than the previous site's items.
            treeviewControl.Nodes.Clear();
          
            List<TreeViewDataNode> treeViewData = new List<TreeViewDataNode>();
            // Only points in GA_POINT are searched. Elements stored in other classes do not appear
            // under the site.
            var pointfeatureClass = document.Connection.FeatureClasses["GA_POINT"];

            // Get Points linked to given Site
            List<Feature> linkedItems = GetLinkedItems(parentFid, pointfeatureClass).ToList();

            if (linkedItems.Count() > 0) {
                // Get DataNodes from Points
                treeViewData.AddRange(GetTreeViewDataNodesToAdd(GetAttrFeatureFIDs(linkedItems)));

                // Make to Treenodes, which are used to display in treeViewControl
                foreach (TreeNode item in TreeNodeHelper.ToTreeNodes(treeViewData,
                    (treeDataNode, level) => (sender, args) => CreateClickEvent((TreeNode)sender, document),
                    (node, level) => null,
                    (node, level) => string.Empty))
                {
                    // All groups start expanded, so linked items are visible without extra clicks.
                    item.Expanded = true;
                    treeviewControl.Nodes.Add(item);
                }
            }
            treeviewControl.Refresh();
        }

        /// <summary>
        /// Returns the attribute features of the given points.
        /// </summary>
        /// <param name="points"> A List of features.</param>
        /// <returns> A list of attribute features </returns>
        private IEnumerable<Feature> GetAttrFeatureFIDs(List<Feature> points)
        {
            foreach (Feature item in points)
            {
                // Points without a utility feature are skipped rather than shown as bare geometry.
                var f = item.GetUtilityFeatureFromGeomFeature();
                if (f != null)
                {
                    yield return f.AttrFeature;
                }
            }
        }

        /// <summary>
        /// Returns the features linked to the given site.
        /// </summary>
        /// <param name="parentFid"> Site Fid.</param>
        /// <param name="featureClass"> A featureclass.</param>
        /// <returns> A list of features </returns>
        private static IEnumerable<Feature> GetLinkedItems(long parentFid, FeatureClass featureClass)
        {
            // parentFid is a long, so it goes into the filter text without quotes. For example, 42
            // gives "FID_SITE = 42".
            return featureClass.GetFeatures("FID_SITE = " + parentFid.ToString());
        }

        /// <summary>
        /// Returns  the TreeView Data.
        /// </summary>
        /// <param name="features"> A List of features.</param>
        /// <returns> A list of TreeViewData </returns>
        private IEnumerable<TreeViewDataNode> GetTreeViewDataNodesToAdd(IEnumerable<Feature> features)
        {
            List<TreeViewDataNode> treeViewDataNodes = new List<TreeViewDataNode>();

            // Grouping is by class name; the group heading uses the first feature's class caption.
            // Features of one class therefore always share one heading.
            var featureGroups = from feature in features.ToList()
                             group feature by GetFeatureClassName(feature);

            foreach (var featureGroup in featureGroups)
            {
                Feature firstFeature = featureGroup.First();

                if (firstFeature != null)
                {
                    treeViewDataNodes.AddRange(TreeViewDataHelper.GetGroupedTreeviewDataNodes(featureGroup, firstFeature.FeatureClass.Caption, (item) =>
                    {
                        return GetString(item);
                    }));
                }
            }
            return treeViewDataNodes;
        }

        private string GetString(Feature feature)
        {
            Attribute attribute;
            // Shows "name (FID)" when the class has NAME_NUMBER, for example "V-12 (4711)".
            // Classes without it show only the FID.
            if (feature.Attributes.TryGet("NAME_NUMBER", out attribute))
            {
                return string.Format("{0} ({1})", feature.Attributes.Get("NAME_NUMBER").ValueString, feature.FID);
            }
            return feature.FID.ToString();
        }

        private string GetFeatureClassName(Feature feature)
        {
            return feature.FeatureClass.Name;
        }

        private void CreateClickEvent(TreeNode treeNode, Document document)
        {
            TreeNodeHelper.OpenDialogOnNodeClick(treeNode, document);
        }
    }
}
