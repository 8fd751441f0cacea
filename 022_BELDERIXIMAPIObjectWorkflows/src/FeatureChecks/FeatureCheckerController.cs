using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Mappings;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Web;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.IM.API.ObjectWorkflows.Properties;
using BoundingBox = Autodesk.Map.IM.Graphic.Geometries.BoundingBox;

namespace BELDERIX.IM.API.ObjectWorkflows.FeatureChecks
{
    /// <summary>
    /// Controller used to control the feature checker results user control, in which
    /// problems can be shown that are found by feature checks like a unique name check.
    /// </summary>
    /// <remarks>
    /// This controller is an extended universal controller, and can be used in the following
    /// way to configure the results user control.
    /// <code>
    /// //First add a new tool tab with the following command.
    /// foundProblemControl.AddToolTab(MapResultsConstants.PROBLEMS, (object) controller.RootNode, true);
    /// //Then set the content mapping of your results control to the e.g. PROBLEMS tab name.
    /// foundProblemControl.FeaturePropertyControl.ContentMapping = control.FeaturePropertyControl.ContentMapping.ApplicationMapping.Mappings[MapResultsConstants.PROBLEMS];
    /// </code>
    /// </remarks>
    internal class FeatureCheckerController : UniversalController
    {
        #region Members

        internal const String CREATE_REPORT_KEY = "FEATURE_CHECKER_CREATE_REPORT";

        /// <summary>
        /// One node per check, so a check that is shown again reuses its node instead of adding a
        /// second one under the root.
        /// </summary>
        private Dictionary<FeatureCheck, FeatureCheckNodeInformation> featureCheckToNode = new Dictionary<FeatureCheck, FeatureCheckNodeInformation>();
        /// <summary>
        /// Holds the latest result per check; this, not the tree, is what the text report is
        /// written from.
        /// </summary>
        private Dictionary<FeatureCheck, FeatureCheckResult> featureCheckToResult = new Dictionary<FeatureCheck, FeatureCheckResult>();

        #endregion Members

        #region Constructors

        /// <summary>
        /// This controller is used to control the feature explorer user control, in which
        /// problems can be shown that are found by feature checks like a unique name check.
        /// </summary>
        /// <param name="document">The document of which the results must be controlled.</param>
        /// <param name="control">The user control that must be controlled.</param>
        /// <param name="rootNodeCaption">The root node caption that must be shown in the results user control.</param>
        internal FeatureCheckerController(Document document, FeatureExplorerUserControl control, String rootNodeCaption)
            : this(document, control, rootNodeCaption, null)
        { }

        /// <summary>
        /// This controller is used to control the feature explorer user control, in which
        /// problems can be shown that are found by feature checks like a unique name check.
        /// </summary>
        /// <param name="document">The document of which the results must be controlled.</param>
        /// <param name="control">The user control that must be controlled.</param>
        /// <param name="rootNodeCaption">The root node caption that must be shown in the results user control.</param>
        /// <param name="actionToPerformFirst">
        /// An optional generic action that must be performed first (to for example find
        /// problems), which is performed before the new controller settings are assigned to the results user control.
        /// </param>
        internal FeatureCheckerController(Document document, FeatureExplorerUserControl control, String rootNodeCaption, GenericDelegate<UniversalController> actionToPerformFirst)
            : base(document, control, actionToPerformFirst)
        {
            // Null is rejected here because the caption becomes the root node's text; an empty
            // string is accepted.
            if (rootNodeCaption == null)
                throw new ArgumentNullException("rootNodeCaption");

            // The root is created after the base constructor has run, so any action passed to the
            // base runs before this node exists.
            this.RootNode = new CategoryNodeInformation(rootNodeCaption, "ProblemChecker.ico");
            Nodes.Add(RootNode);
        }

