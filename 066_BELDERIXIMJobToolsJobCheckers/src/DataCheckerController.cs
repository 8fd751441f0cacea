using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;

using Autodesk.Map.IM.Data.Util;
using FeatureExplorerIR = BELDERIX.IM.JobTools.JobCheckers.Properties.Resources;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using Autodesk.Map.IM.ImageResources.Desktop;

using Feature = Autodesk.Map.IM.Data.Feature;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Web;

namespace BELDERIX.IM.JobTools.JobCheckers
{
    /// <summary>
    /// Shows the data check results as a tree with one node per data check, and offers a text
    /// report of the last results shown for each check.
    /// </summary>
    public class DataCheckerController : UniversalController
    {
        public const string CREATE_REPORT_KEY = "TB_DATA_CHECKER_CREATE_REPORT";

        #region Constructors

        public DataCheckerController(Document document, FeatureExplorerUserControl control, string rootNodeCaption) :
              this(document, control, rootNodeCaption, null)
        { }

        #region Fields

        /// <summary>
        /// These two maps are keyed by the same DataCheck instances, so each check has one node and
        /// the latest results that were shown for it.
        /// </summary>
        private Dictionary<DataCheck, DataCheckNodeInformation> dataCheckToNode = new
        Dictionary<DataCheck, DataCheckNodeInformation>();
        private Dictionary<DataCheck, ICollection<DataCheckResult>> dataCheckToResult = new
        Dictionary<DataCheck, ICollection<DataCheckResult>>();

        #endregion

        public DataCheckerController(Document document, FeatureExplorerUserControl control, string rootNodeCaption,
        GenericDelegate<UniversalController> actionToPerformFirst) :
        base(document, control, actionToPerformFirst)
        {
            if (rootNodeCaption == null)
            {
                throw new ArgumentNullException("rootNodeCaption");
            }
            RootNode = new CategoryNodeInformation(rootNodeCaption, "DataChecker.ico");
            Nodes.Add(RootNode);
        }

        public DataCheckerController(Document document, WebFeatureExplorerUserControl control, string rootNodeCaption) :
                  this(document, control, rootNodeCaption, null)
        { }

        public DataCheckerController(Document document, WebFeatureExplorerUserControl control, string rootNodeCaption,
        GenericDelegate<UniversalController> actionToPerformFirst) :
        base(document, control, actionToPerformFirst)
        {
            if (rootNodeCaption == null)
            {
                throw new ArgumentNullException("rootNodeCaption");
            }
            RootNode = new CategoryNodeInformation(rootNodeCaption);
            Nodes.Add(RootNode);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether the feature class will be shown as sub node of the data
        /// check node. If this property is set to false the data check nodes will have the features as
        /// children directly.
        /// </summary>
        /// <value>
        /// <c>true</c> if the feature class will be shown as sub node of the data check node; otherwise,
        /// <c>false</c>.
        /// </value>
        public bool ShowFeatureClassNode
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the root node that contains all of the DataChecks.
        /// </summary>
        /// <value>The root node.</value>
        public NodeInformation RootNode
        {
            get;
            private set;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clears the results, so that no data checks are shown.
        /// </summary>
        public void ClearResults()
        {
            RootNode.GetSubnodes().Clear();
            dataCheckToNode.Clear();
            dataCheckToResult.Clear();
        }

        /// <summary>
        /// Shows the results of the data checks, one result node for each passed data check.
        /// </summary>
        /// <param name="results">A collection of data checks for which a result node will be added.</param>
        public void ShowResults(ICollection<DataCheck> results)
        {
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }
            foreach (DataCheck dataCheck in results)
            {
                ShowResults(dataCheck, new DataCheckResult[0]);
            }
        }

        /// <summary>
        /// Shows the results of the data checks, one result node for each passed data check.
        /// </summary>
        /// <param name="results">A collection of data checks and their results for which a result node will be added.</param>
        public void ShowResults(ICollection<KeyValuePair<DataCheck, ICollection<DataCheckResult>>> results)
        {
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }
            foreach (KeyValuePair<DataCheck, ICollection<DataCheckResult>> result in results)
            {
                ShowResults(result.Key, result.Value);
            }
        }

