/*
 * Adds a feature-check results branch to a feature explorer tree, for both the desktop and the web
 * control. Under one root node it keeps a node per check, with the found features beneath it. Two
 * dictionaries track each check's node and latest result, and the result dictionary also feeds a
 * plain-text report. ShowResults adds or refreshes branches, ClearResults empties the tree and
 * both dictionaries, and CreateActions adds the report action to the context menu and removes the
 * delete action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using Autodesk.Map.IM.ImageResources.Desktop;
using System.IO;
using BELDERIX.IM.CH.ObjectWorkflows.Properties;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Web;

namespace BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks
{
    /// <summary>
    /// This controller implements some special FxTreeControl functions used for feature checking functions:
    /// 
    /// - Create a report and show it
    /// </summary>
    internal class FeatureCheckerController : UniversalController
    {
        #region Consts

        /// <summary>
        /// This is the action key under which CreateActions registers the report command.
        /// </summary>
        internal const string CREATE_REPORT_KEY = "FEATURE_CHECKER_CREATE_REPORT";

        #endregion
        /// <summary>
        /// Maps each check to its tree node, so calling ShowResults again for the same check
        /// refreshes that node instead of adding a second one.
        /// </summary>
        private Dictionary<FeatureCheck, FeatureCheckNodeInformation> featureCheckToNode = new Dictionary<FeatureCheck, FeatureCheckNodeInformation>();
        /// <summary>
        /// Holds the most recent result per check. CreateTextReport writes exactly these entries,
        /// so the report matches what the tree shows.
        /// </summary>
        private Dictionary<FeatureCheck, FeatureCheckResult> featureCheckToResult = new Dictionary<FeatureCheck, FeatureCheckResult>();


        /// <summary>
        /// Overloaded Constructor with no delegate
        /// </summary>
        internal FeatureCheckerController(Document document, FeatureExplorerUserControl control, string rootNodeCaption)
            : this(document, control, rootNodeCaption, null)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="FeatureCheckerController"/> class.
        /// </summary>
        /// <param name="document">The document</param>
        /// <param name="control">The FxTreeControl, to run the controller for.</param>
        /// <param name="actionToPerformFirst">This delegate action is executed first (e.g. Refresh)</param>
        internal FeatureCheckerController(Document document, FeatureExplorerUserControl control, string rootNodeCaption, GenericDelegate<UniversalController> actionToPerformFirst)
            : base(document, control, actionToPerformFirst)
        {
            // The caption is checked here because the root node is built from it, and a null
            // caption would reach CategoryNodeInformation.
            if (rootNodeCaption == null)
            {
                throw new ArgumentNullException("rootNodeCaption");
            }

            this.RootNode = new CategoryNodeInformation(rootNodeCaption, "ProblemChecker.ico");
            // The root node is added once, at construction. ClearResults later removes only its
            // subnodes, so the root stays in place.
            this.Nodes.Add(this.RootNode);
        }


        internal FeatureCheckerController(Document document, WebFeatureExplorerUserControl control, string rootNodeCaption)
            : this(document, control, rootNodeCaption, null)
        {
        }

        /// <summary>
        /// The web-control constructor repeats the desktop one, giving the same root node and icon.
        /// </summary>
        internal FeatureCheckerController(Document document, WebFeatureExplorerUserControl control, string rootNodeCaption, GenericDelegate<UniversalController> actionToPerformFirst)
          : base(document, control, actionToPerformFirst)
        {
            if (rootNodeCaption == null)
            {
                throw new ArgumentNullException("rootNodeCaption");
            }

            this.RootNode = new CategoryNodeInformation(rootNodeCaption, "ProblemChecker.ico");
            this.Nodes.Add(this.RootNode);
        }


        internal NodeInformation RootNode
        {
            get;
            private set;
        }


        internal void ClearResults()
        {
            // The tree and both dictionaries must be cleared together. Otherwise ShowResults would
            // reuse a node that is no longer in the tree, or the report would list stale checks.
            this.RootNode.GetSubnodes().Clear();
            this.featureCheckToNode.Clear();
            this.featureCheckToResult.Clear();
        }


        internal void ShowResults(System.Collections.Generic.List<FeatureCheckResult> results)
        {
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            foreach (FeatureCheckResult result in results)
            {
                // Each result goes through the single-result overload, so a list holding two
                // results for the same check leaves only the later one shown.
                this.ShowResults(result);
            }
        }


        internal void ShowResults(FeatureCheckResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            FeatureCheckNodeInformation fcdNodeInfo;
            // A node is created and hung under the root only the first time a check is seen. Later
            // calls reuse the mapped node.
            if (!this.featureCheckToNode.TryGetValue(result.Check, out fcdNodeInfo))
            {
                fcdNodeInfo = new FeatureCheckNodeInformation(result.Check, "CalculationWarning.ico");
                this.RootNode.GetSubnodes().Add(fcdNodeInfo);
                this.featureCheckToNode.Add(result.Check, fcdNodeInfo);
            }

            // Old feature nodes are removed before the new ones are added, so showing a check
            // again replaces its features rather than appending to them.
            if (fcdNodeInfo.HasSubnodes)
            {
                fcdNodeInfo.GetSubnodes().Clear();
            }

            this.AddFeatureCheckResultNodes(fcdNodeInfo, result);

            // Stores the new result, replacing any earlier one for the same check.
            if (this.featureCheckToResult.ContainsKey(result.Check))
            {
                this.featureCheckToResult[result.Check] = result;
            }
            else
            {
                this.featureCheckToResult.Add(result.Check, result);
            }
        }


        /// <summary>
        /// Creates a list of actions, displayed in context menu. 
        /// </summary>
        public override System.Collections.Generic.IList<UniversalAction> CreateActions()
        {
            IList<UniversalAction> kids = base.CreateActions();

            kids.Add(new UniversalAction(FeatureCheckerController.CREATE_REPORT_KEY, Resources.CreateReport, Resources.CreateReport, IconNames.Report_color16.ToString(), true, true, null, new UniversalActionDelegate(this.CreateReport)));

            // The loop runs from the end toward the start, so removing an entry does not shift
            // items that have not been checked yet. Every action keyed "TB_ACT_DELETE" is removed.
            for (int i = kids.Count - 1; i >= 0; i--)
            {
                if (string.Equals(kids[i].Key, "TB_ACT_DELETE"))
                {
                    kids.Remove(kids[i]);
                }
            }

            return kids;
        }


        /// <summary>
        /// Creates the report into a file, which the user selects.
        /// </summary>
        protected void CreateReport(UniversalController controller, UniversalAction action)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // The filter offers *.txt files and all files, with captions taken from resources.
            dlg.Filter = string.Format("{0}|*.txt|{1}|*.*", Resources.FeatureCheckerReportFiles, Resources.AllFiles);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.CreateTextReport(this.featureCheckToResult, dlg.FileName);
            }

            dlg.Dispose();
        }


        private void CreateTextReport(Dictionary<FeatureCheck, FeatureCheckResult> data, string reportFile)
        {
            // File.CreateText overwrites an existing file at the chosen path.
            using (StreamWriter text = File.CreateText(reportFile))
            {
                // The header resource gets the current short date, the short time and the document
                // name as its format arguments.
                text.WriteLine(Resources.ReportHeader, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString(), this.Document.Name);
                foreach (KeyValuePair<FeatureCheck, FeatureCheckResult> pair in data)
                {
                    text.WriteLine(Resources.ReportCheckHeader, pair.Key.Name);
                    // A result with no features prints "---" in place of the column header and
                    // rows.
                    if (pair.Value.Features.Count <= 0)
                    {
                        text.WriteLine("---");
                    }
                    else
                    {
                        text.WriteLine("FID:\tFeature Class:");
                        foreach (Feature feature in pair.Value.Features)
                        {
                            // Writes one tab-separated row per feature, for example "42\tPipes"
                            // for FID 42 in a class captioned Pipes.
                            text.WriteLine(feature.FID.ToString() + "\t" + feature.FeatureClass.Caption);
                        }
                    }
                    text.WriteLine();
                }
            }
        }


        private void AddFeatureCheckResultNodes(NodeInformation featureCheckNode, FeatureCheckResult result)
        {
            foreach (Feature feature in result.Features)
            {
                // Adds one FeatureNodeInformation per feature, in the result list's order,
                // duplicates included.
                featureCheckNode.GetSubnodes().Add(new FeatureNodeInformation(feature));
            }
        }
    }
}