        /// <summary>
        /// This controller is used to control the feature explorer user control, in which
        /// problems can be shown that are found by feature checks like a unique name check.
        /// </summary>
        /// <param name="document">The document of which the results must be controlled.</param>
        /// <param name="control">The user control that must be controlled.</param>
        /// <param name="rootNodeCaption">The root node caption that must be shown in the results user control.</param>
        internal FeatureCheckerController(Document document, WebFeatureExplorerUserControl control, String rootNodeCaption)
            : this(document, control, rootNodeCaption, null)
        { }

        /// <summary>
        /// This controller is used to control the feature explorer user control, in which
        /// problems can be shown that are found by feature checks like a unique name check.
        /// </summary>
        /// <param name="document">The document of which the results must be controlled.</param>
        /// <param name="control">The user control that must be controlled.</param>
        /// <param name="rootNodeCaption">The root node caption that must be shown in the results user control.</param>
        /// <param name="actionToPerformFirst">
        /// An optional generic action that must be performed first (to for example find
        /// problems), which is performed before the new controller settings are assigned to the results user control.
        /// </param>
        internal FeatureCheckerController(Document document, WebFeatureExplorerUserControl control, String rootNodeCaption, GenericDelegate<UniversalController> actionToPerformFirst)
            : base(document, control, actionToPerformFirst)
        {
            if (rootNodeCaption == null)
                throw new ArgumentNullException("rootNodeCaption");

            this.RootNode = new CategoryNodeInformation(rootNodeCaption, "ProblemChecker.ico");
            Nodes.Add(RootNode);
        }


        #endregion Constructors

        #region Properties