        /// <summary>
        /// Shows the results of a single data check with the datacheck as root node and one result node for each resulting feature.
        /// </summary>
        /// <param name="dataCheck">The data check.</param>
        /// <param name="results">The results of the passed data check.</param>
        public void ShowResults(DataCheck dataCheck, ICollection<DataCheckResult> results)
        {
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }
            DataCheckNodeInformation node;
            if (!dataCheckToNode.TryGetValue(dataCheck, out node))
            {
                node = new DataCheckNodeInformation(dataCheck, "DataChecker.ico");
                RootNode.GetSubnodes().Add(node);
                dataCheckToNode.Add(dataCheck, node);
            }
            // Showing a check again replaces its earlier result nodes instead of adding to them.
            if (node.HasSubnodes)
            {
                node.GetSubnodes().Clear();
            }
            AddDataCheckResultNodes(node, results);
            // The stored results are overwritten, so the report always reflects the most recent
            // call for each check.
            if (dataCheckToResult.ContainsKey(dataCheck))
            {
                dataCheckToResult[dataCheck] = results;
            }
            else
            {
                dataCheckToResult.Add(dataCheck, results);
            }
        }

        /// <summary>
        /// Erzeugt die für die Fehlerbaumdarstellung benötigten Aktionen.
        /// </summary>
        /// <returns></returns>
        public override IList<UniversalAction> CreateActions()
        {
            IList<UniversalAction> actions = base.CreateActions();

            //Füge eine Aktion zum Erzeugen des Berichts hinzu
            actions.Add(
               new UniversalAction(CREATE_REPORT_KEY,
                                FeatureExplorerIR.CreateReport, FeatureExplorerIR.CreateReport,
                                IconNames.Folder_download.ToString(), true, true,null, CreateReport));

            //Entferne die Aktion zum Löschen
            for (int i = actions.Count - 1; i >= 0; i--)
            {
                if (string.Equals(actions[i].Key, "TB_ACT_DELETE"))
                    actions.Remove(actions[i]);
            }

            return actions;
        }

        /// <summary>
        /// Creates the report and tries to write it.
        /// </summary>
        /// <param name="controller">Unused parameter.</param>
        /// <param name="action">Unused parameter.</param>
        protected void CreateReport(UniversalController controller, UniversalAction action)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = string.Format("{0}|*.txt|{1}|*.*",
                        FeatureExplorerIR.DataCheckerReportFiles,
                        FeatureExplorerIR.AllFiles);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The dialog is not disposed if writing the report throws.
                CreateTextReport(dataCheckToResult, dialog.FileName);
            }
            dialog.Dispose();
        }

        private void CreateTextReport(ICollection<KeyValuePair<DataCheck, ICollection<DataCheckResult>>> data, string reportFile)
        {
            using (StreamWriter writer = File.CreateText(reportFile))
            {
                // ReportHeader is a format string that takes the date, the time and the document
                // name, in that order.
                writer.WriteLine(FeatureExplorerIR.ReportHeader, DateTime.Now.ToShortDateString(),
                                 DateTime.Now.ToShortTimeString(),
                                 Document.Name);
                foreach (KeyValuePair<DataCheck, ICollection<DataCheckResult>> entry in data)
                {
                    writer.WriteLine(FeatureExplorerIR.ReportCheckHeader, entry.Key.Name, entry.Key.Description);
                    // A check without results prints "---" instead of a column header.
                    if (entry.Value.Count > 0)
                    {
                    writer.WriteLine("FID:\tFeature Class:");
                    foreach (DataCheckResult result in entry.Value)
                    {
                        writer.WriteLine(result.FID + "\t" + result.FeatureClass.Caption);
                    }
                }
                    else
                    {
                        writer.WriteLine("---");
                    }
                    writer.WriteLine();
                }
            }
        }

        private void AddDataCheckResultNodes(NodeInformation dataCheckNode, ICollection<DataCheckResult> results)
        {

            NodeInformation root = dataCheckNode;

            Dictionary<FeatureClass, NodeInformation> featureClassToNode = new
                        Dictionary<FeatureClass, NodeInformation>();
            foreach (DataCheckResult result in results)
            {
            // Without feature class nodes, root stays the data check node and features are added
            // directly below it. With them, there is one category node per feature class, created
            // the first time that class appears.
            if (ShowFeatureClassNode && !featureClassToNode.TryGetValue(result.FeatureClass, out root))
                {
                    root = new FeatureClassCategoryNodeInformation(result.FeatureClass, true);
                    featureClassToNode.Add(result.FeatureClass, root);
                    dataCheckNode.GetSubnodes().Add(root);
                }
                 root.GetSubnodes().Add(new FeatureNodeInformation(result.Feature));
            }
        }
    }
        #endregion
}
