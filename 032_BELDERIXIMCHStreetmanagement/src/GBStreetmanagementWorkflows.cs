/*
 * Registers the street-management workflow entries and carries out the steps behind them. Each
 * method marked with WorkflowMethodDescription first checks the product license through
 * LicenseAvailable. Most of them then build a workflow container with one user control, show it in
 * the workflow explorer fly-in and attach a Closed handler. That handler reads the user's choice
 * from the container's DataList by the key given to the data object. It then either digitizes
 * geometry through DigitizeFeature and links or looks up the matching attribute feature, or
 * previews a selected report.
 */
using System;
using System.Linq;
using System.Reflection;

using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.Licensing;
using System.Windows.Forms;
using BELDERIX.API.Core.Products;
using Autodesk.Map.IM.Forms.Report;
using BELDERIX.IM.CH.Streetmanagement.Workflows.Controls;
using BELDERIX.IM.CH.Streetmanagement.Workflows.Forms;


namespace BELDERIX.IM.CH.Streetmanagement
{
    /// <summary> 
    /// Workflows 
    /// </summary> 
    /// 
    public class GBStreetmanagementWorkflows : WorkflowPlugIn
    {
        #region Workflow names
        /// <summary>
        /// Parent node names. The attributes below pass these as ParentWorkflowName, which groups
        /// the acquisition entries and the report entry under their nodes.
        /// </summary>
        internal const string WorkflowNameParentNodeAC = "GBSM_ACQUISITION";
        internal const string WorkflowNameParentNodeAN = "GBSM_ANALYZE";
        internal const string WorkflowNameParentNodeRP = "GBSM_REPORT";
        #endregion

        #region workflow function names
        /// <summary>
        /// Workflow names used as the first argument of each WorkflowMethodDescription attribute.
        /// The attribute's numeric argument gives each entry's position under its parent.
        /// </summary>
        const string WfNameRcRecCreate = "SMReconstructionCreate";
        const string WfNameStStreetCreate = "SMStreetCreate";
        const string WfNameCoSecCreate = "SMCOSection Create";
        const string WfNameCoInspCreate = "SMCOInspectionCreate";
        const string WfNameAnPrintReport = "SMAnPrintReport";
        const string WfNameRsPositionCreateDetail = "RSPositionDetailCreate";

        #endregion

        #region Workflow methods
        ////// Workflow: Strasse erstellen
        [WorkflowMethodDescription(WfNameStStreetCreate,
            "DescWfStStreetCreate",
            "WorkflowNORLAVANGeneral_16.png",
            1,
            ParentWorkflowName = WorkflowNameParentNodeAC,
            IsSystem = true,
            Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.StandAlone)]
        public void wfStStreetCreate()
        {
            // Without a license the workflow ends silently, before any container is built or
            // shown.
            if (LicenseAvailable() == false)
            {
                return;
            }

            // If the map is not connected, the fly-in's controls are hidden and nothing is
            // created.
            if (!base.WorkflowSupport.Document.Map.IsConnected(true))
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }

            // The Closed handler is attached before the container is shown, so the OK or Cancel
            // result is handled when the user closes the panel.
            IWorkflowContainer container = WorkflowContainerFactory.Create(base.WorkflowSupport,
            ContainerButtons.OkCancel,
            Properties.Resources.genSettingsThema, false);
            container.Closed += new EventHandler(wfStrCrCont_Closed);

            // The key "CreateStreetType" is the one wfStrCrCont_Closed looks up in DataList. The
            // two strings must stay equal, or the lookup yields no RadioButtonData.
            RadioButtonData radioButtonThemeConfig = new RadioButtonData(base.WorkflowSupport,
                                        "CreateStreetType",
                                        "Bitte Objekttyp auswählen:",
                                        Properties.Resources.genSettingsThema,
                                        "CreateSteetType");

            // Two choices are offered. Their tags "geom" and "without" are what the Closed handler
            // compares against.
            RadioButtonData.DataItem[] dataitems = new RadioButtonData.DataItem[2];

            RadioButtonData.DataItem def1 = new RadioButtonData.DataItem(
                "Strasse MIT Geometrie",
                "geom");
            dataitems[0] = def1;

