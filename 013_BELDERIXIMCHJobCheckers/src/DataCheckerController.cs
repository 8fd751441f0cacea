using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Web;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using System.IO;
using BELDERIX.IM.CH.JobCheckers.Properties;

namespace BELDERIX.IM.CH.JobCheckers
{
    /// <summary>
    /// Shows data check results as a tree, with one node per data check under the root node.
    /// Results can be saved as a text report. The two dictionaries and the root's subnodes must be
    /// kept in step.
    /// </summary>
    public class DataCheckerController : UniversalController
    {
        /// <summary>
        /// a key for a action
        /// </summary>
        public const string CREATE_REPORT_KEY = "TB_DATA_CHECKER_CREATE_REPORT";

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="control">The control.</param>
        /// <param name="rootNodeCaption">The root node caption.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if the rootNodeCaption is null reference.</exception>
        public DataCheckerController(Document document, FeatureExplorerUserControl control,
            string rootNodeCaption) : this(document, control, rootNodeCaption, null)
        {
        }

        /// <summary>
        /// A dictionary, which maps a DataCheck type to a node information. 
        /// </summary>
        private Dictionary<DataCheck, DataCheckNodeInformation> dataCheckToNode = new Dictionary<DataCheck, DataCheckNodeInformation>();

        /// <summary>
        /// A dictionary, which maps a DataCheck type to a collection of DataCheckResults
        /// </summary>
        private Dictionary<DataCheck, System.Collections.Generic.ICollection<DataCheckResult>> dataCheckToResult = new Dictionary<DataCheck, System.Collections.Generic.ICollection<DataCheckResult>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCheckerController"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="control">The control.</param>
        /// <param name="rootNodeCaption">The root node caption.</param>
        /// <param name="actionToPerformFirst">The action to perform first.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if the rootNodeCaption is null reference.</exception>
        public DataCheckerController(Document document, FeatureExplorerUserControl control,
            string rootNodeCaption, GenericDelegate<UniversalController> actionToPerformFirst) :
            base(document, control, actionToPerformFirst)
        {
            // Checked after the base constructor has already run, because a constructor
            // initializer cannot come before it.
            Verify.ArgumentNotNull(rootNodeCaption, "rootNodeCaption");

            this.RootNode = new CategoryNodeInformation(rootNodeCaption, "DataChecker.ico");
            base.Nodes.Add(this.RootNode);
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="control">The control.</param>
        /// <param name="rootNodeCaption">The caption of the root node.</param>
        public DataCheckerController(Document document, WebFeatureExplorerUserControl control,
            string rootNodeCaption) : this(document, control, rootNodeCaption, null)
        {
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="control">The control.</param>
        /// <param name="rootNodeCaption">The caption of the root node.</param>
        /// <param name="actionToPerformFirst">The action to perform first.</param>
        public DataCheckerController(Document document, WebFeatureExplorerUserControl control,
            string rootNodeCaption, GenericDelegate<UniversalController> actionToPerformFirst) :
            base(document, control, actionToPerformFirst)
        {
            Verify.ArgumentNotNull(rootNodeCaption, "rootNodeCaption");

            this.RootNode = new CategoryNodeInformation(rootNodeCaption);
            base.Nodes.Add(this.RootNode);
        }

        /// <summary>
        /// Gets a value indicating whether the FeatureClass node for found DataChecker Results should be displayed.
        /// </summary>
        /// <value>
        /// <c>true</c> if the feature class node should be displayed, otherwise <c>false</c>.
        /// </value>
        public bool ShowFeatureClassNode { get; set; }

        /// <summary>
        /// Gets the root node.
        /// </summary>
        /// <value>The root node.</value>
        public NodeInformation RootNode { get; private set; }

        /// <summary>
        /// Clear all results which where computed and are displayed in the feature explorer control.
        /// </summary>
        public void ClearResults()
        {
            // All three must be cleared together. Otherwise a stale node would be reused for a
            // check whose node is no longer in the tree.
            this.RootNode.GetSubnodes().Clear();
            this.dataCheckToNode.Clear();
            this.dataCheckToResult.Clear();
        }

        /// <summary>
        /// Show a list of datachecks without results
        /// </summary>
        /// <param name="results">the list of datachecks.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when one of the arguments is null.</exception>
        public void ShowResults(System.Collections.Generic.ICollection<DataCheck> results)
        {
            // Each check is shown with an empty result array, so it appears in the tree and in the
            // report with no findings.
            Verify.ArgumentNotNull(results, "results");

            foreach (DataCheck dataCheck in results)
            {
                this.ShowResults(dataCheck, new DataCheckResult[0]);
            }
        }

        /// <summary>
        /// Shows the results.
        /// </summary>
        /// <param name="results">The result.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when one of the arguments is null.</exception>
        public void ShowResults(System.Collections.Generic.ICollection<KeyValuePair<DataCheck, System.Collections.Generic.ICollection<DataCheckResult>>> results)
        {
            Verify.ArgumentNotNull(results, "results");

            // results is an array, where the key is a DataCheck, the value is a list of DataCheckResults.
            foreach (System.Collections.Generic.KeyValuePair<DataCheck, System.Collections.Generic.ICollection<DataCheckResult>> result in results)
            {
                this.ShowResults(result.Key, result.Value);
            }
        }

        /// <summary>
        /// Shows the results.
        /// </summary>
        /// <param name="dataCheck">A DataCheckType</param>
        /// <param name="results">an array of DataCheckResults.</param>
		/// <exception cref="System.ArgumentNullException">Thrown when one of the arguments is null.</exception>
        public void ShowResults(DataCheck dataCheck, System.Collections.Generic.ICollection<DataCheckResult> results)
        {
            // dataCheck is not checked for null, and a null key would make the dictionary lookup
            // throw ArgumentNullException.
            Verify.ArgumentNotNull(results, "results");

            DataCheckNodeInformation datacheckNode;

            // The existing node is reused, so showing the same check again replaces its results
            // and does not add a second node.
            if (!this.dataCheckToNode.TryGetValue(dataCheck, out datacheckNode))
            {
                datacheckNode = new DataCheckNodeInformation(dataCheck, "DataChecker.ico");

                this.RootNode.GetSubnodes().Add(datacheckNode);
                this.dataCheckToNode.Add(dataCheck, datacheckNode);
            }

            // if not empty, clear all nodes.
            if (datacheckNode.HasSubnodes)
            {
                datacheckNode.GetSubnodes().Clear();
            }

            // Add the datacheckresult nodes to the datacheck node.

            this.AddDataCheckResultNodes(datacheckNode, results);

            // The latest results replace any earlier ones, so the report matches what the tree
            // shows.
            if (this.dataCheckToResult.ContainsKey(dataCheck))
            {
                this.dataCheckToResult[dataCheck] = results;
            }
            else
            {
                this.dataCheckToResult.Add(dataCheck, results);
            }
        }

        /// <summary>
        /// Creates the actions.
        /// </summary>
        /// <returns>A new UniversalAction list</returns>
        public override System.Collections.Generic.IList<UniversalAction> CreateActions()
        {
            // A report action is added, and every delete action inherited from the base is
            // removed. Nodes here are results and must not be deleted.
            System.Collections.Generic.IList<UniversalAction> result = base.CreateActions();

            result.Add(
               new UniversalAction(
                   DataCheckerController.CREATE_REPORT_KEY,
                   Resources.CreateReport,
                   Resources.CreateReport,
                   IconNames.TopicsDataCheckersCreateReport.ToString(),
                   true, true, (GenericDelegate<UniversalController, UniversalAction>)null,
                   new GenericDelegate<UniversalController, UniversalAction>(this.CreateReport)));

            // The loop runs backwards, so removing an item does not move the items that are still
            // to be checked.
            for (int i = result.Count - 1; i >= 0; i--)
            {
                if (string.Equals(result[i].Key, "TB_ACT_DELETE"))
                {
                    result.Remove(result[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a report which contains all found errors in a text file.
        /// </summary>
        protected void CreateReport(UniversalController controller,
                                    UniversalAction action)
        {
            System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
			// Filter pairs: report files as *.txt, then all files.
			fileDialog.Filter = string.Format("{0}|*.txt|{1}|*.*", Resources.DataCheckerReportFiles, Resources.AllFiles);  

            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.CreateTextReport(this.dataCheckToResult, fileDialog.FileName);
            }

            // Dispose is skipped if ShowDialog or the report writing throws.
            fileDialog.Dispose();
        }

        /// <summary>
        /// Creates a report.
        /// </summary>
        /// <param name="data">all found errors.</param>
        /// <param name="reportFile">the file to which the report is written.</param>
        private void CreateTextReport(System.Collections.Generic.ICollection<KeyValuePair<DataCheck, System.Collections.Generic.ICollection<DataCheckResult>>> data,
                                      string reportFile)
        {
            // File.CreateText overwrites an existing file. Checks are written in dictionary
            // enumeration order.
            using (StreamWriter writer = System.IO.File.CreateText(reportFile))
            {
                writer.WriteLine(Resources.ReportHeader, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString(), this.Document.Name);
                foreach (KeyValuePair<DataCheck, System.Collections.Generic.ICollection<DataCheckResult>> results in data)
                {
                    writer.WriteLine(Resources.ReportCheckHeader,  results.Key.Name, results.Key.Description);

                    // A check with no findings is shown as a line of "---" instead of a table.
                    if (results.Value.Count <= 0)
                    {
                        writer.WriteLine("---");
                    }
                    else
                    {
                        writer.WriteLine("FID:\tFeature Class:");

                        foreach (DataCheckResult result in results.Value)
                        {
                            // One line per finding, with the FID and the feature class caption
                            // separated by a tab, for example "12\tPipes".
                            writer.WriteLine(result.FID + "\t" + result.FeatureClass.Caption);
                        }
                    }
                    writer.WriteLine();
                }
            }

        }



        /// <summary>
        /// Adds the data check result nodes.
        /// </summary>
        /// <param name="dataCheckNode">the parent node</param>
        /// <param name="results">an array of DataCheckResults</param>
        private void AddDataCheckResultNodes(NodeInformation dataCheckNode, System.Collections.Generic.ICollection<DataCheckResult> results)
        {
            // When feature class nodes are off, every feature goes directly under the check node.
            NodeInformation parent = dataCheckNode;

            System.Collections.Generic.Dictionary<FeatureClass, NodeInformation> nodes = new System.Collections.Generic.Dictionary<FeatureClass, NodeInformation>();

            foreach (DataCheckResult result in results)
            {
                if (this.ShowFeatureClassNode)
                {
                    // Features are grouped under one node per feature class. A class node is
                    // created the first time that class appears, so the classes keep the order in
                    // which they first occur.
                    if (!nodes.TryGetValue(result.FeatureClass, out parent))
                    {
                        parent = new FeatureClassCategoryNodeInformation(result.FeatureClass, true);
                        nodes.Add(result.FeatureClass, parent);
                        dataCheckNode.GetSubnodes().Add(parent);
                    }
                }

                parent.GetSubnodes().Add(new FeatureNodeInformation(result.Feature));                
            }
        }
    }
    
    /// <summary>
    /// A tree node keyed by its DataCheck, so the tree can identify it by the check and not by its
    /// caption.
    /// </summary>
    class DataCheckNodeInformation: CategoryNodeInformation
    {
        /// <summary>
        /// Caches a DataCheck
        /// </summary>
        private DataCheck dataCheck;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="dataCheck">A DataCheck which is the key of this subnode.</param>
        public DataCheckNodeInformation(DataCheck dataCheck)
            : base(dataCheck.Name)
        {
            this.dataCheck = dataCheck;
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="dataCheck">A DataCheck which is the key of this subnode.</param>
        /// <param name="imageName">The name of the image which will be displayed in the tree.</param>
        public DataCheckNodeInformation(DataCheck dataCheck, string imageName): base(dataCheck.Name, imageName)
        {
            this.dataCheck = dataCheck;            
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>The key.</value>
        public override object Key
        {
            get
            {
                return dataCheck;
            }
        }

        /// <summary>
        /// Gets the DataCheck.
        /// </summary>
        /// <value>The DataCheck.</value>
        public DataCheck DataCheck
        {
            get
            {
                return this.dataCheck;
            }
        }
    }
}