        /// <summary>
        /// The root node of the feature explorer.
        /// </summary>
        internal NodeInformation RootNode
        {
            get;
            private set;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Clears the results from the results control.
        /// </summary>
        internal void ClearResults()
        {
            // Removes every check node from the tree and empties both maps together, so the next
            // ShowResults call builds fresh nodes rather than finding stale ones.
            RootNode.GetSubnodes().Clear();
            featureCheckToNode.Clear();
            featureCheckToResult.Clear();
        }

        /// <summary>
        /// Show the results in the results control.
        /// </summary>
        /// <param name="results">The results that must be shown.</param>
        internal void ShowResults(List<FeatureCheckResult> results)
        {
            if (results == null)
                throw new ArgumentNullException("results");

            // Each result goes through the single-result overload, so a check that appears twice
            // in the list keeps only its last result.
            foreach (FeatureCheckResult checkResult in results)
            {
                ShowResults(checkResult);
            }
        }

        /// <summary>
        /// Show the results in the results control.
        /// </summary>
        /// <param name="result">The result that must be shown.</param>
        internal void ShowResults(FeatureCheckResult result)
        {
            if (result == null)
                throw new ArgumentNullException("result");

            FeatureCheckNodeInformation featureCheckNode;
            // The check object is the dictionary key, so two results only share a node when they
            // refer to the same FeatureCheck key.
            if (!featureCheckToNode.TryGetValue(result.Check, out featureCheckNode))
            {
                // Only the first result for a check creates a node; its caption comes from the
                // check's name at that moment.
                featureCheckNode = new FeatureCheckNodeInformation(result.Check, "CalculationWarning.ico");
                RootNode.GetSubnodes().Add(featureCheckNode);
                featureCheckToNode.Add(result.Check, featureCheckNode);
            }

            // Old feature nodes are dropped before the new ones are added, so showing a result
            // again replaces the list rather than appending to it.
            if (featureCheckNode.HasSubnodes)
                featureCheckNode.GetSubnodes().Clear();

            AddFeatureCheckResultNodes(featureCheckNode, result);

            // An existing entry is overwritten, so the report only ever holds the most recent
            // result for each check.
            if (featureCheckToResult.ContainsKey(result.Check))
                featureCheckToResult[result.Check] = result;
            else
                featureCheckToResult.Add(result.Check, result);
        }

        /// <summary>
        /// Adds a report action to the base actions and strips out the delete action.
        /// </summary>
        public override IList<UniversalAction> CreateActions()
        {
            IList<UniversalAction> actions = base.CreateActions();

            actions.Add( //Create report button
                         new UniversalAction(CREATE_REPORT_KEY,
                                             Resources.CreateReport,
                                             Resources.CreateReport,
                            TiffNames.Report.ToString(),
                                             true,
                                             true,
                                             null,
                                             CreateReport));

            // The list is walked backwards so that removing an item does not shift the indexes
            // still to be visited; every action keyed "TB_ACT_DELETE" is removed, not just the
            // first.
            for(int i = actions.Count-1; i >= 0; i--)
            {
                if (String.Equals(actions[i].Key, "TB_ACT_DELETE" ))
                {
                    actions.Remove(actions[i]);
                }
            }

            return actions;
        }

        /// <summary>
        /// Show dialog that lets a user create a report of all problems found.
        /// </summary>
        protected void CreateReport(UniversalController controller, UniversalAction action)
        {
            // Shows a save dialog and writes the report only when the user confirms; cancelling
            // writes nothing.
            var reportSaveDialog = new SaveFileDialog();
            // The filter pairs a text-file entry with an all-files entry, giving
            // "Reports|*.txt|All files|*.*"-shaped text.
            reportSaveDialog.Filter = String.Format("{0}|*.txt|{1}|*.*",
                                                    Resources.FeatureCheckerReportFiles,
                                                    Resources.AllFiles);

            if (reportSaveDialog.ShowDialog() == DialogResult.OK)
                CreateTextReport(featureCheckToResult, reportSaveDialog.FileName);

            // Dispose is skipped if writing the report throws, because it is not inside a finally
            // block.
            reportSaveDialog.Dispose();
        }

        /// <summary>
        /// Create text report based on the data.
        /// </summary>
        /// <param name="data">The data that must be written to a report.</param>
        /// <param name="reportFile">The text report that must be created.</param>
        private void CreateTextReport(Dictionary<FeatureCheck, FeatureCheckResult> data, String reportFile)
        {
            // File.CreateText overwrites an existing file; the using block closes the writer even
            // when a line fails.
            using (StreamWriter sw = File.CreateText(reportFile))
            {
                //Write header of the report
                sw.WriteLine(Resources.ReportHeader, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString(), Document.Name);

                //Write results of all the found results for all checks
                foreach (KeyValuePair<FeatureCheck, FeatureCheckResult> result in data)
                {
                    // Checks are written in the dictionary's enumeration order, with a header line
                    // per check.
                    sw.WriteLine(Resources.ReportCheckHeader, result.Key.Name);

                    // A check with no features still gets its header, followed by a "---" line in
                    // place of a table.
                    if (result.Value.Features.Count > 0)
                    {
                        sw.WriteLine("FID:\tFeature Class:");
                        foreach (Feature feature in result.Value.Features)
                        {
                            // Writes one tab-separated row per feature, for example
                            // "1042\tManhole".
                            sw.WriteLine(feature.FID.ToString() + "\t" + feature.FeatureClass.Caption);
                        }
                    }
                    else
                    {
                        sw.WriteLine("---");
                    }

                    // A blank line separates one check's block from the next.
                    sw.WriteLine(); //Add blank line
                }
            }
        }

        /// <summary>
        /// Adds a node for every feature of the result below the feature check node.
        /// </summary>
        /// <param name="featureCheckNode">The feature check node information currently in use.</param>
        /// <param name="result">The result whose features must be added.</param>
        private void AddFeatureCheckResultNodes(NodeInformation featureCheckNode, FeatureCheckResult result)
        {
            // Adds one child node per feature, in the order the result lists them; an empty list
            // leaves the check node with no children.
            foreach (Feature feature in result.Features)
            {
                featureCheckNode.GetSubnodes().Add(new FeatureNodeInformation(feature));
            }
        }
        #endregion Methods
    }
}