            RadioButtonData.DataItem def2 = new RadioButtonData.DataItem(
                "Strasse OHNE Geometrie",
                "without");
            dataitems[1] = def2;

            radioButtonThemeConfig.AvailableItems = dataitems;

            RadioButtonControlDesktop radioControlThemeConfig =
                new RadioButtonControlDesktop(radioButtonThemeConfig);

            container.AddUserControl(radioControlThemeConfig);

            base.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(container);
        }

        private void wfStrCrCont_Closed(object sender, System.EventArgs e)
        {
            // The handler treats the sender as the desktop container created in wfStStreetCreate.
            GeneralWorkflowContainerDesktop workflowContainer = sender as GeneralWorkflowContainerDesktop;

            // Cancel, or any result other than OK, hides the controls and leaves the data
            // untouched.
            if (workflowContainer.DialogResult != DialogResult.OK)
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }

            // The finally block hides the fly-in controls on every path, including the early
            // return after an empty digitization and any exception.
            try
            {
                RadioButtonData data = workflowContainer.DataList["CreateStreetType"] as RadioButtonData;

                // Only the tag "geom" leads to digitizing. Every other tag, here just "without",
                // creates a street record with no geometry.
                if (data.CheckedItem.Tag.Equals("geom"))
                {
                    FeatureClass featureClassSM_ST_STREET_L = base.WorkflowSupport.Document.Connection.FeatureClasses["SM_ST_STREET_L"];
                    FeatureClass featureClassSM_ST_STREET = base.WorkflowSupport.Document.Connection.FeatureClasses["SM_ST_STREET"];
                    // A null result means the user produced no feature, so nothing further is
                    // created. The finally block still hides the controls.
                    Feature featureStreetLine = DigitizeFeature(featureClassSM_ST_STREET_L);
                    if (featureStreetLine == null)
                    {
                        return;
                    }

                    // The street attribute record is not created here. It is fetched from
                    // SM_ST_STREET by the FID_ATTR value carried on the digitized line, so that
                    // value has to name an existing street feature.
                    long fid_Street = featureStreetLine.Attributes["FID_ATTR"].ValueLong;
                    Feature feStSt = featureClassSM_ST_STREET.GetFeature(fid_Street);

                    // The street attribute feature is registered for display, not the line
                    // geometry.
                    base.WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(feStSt);
                }
                else
                {
                    FeatureClass featureClassSM_ST_STREET = base.WorkflowSupport.Document.Connection.FeatureClasses["SM_ST_STREET"];

                    // The new empty street feature is passed by ref to InsertFeature, so the
                    // variable registered below is whatever the insert leaves in it.
                    Feature feStSt = featureClassSM_ST_STREET.CreateFeature();
                    featureClassSM_ST_STREET.InsertFeature(ref feStSt);

                    base.WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(feStSt);
                }
            }
            finally
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }


        ////// Workflow: Abschnitt erstellen
        [WorkflowMethodDescription(WfNameCoSecCreate,
            "DescWfCoSecCreate",
            "WorkflowNORLAVANGeneral_16.png",
            2,
            ParentWorkflowName = WorkflowNameParentNodeAC,
            IsSystem = true,
            Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.StandAlone)]
        public void wfCoSecCreate()
        {
            if (LicenseAvailable() == false)
            {
                return;
            }

            if (!base.WorkflowSupport.Document.Map.IsConnected(true))
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }

            IWorkflowContainer container = WorkflowContainerFactory.Create(base.WorkflowSupport,
            ContainerButtons.OkCancel,
            Properties.Resources.genSettingsThema, false);
            // wfSecCrCont_Closed reads the choice stored under "CreateGeomType".
            container.Closed += new EventHandler(wfSecCrCont_Closed);

            RadioButtonData radioButtonThemeConfig = new RadioButtonData(base.WorkflowSupport,
                                        "CreateGeomType",
                                        "Bitte Geometrietyp auswählen:",
                                        Properties.Resources.genSettingsThema,
                                        "CreateGeomType");

            RadioButtonData.DataItem[] dataitems = new RadioButtonData.DataItem[2];

            // The tags "area" and "line" decide which geometry class the handler digitizes into.
            RadioButtonData.DataItem def1 = new RadioButtonData.DataItem("Abschnittfläche", "area");
            dataitems[0] = def1;

            RadioButtonData.DataItem def2 = new RadioButtonData.DataItem("Abschnittlinie", "line");
            dataitems[1] = def2;

            radioButtonThemeConfig.AvailableItems = dataitems;

            RadioButtonControlDesktop radioControlThemeConfig = new RadioButtonControlDesktop(radioButtonThemeConfig);

            container.AddUserControl(radioControlThemeConfig);

            base.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(container);
        }

        private void wfSecCrCont_Closed(object sender, System.EventArgs e)
        {
            GeneralWorkflowContainerDesktop workflowContainer = sender as GeneralWorkflowContainerDesktop;

            if (workflowContainer.DialogResult != DialogResult.OK)
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }

            try
            {
                RadioButtonData data = workflowContainer.DataList["CreateGeomType"] as RadioButtonData;

                // "area" digitizes into SM_CO_SECTION_A. Any other tag falls through to the line
                // class SM_CO_SECTION_L.
                if (data.CheckedItem.Tag.Equals("area"))
                {
                    FeatureClass featureClassSM_CO_SECTION_A = base.WorkflowSupport.Document.Connection.FeatureClasses["SM_CO_SECTION_A"];
                    FeatureClass featureClassSM_CO_SECTION = base.WorkflowSupport.Document.Connection.FeatureClasses["SM_CO_SECTION"];

                    // The geometry is digitized before the section record exists. A cancelled
                    // digitization therefore leaves no orphan section behind.
                    Feature featureCoSectionArea = DigitizeFeature(featureClassSM_CO_SECTION_A);
                    if (featureCoSectionArea == null)
                    {
                        return;
                    }

                    // The section is inserted first, so its FID is available to write onto the
                    // geometry feature.
                    Feature feCoSec = featureClassSM_CO_SECTION.CreateFeature();
                    featureClassSM_CO_SECTION.InsertFeature(ref feCoSec);
                    long fid = feCoSec.FID;
                    //contact the two together
                    featureCoSectionArea.Attributes["FID_SECTION"].Value = fid;
                    // UpdateFeature stores the FID_SECTION value set above. The link runs from the
                    // geometry to the section, and without this call it would not be saved.
                    featureClassSM_CO_SECTION_A.UpdateFeature(ref featureCoSectionArea);

                    base.WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(feCoSec);
                }
                else
                {
                    // Mirrors the area branch, using the section line class instead.
                    FeatureClass featureClassSM_CO_SECTION_L = base.WorkflowSupport.Document.Connection.FeatureClasses["SM_CO_SECTION_L"];
                    FeatureClass featureClassSM_CO_SECTION = base.WorkflowSupport.Document.Connection.FeatureClasses["SM_CO_SECTION"];

                    Feature featureCoSectionLine = DigitizeFeature(featureClassSM_CO_SECTION_L);
                    if (featureCoSectionLine == null)
                    {
                        return;
                    }

                    Feature feCoSec = featureClassSM_CO_SECTION.CreateFeature();
                    featureClassSM_CO_SECTION.InsertFeature(ref feCoSec);
                    long fid = feCoSec.FID;
                    //contact the two together
                    featureCoSectionLine.Attributes["FID_SECTION"].Value = fid;
                    featureClassSM_CO_SECTION_L.UpdateFeature(ref featureCoSectionLine);

                    base.WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(feCoSec);
                }
            }

            finally
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }


        ////// Workflow: Zustand Erfassen
        [WorkflowMethodDescription(WfNameCoInspCreate,
            "DescWfCoInspCreate",
            "WorkflowNORLAVANGeneral_16.png",
            3,
            ParentWorkflowName = WorkflowNameParentNodeAC,
            IsSystem = true,
            Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.StandAlone)]
        public void wfCoInspCreate()
        {
            // Unlike the street and section workflows, no map-connection check comes before the
            // container.
            if (LicenseAvailable() == false)
            {
                return;
            }


            // The container caption is the literal "BELDERIX.SM.Modul", not a resource string.
            IWorkflowContainer container = WorkflowContainerFactory.Create(base.WorkflowSupport,
            ContainerButtons.OkCancel,
            "BELDERIX.SM.Modul", false);
            container.Closed += new EventHandler(wfSecInspCont_Closed);

            // Every report known to the document's report engine is offered. The data key
            // "ShowReports" is the one wfSecInspCont_Closed reads back.
            Reports reports = this.Document.ReportEngine.Reports();

            ChooseReportControlDesktop control = new ChooseReportControlDesktop(
                new ChooseReportData(base.WorkflowSupport, "ShowReports", reports, "BELDERIX.SM.Modul", "ShowReports"));
            container.AddUserControl(control);
            base.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(container);
        }

        private void wfSecInspCont_Closed(object sender, System.EventArgs e)
        {
            GeneralWorkflowContainerDesktop workflowContainer = sender as GeneralWorkflowContainerDesktop;

            if (workflowContainer.DialogResult != DialogResult.OK)
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }

            try
            {
                ChooseReportData data = workflowContainer.DataList["ShowReports"] as ChooseReportData;

                // Pressing OK with no report selected previews nothing, and the controls are still
                // hidden in the finally block.
                if (data.SelectedReport != null)
                {
                    data.SelectedReport.PreView();
                }
            }
            finally
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }



        ////// Workflow: Sanierung erstellen
        [WorkflowMethodDescription(WfNameRcRecCreate,
            "DescWfRcRecCreate",
            "WorkflowNORLAVANGeneral_16.png",
            4,
            ParentWorkflowName = WorkflowNameParentNodeAC,
            IsSystem = true,
            Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.StandAlone)]
        public void wfRcRecCreate()
        {
            if (LicenseAvailable() == false)
            {
                return;
            }
            // After the license check this workflow only shows a message box and changes no data.
            base.Application.MessageBox("Sanierung erstellen");
        }

        ////// Workflow: Kostenberechnung
        [WorkflowMethodDescription(WfNameRsPositionCreateDetail,
            "DescWfRcCreatePositionDetail",
            "WorkflowNORLAVANGeneral_16.png",
            5,
            ParentWorkflowName = WorkflowNameParentNodeAC,
            IsSystem = true,
            Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.StandAlone)]
        public void wfRcCreatePositionDetail()
        {

            if (LicenseAvailable() == false)
            {
                return;
            }

            if (!base.WorkflowSupport.Document.Map.IsConnected(true))
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }

            
            // The container has only a Close button. Its Closed handler just hides the controls,
            // so any work in this workflow happens inside the WorkflowCreateSignalDetail control,
            // which receives the container.
            IWorkflowContainer container = WorkflowContainerFactory.Create(base.WorkflowSupport,
            ContainerButtons.Close,
            Properties.Resources.genSettingsThema, false);
            // The data object is registered under "workflowCreateSignalDetailData" and is passed
            // straight to the control.
            WorkflowCreateSignalDetail WorkflowCreateSignalDetailControl =
                new WorkflowCreateSignalDetail(new WorkflowCreateSignalDetailData(base.WorkflowSupport, "workflowCreateSignalDetailData", null, null),
                container);
            container.AddUserControl(WorkflowCreateSignalDetailControl);


            container.Closed += new EventHandler(WfRcCreatePositionContainer_Closed);
            base.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(container);



        }


        /// <summary>
        /// No DialogResult check is made, since the only button is Close.
        /// </summary>
        private void WfRcCreatePositionContainer_Closed(object sender, System.EventArgs e)
        {
            base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        //generate report
        [WorkflowMethodDescription(WfNameAnPrintReport,
            "DescWfAnPrintReport",
            "WorkflowNORLAVANGeneral_16.png",
            1,
            ParentWorkflowName = WorkflowNameParentNodeRP,
            IsSystem = true,
            Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.StandAlone)]
        public void wfAnPrintReport()
        {
            if (LicenseAvailable() == false)
            {
                return;
            }

            // Unlike wfCoInspCreate, the caption comes from the genModulName resource.
            IWorkflowContainer container = WorkflowContainerFactory.Create(base.WorkflowSupport,
            ContainerButtons.OkCancel,
            Properties.Resources.genModulName, false);
            container.Closed += new EventHandler(wfGenerateReport_Closed);

            Reports reports = this.Document.ReportEngine.Reports();
            // The control comes from the factory and is cast to IChooseReportControl. Its data is
            // stored under "reportData", the key wfGenerateReport_Closed reads.
            IChooseReportControl control = WorkflowUserControlFactory.Create(
                new ChooseReportData(base.WorkflowSupport, "reportData", reports, Properties.Resources.genSettingsThema, "GenerateReportData")) as IChooseReportControl;
            // A double click previews the chosen report at once, without waiting for OK.
            control.DoubleClick += new EventHandler(wfGenerateReportControl_DoubleClick);
            container.AddUserControl(control);

            base.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(container);
        }

        public void wfGenerateReport_Closed(object sender, EventArgs e)
        {
            IWorkflowContainer workflowContainer = sender as IWorkflowContainer;
            // Any result other than OK hides the controls and stops.
            if (workflowContainer.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }

            // On OK, the controls are hidden only inside wfGenerateReport_ShowReport, and only
            // when a report is selected.
            ChooseReportData reportData = workflowContainer.DataList["reportData"] as ChooseReportData;
            this.wfGenerateReport_ShowReport(reportData);

        }

        public void wfGenerateReportControl_DoubleClick(object sender, EventArgs e)
        {
            IChooseReportControl controlList = (sender as IChooseReportControl);
            // The control is reached through IWorkflowUserControl to get the same ChooseReportData
            // instance that backs the list.
            ChooseReportData reportData = ((IWorkflowUserControl)(controlList)).Data as ChooseReportData;
            this.wfGenerateReport_ShowReport(reportData);
        }

        /// <summary>
        /// Shared by the OK path and the double-click path. With a null selection it does nothing
        /// at all.
        /// </summary>
        public void wfGenerateReport_ShowReport(ChooseReportData reportData)
        {
            Autodesk.Map.IM.Forms.Report.Report report = reportData.SelectedReport;
            if (report != null)
            {
                // The fly-in is cleared before the preview opens.
                WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                report.PreView();
            }
        }


        #endregion



        #region help functions

        /// <summary>
        /// Digitize a feature of the given class and return it as a feature object
        /// </summary>
        /// <returns></returns>
        private Autodesk.Map.IM.Data.Feature DigitizeFeature(FeatureClass featureClass)
        {

            //Show user explanations about the digitize process

            base.WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(String.Format(Properties.Resources.GBStreetmanagementWorkflows_DigitizeFeature, featureClass.Caption).Replace(@"\n", System.Environment.NewLine));

            //Digitize a feature of the given class
            FeatureList selFeatures =
                base.WorkflowSupport.Document.Map.DigitizeFeatures(featureClass, featureClass.Type,
                    String.Format(Properties.Resources.GBStreetmanagementWorkflows_DigitizeFeature_SelectObject, featureClass.Caption, featureClass.Name),
                    null, true);

            // The user first sees the explanation message, in which a literal "\n" is turned into
            // a real line break. Only the first digitized feature is returned, even if several
            // come back. An empty list gives null, which the Closed handlers treat as a cancel.
            if (selFeatures.Count > 0)
            {
                return selFeatures[0];
            }
            return null;
        }

        /// <summary>
        /// Determine the Belderix license
        /// </summary>
        /// <returns>true if license is available</returns>
        private bool LicenseAvailable()
        {
            // The product name is taken from the AssemblyProductAttribute of this plugin's own
            // assembly. The code reads it through FirstOrDefault and expects the attribute to be
            // present.
            Assembly assembly = GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // The null-conditional gives a null title when ProductManager knows no product by that
            // name. The title is passed on to ActivateLicenseV4 as it is.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            // The boolean returned by ActivateLicenseV4 is the only result. Every workflow entry
            // returns early when it is false.
            bool licenseActive = LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, true, false);

            return licenseActive;
        }

        #endregion

    }

}
