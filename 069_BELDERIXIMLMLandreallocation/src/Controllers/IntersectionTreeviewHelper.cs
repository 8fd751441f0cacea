/*
 * Fills a named tree view in a dialog with the plan parcels linked to the dialog's current record.
 * Initialize loads that record's feature and has GetPlanFeatures walk a six-step chain of parent,
 * child and compound-child relations, filtered by the class names in the settings. It then groups
 * the results under treeviewGroupText, takes node captions from getNodeTextFunc and rebuilds the
 * tree view from them. Each node's clicks go through a ClickHandler kept in the settings'
 * dictionary, so only a double click opens the node's dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.LM.Landreallocation.Functions;
using TreeView = Autodesk.Map.IM.Forms.TreeView;

namespace BELDERIX.IM.LM.Landreallocation.Controllers
{
    internal static class IntersectionTreeviewHelper
    {
        public static void Initialize(Dialog dialog, Document document, string treeviewName, string treeviewGroupText, Func<Feature, string> getNodeTextFunc, IntersectionTreeviewSettings intersectionTreeviewSettings)
        {
            long fid = dialog.Record.Fid();
            var treeview = new BelderixApiControlOfT<TreeView>(treeviewName, dialog);
            // Loads the record's own feature by its FID; an empty result leaves planFeature null
            // and the tree then gets no plan parcels.
            var planFeature = dialog.Connection.FeatureClasses.GetFeatures(new[] { fid }, true).FirstOrDefault();
            var planFeatures = planFeature == null ? Enumerable.Empty<Feature>() : GetPlanFeatures(intersectionTreeviewSettings, planFeature);
            IEnumerable<TreeViewDataNode> treeViewNodes = TreeViewDataHelper.GetGroupedTreeviewDataNodes(planFeatures, treeviewGroupText, getNodeTextFunc);
            // If the named control isn't found, the dialog is left unchanged and nothing below
            // runs.
            TreeView treeviewControl = treeview.GetControlOrDefault();
            if (treeviewControl != null)
            {
                treeviewControl.CheckBoxes = false;
                treeviewControl.ShowPictures = false;
                // Clearing first makes each call replace the previous tree instead of appending to
                // it.
                treeviewControl.Nodes.Clear();

                // Each node gets a handler that passes its clicks, with the clicked node, to
                // CreateClickEvent; the other two selectors return null and an empty string for
                // every node.
                foreach (TreeNode treeNode in TreeNodeHelper.ToTreeNodes(treeViewNodes,
                                (treeDataNode, level) => (sender, args) => CreateClickEvent(intersectionTreeviewSettings.ClickHandlers, (TreeNode)sender, document),
                                (node, level) => null,
                                (node, level) => string.Empty))
                {
                    treeNode.Expanded = true;
                    treeviewControl.Nodes.Add(treeNode);
                }
                treeviewControl.Refresh();
            }
        }

        /// <summary>
        /// Starting from the current feature, the walk takes its children of the
        /// TcenFeatureClassName class, their TsurFeatureClassName parents, those parents'
        /// IntersectionFeatureClassName compound children, their PlanTsurFeatureClassName parents,
        /// those features' PlanTCenFeatureClassName children, and finally those children's
        /// PlanCFeatureClassName parents, which are returned. Names are compared exactly and
        /// case-sensitively, so a null name matches nothing. The walk is lazy and removes no
        /// duplicates, so a plan feature reachable along two paths is yielded twice.
        /// </summary>
        private static IEnumerable<Feature> GetPlanFeatures(IntersectionTreeviewSettings intersectionTreeviewSettings, Feature currentFeature)
        {
            var tcenChildFeatures = currentFeature.ChildFeatures.Where(tcenChildFeature => IsTcenFeatureClass(intersectionTreeviewSettings, tcenChildFeature));
            foreach (Feature tcenChildFeature in tcenChildFeatures)
            {
                var tsurChildFeatures = tcenChildFeature.ParentFeatures.Where(tsurChildFeature => tsurChildFeature.FeatureClass.Name.Equals(intersectionTreeviewSettings.TsurFeatureClassName));
                foreach (Feature tsurChildFeature in tsurChildFeatures)
                {
                    var intersectionChildFeatures = tsurChildFeature.CompoundChildFeatures.Where(intersectionChildFeature => intersectionChildFeature.FeatureClass.Name.Equals(intersectionTreeviewSettings.IntersectionFeatureClassName));
                    foreach (Feature intersectionChildFeature in intersectionChildFeatures)
                    {
                        var tsurPlanParents = intersectionChildFeature.ParentFeatures.Where(tsurPlanParent => tsurPlanParent.FeatureClass.Name.Equals(intersectionTreeviewSettings.PlanTsurFeatureClassName));
                        foreach (Feature tsurPlanParent in tsurPlanParents)
                        {
                            var tcenPlanFeatureChild = tsurPlanParent.ChildFeatures.Where(tcenFeatureChild => tcenFeatureChild.FeatureClass.Name.Equals(intersectionTreeviewSettings.PlanTCenFeatureClassName));
                            foreach (Feature planFeatureChild in tcenPlanFeatureChild)
                            {
                                var planParents = planFeatureChild.ParentFeatures.Where(planParentFeature => planParentFeature.FeatureClass.Name.Equals(intersectionTreeviewSettings.PlanCFeatureClassName));
                                foreach (Feature planParent in planParents)
                                {
                                    yield return planParent;
                                }
                            }
                        }
                    }
                }
            }
        }

        private static bool IsTcenFeatureClass(IntersectionTreeviewSettings intersectionTreeviewSettings, Feature tcenChildFeature)
        {
            return tcenChildFeature.FeatureClass.Name.Equals(intersectionTreeviewSettings.TcenFeatureClassName);
        }

        public static string GetNameNumber(Feature planFeature)
        {
            // Either this or the next method fits the getNodeTextFunc parameter of Initialize;
            // this one returns the NAME_NUMBER attribute alone.
            return planFeature.Attributes["NAME_NUMBER"].ValueString;
        }
        public static string GetNameNumberIdent(Feature planFeature)
        {
            // Adds NBIDENT in brackets, so NAME_NUMBER 12 and NBIDENT 7 give 12 (7).
            return $@"{planFeature.Attributes["NAME_NUMBER"].ValueString} ({planFeature.Attributes["NBIDENT"].ValueString})";
        }

        private static void CreateClickEvent(Dictionary<TreeNode, ClickHandler> clickHandlers, TreeNode treeNode, Document document)
        {
            // One ClickHandler per node is created on its first click and reused afterwards, so
            // successive clicks on the same node share one timer and can add up to a double click.
            if (!clickHandlers.ContainsKey(treeNode))
            {
                // ClickHandler turns the null single-click action into a no-op, so a single click
                // does nothing and only a double click opens the node's dialog.
                clickHandlers.Add(treeNode, new ClickHandler(null,
                                       () => TreeNodeHelper.OpenDialogOnNodeClick(treeNode, document)));
            }
            clickHandlers[treeNode].StartTimer_Click(treeNode, System.EventArgs.Empty);
        }
    }
}
