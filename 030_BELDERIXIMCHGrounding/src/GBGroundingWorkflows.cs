/*
 * Provides the grounding workflows in the explorer: two acquisition workflows that digitize
 * conductors or grounding systems, and one report workflow. Each entry method checks the license
 * and start conditions, builds a wizard container with data controls and shows it. The real work
 * runs in the container's Closed handler, which reads the controls back by their string keys. The
 * point handler can digitize an area and a line for each point and links them to it through
 * FID_FEATURE. Both digitizing handlers hide the user controls in a finally block, however they
 * end.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using static Autodesk.Map.IM.Data.Workflow;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Report;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Grounding.Workflows.Forms;

namespace BELDERIX.IM.CH.Grounding
{
	/// <summary>
	/// Manages various workflows that can be started in the explorer.
	/// </summary>
    public class GBGroundingWorkflows : WorkflowPlugIn
    {
         //konstante Definition WorkflowsNamen Ebenen 
        internal const string WorkflowNameParentNodeAC = "GBGD_ACQUISITION";
        /// <summary>
        /// These are used as ParentWorkflowName in the attributes below. The two acquisition
        /// workflows sit under the first node and the report workflow under the second. They must
        /// be constants to be allowed as attribute arguments.
        /// </summary>
        internal const string WorkflowNameParentNodeRP = "GBGD_REPORT";

        /// <summary>
        /// The attribute places this workflow under the acquisition node and runs it on the client.
        /// </summary>
        [WorkflowMethodDescription("gdCreateConductor", "wfCreateConductor", "WorkflowNORLAVANGeneral_16.png", 1, ParentWorkflowName = GBGroundingWorkflows.WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateConductor()
        {
            // The license is checked first, so no wizard is built without a license.
            if (!LicenseAvailable()) return;
            // Passing true requires the map to be connected before digitizing can start.
            if (!CheckWorkflowStartConditions(base.Document, true)) return;

            // Wizard/Container erstellen
            IWorkflowContainer wizard = WorkflowContainerFactory.Create(base.WorkflowSupport, ContainerButtons.None, Properties.Resources.genModulName, false);
            // The workflow goes on in wfCreateConductor_Closed once the container closes. The
            // container has no buttons of its own (ContainerButtons.None).
            wizard.Closed += new EventHandler(this.wfCreateConductor_Closed);

            // Auswahl Referenzlinie zur Erstellung der Erdungsleitung
            FeatureClass fcConductor = base.Document.Connection.FeatureClasses["GD_GD_CONDUCTOR"];

            // The key "refData" must match the lookup in the Closed handler.
            IWorkflowUserControl ucRefPoint = WorkflowUserControlFactory.Create((WorkflowData)new RefFeatureData(base.WorkflowSupport, "refData", fcConductor, string.Format(Properties.Resources.wfMsgChooseReferenceOf, fcConductor.Caption)));
            wizard.AddUserControl(ucRefPoint);

            // Wizard starten, dieser wird beendet wenn wfCreateConductor_Closed gestarted wird
            base.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wizard);
        }

        /// <summary>
        /// Runs when the conductor wizard closes. Any result other than OK only hides the controls.
        /// OK starts a digitizing loop.
        /// </summary>
        public void wfCreateConductor_Closed(object sender, EventArgs e)
        {
            IWorkflowContainer wizards = sender as IWorkflowContainer;
            if (wizards.DialogResult != DialogResult.OK)
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }

            // Ausgewählte Feature verwenden
            WorkflowDataList wfDataList = wizards.DataList;
            RefFeatureData manageData = wfDataList["refData"] as RefFeatureData;

            // Feature auswählen
            FeatureClass fcConductor = base.Document.Connection.FeatureClasses["GD_GD_CONDUCTOR"];

            // Shows the digitizing prompt in the fly-in before the first DigitizeFeatures call.
            base.WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(string.Format(Properties.Resources.wfMsgDigitizeESC, "Erdungsleitung"));

            try
            {
                bool wfIsActive = true;
                // Each pass digitizes one conductor, so the user can draw several in a row until a
                // pass returns no feature.
                while (wfIsActive)
                {
                    // The last argument true matches the value wfPointDigiFeature passes when it
                    // digitizes single features.
                    FeatureList fl = base.WorkflowSupport.Document.Map.DigitizeFeatures(fcConductor, fcConductor.Type, string.Format(Properties.Resources.wfMsgDigitizeESC, "Erdungsleitung"), null, true);

                    if (fl.Count > 0)
                    {
                        // Only the first feature of each pass is registered for display.
                        base.WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(fl[0]);
                    }
                    else
                    {
                        // An empty list ends the loop and the workflow. The finally block still
                        // hides the controls.
                        wfIsActive = false;
                        return;
                    }
                }
                return;
            }
            finally
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }


        /// <summary>
        /// Second acquisition workflow under the same parent node. It creates grounding systems
        /// with optional area and line geometry.
        /// </summary>
        [WorkflowMethodDescription("gdCreatePoint", "wfCreatePoint", "WorkflowNORLAVANGeneral_16.png", 2, ParentWorkflowName = GBGroundingWorkflows.WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreatePoint()
        {
            if (!LicenseAvailable()) return;
            if (!CheckWorkflowStartConditions(base.Document, true)) return;

            // Wizard/Container erstellen
            IWorkflowContainer wizard = WorkflowContainerFactory.Create(base.WorkflowSupport, ContainerButtons.None, Properties.Resources.genModulName, false);
            // The digitizing work happens in wfCreatePoint_Closed after the container closes.
            wizard.Closed += new EventHandler(this.wfCreatePoint_Closed);

            // Auswahl Referenzpunkt zur Erstellung der Erdungssysteme
            FeatureClass fcPoint = base.Document.Connection.FeatureClasses["GD_GD_POINT"];

            IWorkflowUserControl ucRefPoint = WorkflowUserControlFactory.Create((WorkflowData)new RefFeatureData(base.WorkflowSupport, "refData", fcPoint, string.Format(Properties.Resources.wfMsgChooseReferenceOf, fcPoint.Caption)));
            wizard.AddUserControl(ucRefPoint);

            // Checkbox Auswahl um zusätzliche Geometrien (FLasche, und/oder Linie) anzulegen
            IWorkflowUserControl uc_additionalGeom = WorkflowUserControlFactory.Create((WorkflowData)new wfCSadditionalGeom(base.WorkflowSupport, "additionalGeomData", "weitere Geometrien digitalisieren:", Properties.Resources.genSettingsThema, "wfCSadditionalGeom"));
            wizard.AddUserControl(uc_additionalGeom);

            // Wizard starten
            base.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wizard);
        }

        /// <summary>
        /// Runs when the point wizard closes. On OK it loops: it digitizes a point, then digitizes
        /// an area and a line if their boxes are checked, and links both to the point.
        /// </summary>
        public void wfCreatePoint_Closed(object sender, EventArgs e)
        {
            IWorkflowContainer wizards = sender as IWorkflowContainer;
            if (wizards.DialogResult != DialogResult.OK)
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }

            // Ausgewählte Features verwenden
            WorkflowDataList wfDataList = wizards.DataList;
            RefFeatureData manageData = wfDataList["refData"] as RefFeatureData;
            // Holds the user's checkbox choices, which are read again in each pass of the loop.
            wfCSadditionalGeom additionalGeom = wfDataList["additionalGeomData"] as wfCSadditionalGeom;

            // FeatureClasses Point und dazugehörige Geometrien
            FeatureClass fcPointsystem = base.Document.Connection.FeatureClasses["GD_GD_POINT"];        // Erdungssystem
            FeatureClass fcPointsysCa = base.Document.Connection.FeatureClasses["GD_GD_POINT_CA"];       // Erdungssystem-Fläche
            FeatureClass fcPointsysLi = base.Document.Connection.FeatureClasses["GD_GD_POINT_L"];       // Erdungssystem-Linie

            try
            {
                bool wfIsActive = true;
                while (wfIsActive)
                {
                    // Point
                    base.WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(string.Format(Properties.Resources.wfMsgDigitizeESC, "Erdungssystem"));
                    // A null result means nothing was digitized, and that ends the whole workflow.
                    FeatureList flPointsystem = wfPointDigiFeature(fcPointsystem, "Erdungssystem", false);
                    if (flPointsystem == null)
                    {
                        wfIsActive = false;
                        return;
                    }

                    // The point is already stored at this point, so its FID can be written into
                    // the extra geometries below.
                    Feature featPointsystem = flPointsystem[0];
                    base.WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(featPointsystem);

                    // Pointpolygon
                    if (additionalGeom.SurfaceItem.Checked)
                    {
                        base.WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(string.Format(Properties.Resources.wfMsgDigitizeESC, "Erdungssystem-Fläche"));
                        FeatureList flPointsysCa = wfPointDigiFeature(fcPointsysCa, "Erdungssystem-Fläche", false);
                        // Cancelling the area ends the whole workflow, not just this pass. The
                        // point that was already digitized stays.
                        if (flPointsysCa == null)
                        {
                            return;
                        }

                        // Example: if the point has FID 42, the new area gets FID_FEATURE = 42.
                        wfPointUpdateFIDFeature(flPointsysCa, fcPointsysCa, featPointsystem.FID);
                    }

                    // Pointline
                    if (additionalGeom.LineItem.Checked)
                    {
                        base.WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(string.Format(Properties.Resources.wfMsgDigitizeESC, "Erdungssystem-Linie"));
                        FeatureList flPointsysLi = wfPointDigiFeature(fcPointsysLi, "Erdungssystem-Linie", false);
                        if (flPointsysLi == null)
                        {
                            // As with the area, cancelling the line leaves the loop and the
                            // workflow.
                            return;
                        }

                        // The new line features receive the FID of the same point.
                        wfPointUpdateFIDFeature(flPointsysLi, fcPointsysLi, featPointsystem.FID);
                    }
                }
                return;

            }
            finally
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

        /// <summary>
        /// Writes the point's FID into FID_FEATURE of each feature in the list that belongs to the
        /// given class, and saves each one through UpdateFeature.
        /// </summary>
        private void wfPointUpdateFIDFeature(FeatureList featureList, FeatureClass fcFeature, long fidPoint)
        {
            // A class without an FID_FEATURE attribute is skipped without error.
            if (fcFeature.Attributes.IndexOf("FID_FEATURE") == -1)
            {
                return;
            }

            for (int i = 0; i < featureList.Count; i++)
            {
                Feature feat = featureList[i];
                // Features from other classes in the list are left alone.
                if (feat.FeatureClass.Equals(fcFeature))
                {
                    feat.Attributes["FID_FEATURE"].Value = fidPoint;
                    fcFeature.UpdateFeature(ref feat);
                }
            }
        }

        /// <summary>
        /// Digitizes features of the given class and returns the list. It returns null instead of
        /// an empty list so that callers can test for null.
        /// </summary>
        private FeatureList wfPointDigiFeature(FeatureClass featureClass, string MsgTitle, bool digitizeMultiple)
        {
            base.WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(string.Format(Properties.Resources.wfMsgDigitizeESC, MsgTitle));
            // The last argument is the negation of digitizeMultiple. The only callers pass false,
            // so true is sent.
            FeatureList fl = base.WorkflowSupport.Document.Map.DigitizeFeatures(featureClass, featureClass.Type, string.Format(string.Format(Properties.Resources.wfMsgDigitize, featureClass.Caption)), null, !digitizeMultiple);
            if (fl.Count > 0)
            {
                return fl;
            }
            return null;
        }

		/// <summary>
		/// The report workflow sits under the report node.
		/// </summary>
		[WorkflowMethodDescription("gdGenerateReport", "wfGenerateReport", "WorkflowNORLAVANGeneral_16.png", 1, ParentWorkflowName = GBGroundingWorkflows.WorkflowNameParentNodeRP, IsSystem = true, Target = ExecutionTarget.Client)]
		public void wfGenerateReport()
		{
            if (!LicenseAvailable()) return;
            // Passing false skips the map connection check, so reports can run without a connected
            // map.
            if (!CheckWorkflowStartConditions(base.Document, false)) return;

            // Container erstellen
            IWorkflowContainer wizard = WorkflowContainerFactory.Create(base.WorkflowSupport, ContainerButtons.None, Properties.Resources.genModulName, false);
			wizard.Closed += new EventHandler(this.wfGenerateReport_Closed);

			// Report-Auswahl
			Reports theReports = base.Document.ReportEngine.Reports();
			// The choice control is cast to IChooseReportControl so that its DoubleClick event can
			// be wired.
			IChooseReportControl uc_reportData = WorkflowUserControlFactory.Create((WorkflowData)new ChooseReportData(base.WorkflowSupport, "reportData", theReports, "BELDERIX.IM.CH.Grounding", "GenerateReportData")) as IChooseReportControl;
			// A double-click opens the report directly, without closing the container.
			uc_reportData.DoubleClick += new EventHandler(wfGenerateReportControl_DoubleClick);
			wizard.AddUserControl(uc_reportData);

			// Wizard starten
			base.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wizard);
		}

		/// <summary>
		/// On OK, the selected report is shown through the same path the double-click uses.
		/// </summary>
		public void wfGenerateReport_Closed(object sender, EventArgs e)
		{
			IWorkflowContainer wizards = sender as IWorkflowContainer;
			if (wizards.DialogResult != DialogResult.OK)
			{
				base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
				return;
			}

			// "reportData" is the key given to ChooseReportData in wfGenerateReport.
			ChooseReportData reportData = wizards.DataList["reportData"] as ChooseReportData;
			this.wfGenerateReport_ShowReport(reportData);
		}

		public void wfGenerateReportControl_DoubleClick(object sender, EventArgs e)
		{
			IChooseReportControl ucRep = sender as IChooseReportControl;
			ChooseReportData reportData = ucRep.Data as ChooseReportData;
			this.wfGenerateReport_ShowReport(reportData);
		}

		/// <summary>
		/// Shared by the Closed handler and the double-click handler. Nothing happens if no report
		/// is selected. Otherwise it hides the controls and opens the preview.
		/// </summary>
		public void wfGenerateReport_ShowReport(ChooseReportData reportData)
		{
			Report report = reportData.SelectedReport;
			if (report != null)
			{
				base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
				report.PreView();
			}
		}

		/// <summary>
		/// Returns false only when checkGraphic is true and the map is not connected. In every
		/// other case it returns true.
		/// </summary>
		internal static bool CheckWorkflowStartConditions(Document document, bool checkGraphic)
		{
			if (checkGraphic && !document.Map.IsConnected(true)) return false;
			return true;
		}

        /// <summary>
        /// Same license lookup as the other plug-ins, but this one is private and passes true as
        /// the first flag.
        /// </summary>
        private bool LicenseAvailable()
        {
            Assembly pluginAssembly = this.GetType().Assembly;
            string assemblyProductName = (pluginAssembly.GetCustomAttributes<AssemblyProductAttribute>()).FirstOrDefault().Product;

            string assemblyProductTitle = ProductManager.GetInstance()
                .GetProductByName(assemblyProductName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(pluginAssembly  ,    //Plugin-Assembly
                                                                   assemblyProductTitle,   //Product
                                                                   Properties.Resources.genModulName,
                                                                   true,false);  //Modulname in Option-Page                             
        }
    }
}
