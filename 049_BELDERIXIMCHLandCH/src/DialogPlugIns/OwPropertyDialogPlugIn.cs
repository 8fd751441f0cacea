using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Data.DAL.Queries;

using BELDERIX.IM.CH.LandCH.API;
using BELDERIX.IM.CH.LandCH.Filter;
using BELDERIX.IM.CH.LandCH.Info;

using Button = Autodesk.Map.IM.Forms.Button;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;
using ToolBarButton = Autodesk.Map.IM.Forms.ToolBarButton;
using MessageBox = System.Windows.Forms.MessageBox;

namespace BELDERIX.IM.CH.LandCH.DialogPlugIns
{
    /// <summary>
    /// Summary description for OwPropertyDialogPlugIn.
    /// </summary>
    public class OwPropertyDialogPlugIn : DialogPlugIn
    {
        #region Members

        /// <summary>
        /// Logger variable
        /// </summary>
        private log4net.ILog logger;

        /// <summary>
        /// Identifier for the execute intersection button control
        /// </summary>
        private const string btnExecuteIntersectionsName = "$execInters";

        /// <summary>
        /// Instance of the execute intersection button control
        /// </summary>
        private Button btnExecuteIntersections;

        /// <summary>
        /// Flag if the execute intersection button control already exists
        /// </summary>
        private Boolean isExistsBtnExecuteIntersections = false;

        /// <summary>
        /// Menu item 'Filter'
        /// </summary>
        public MenuItem mnuFilter = new MenuItem();

        /// <summary>
        /// Menu item 'Report'
        /// </summary>
        public MenuItem mnuReport = new MenuItem();

        /// <summary>
        /// Menu item 'Filter FID Attribut'
        /// </summary>
        public MenuItem mnuItemFilterFidAttribut = new MenuItem();

        /// <summary>
        /// Menu item 'Filter with geometry'
        /// </summary>
        public MenuItem mnuItemFilterWithGeom = new MenuItem();

        /// <summary>
        /// Menu item 'Filter from to'
        /// </summary>
        public MenuItem mnuItemFilterFromTo = new MenuItem();

        /// <summary>
        /// Menu item 'Save property in as pdf'
        /// </summary>
        public MenuItem mnuItemRptSavePdfPropLive = new MenuItem();

        /// <summary>
        /// Menu item 'Save pending property in as pdf'
        /// </summary>
        public MenuItem mnuItemRptSavePdfPropPend = new MenuItem();

        /// <summary>
        /// Menu item 'Save parcel definition as pdf'
        /// </summary>
        public MenuItem mnuItemRptSavePdfParcelDef = new MenuItem();

        #endregion

        #region Constructe

        /// <summary>
        /// Constructor
        /// </summary>
        public OwPropertyDialogPlugIn()
        {
            // create logger instance
            this.logger = log4net.LogManager.GetLogger(GetType());

            // The intersection button is created on Load and enabled or disabled on ModeChanging,
            // so its field is only set after Load has run.
            this.Load += new EventHandler(OwPropertyDialogPlugIn_Load);
            this.ModeChanging += new EventHandler(OwPropertyDialogPlugIn_ModeChanging);
            
            this.InitMenu += new MenuEventHandler(OwPropertyDialogPlugIn_InitMenu);
            this.InitToolBar += new ToolBarEventHandler(OwPropertyDialogPlugIn_InitToolBar);
        }

        #endregion
        
        #region Events

        /// <summary>
        /// Handle load event of the dialog. Initialize liegenschaft controls.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Event arguments</param>
        private void OwPropertyDialogPlugIn_Load(object sender, EventArgs e)
        {
            // The button control may already be defined on the form; it is only added when
            // missing, so both cases end with one control under this name.
            if (!Dialog.Controls.Contains(btnExecuteIntersectionsName))
            {
                AddExecuteIntersectionButton();
            }

            // The control is looked up again after adding, so the same path works whether the
            // button was added here or already existed.
            btnExecuteIntersections = Dialog.Controls.ApiItem(btnExecuteIntersectionsName) as Button;
            btnExecuteIntersections.Text = Properties.Resources.ExecuteIntersections;
            btnExecuteIntersections.Click += new EventHandler(btnExecuteIntersection_Click);
            // ModeChanging may run before Load, so this flag keeps it from touching a button that
            // has not been looked up yet.
            this.isExistsBtnExecuteIntersections = true;
        }

        /// <summary>
        /// Enabling and disabling the menu options and buttons based on the current mode.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Event arguments</param>
        private void OwPropertyDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            // Every mode other than the default one disables the intersection button and the job
            // filters, and the default mode enables them again.
            if (Dialog.Mode != default(DialogMode))
            {
                if (this.isExistsBtnExecuteIntersections)
                {
                    this.btnExecuteIntersections.Enabled = false;
                }
                this.EnableMenuItems(false);
            }
            else
            {
                if (this.isExistsBtnExecuteIntersections)
                {
                    this.btnExecuteIntersections.Enabled = true;
                }
                this.EnableMenuItems(true);
            }
        }

        /// <summary>
        /// Initialize menu items and event handlers
        /// </summary>
        /// <param name="sender">request sender</param>
        /// <param name="e">Menu event arguments</param>
        private void OwPropertyDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            e.Menu.MenuItems.Add(this.mnuFilter, Properties.Resources.PropertyMenuTitleFilter);
            this.mnuFilter.MenuItems.Add(this.mnuItemFilterFidAttribut, Properties.Resources.PropertyMenuTitleFilterFidAttribut);
            this.mnuItemFilterFidAttribut.Click += new MenuItemClickEventHandler(this.MnuItemFilterFidAttribut_Click);
            this.mnuFilter.MenuItems.Add(this.mnuItemFilterWithGeom, Properties.Resources.PropertyMenuTitleFilterWithGeometry);
            this.mnuItemFilterWithGeom.Click += new MenuItemClickEventHandler(this.MnuItemFilterWithGeom_Click);
            this.mnuFilter.MenuItems.Add(this.mnuItemFilterFromTo, Properties.Resources.PropertyMenuTitleFilterFromTo);
            this.mnuItemFilterFromTo.Click += new MenuItemClickEventHandler(this.MnuItemFilterFromTo_Click);

            e.Menu.MenuItems.Add(this.mnuReport, Properties.Resources.PropertyMenuTitleReport);
            this.mnuReport.MenuItems.Add(this.mnuItemRptSavePdfPropLive, Properties.Resources.PropertyMenuTitleReportPdfPropLive);
            this.mnuItemRptSavePdfPropLive.Click += new MenuItemClickEventHandler(this.MnuItemRptSavePdfPropLive_Click);
            this.mnuReport.MenuItems.Add(this.mnuItemRptSavePdfPropPend, Properties.Resources.PropertyMenuTitleReportPdfPropPend);
            this.mnuItemRptSavePdfPropPend.Click += new MenuItemClickEventHandler(this.MnuItemRptSavePdfPropPend_Click);
            this.mnuReport.MenuItems.Add(this.mnuItemRptSavePdfParcelDef, Properties.Resources.PropertyMenuTitleReportPdfParcelDefinition);
            this.mnuItemRptSavePdfParcelDef.Click += new MenuItemClickEventHandler(this.MnuItemRptSavePdfParcelDef_Click);
        }

        /// <summary>
        /// Enable or disable the menus items
        /// </summary>
        /// <param name="enable">flag to enable menus</param>
        private void EnableMenuItems(bool enable)
        {
            // Only the two job filters are switched, and the from-to filter and the report items
            // stay enabled in every mode.
            this.mnuItemFilterFidAttribut.Enabled = enable;
            this.mnuItemFilterWithGeom.Enabled = enable;
        }

        /// <summary>
        /// Initialize tool bars and event handlers
        /// </summary>
        /// <param name="sender">request sender</param>
        /// <param name="e">toolbar event arguments</param>
        private void OwPropertyDialogPlugIn_InitToolBar(object sender, ToolBarEventArgs e)
        {
            var btnToolBarPropNr = new ToolBarButton();
            btnToolBarPropNr.Click += new System.EventHandler(this.ShowHighestPropNumberToolBarButton_Click);    
            // The icon is the one the boundary point dialog uses for its highest point number
            // button.
            e.ToolBar.Buttons.Add(btnToolBarPropNr, "lmchFilterPointNumber_16.png", Properties.Resources.PointNumbers_ShowHighestPropertyNumber);
        }

        /// <summary>
        /// Handle click on menu item Filter FID-Attribut
        /// </summary>
        /// <param name="sender">request sender</param>
        /// <param name="e">Menu event arguments</param>
        private void MnuItemFilterFidAttribut_Click(object sender, MenuItemClickEventArgs e)
        {
            this.FilterCurrentJobData(false);
        }

        /// <summary>
        /// Handle click on menu item 'Filter with geometrie'
        /// </summary>
        /// <param name="sender">request sender</param>
        /// <param name="e">Menu event arguments</param>
        private void MnuItemFilterWithGeom_Click(object sender, MenuItemClickEventArgs e)
        {
            this.FilterCurrentJobData(true);
        }

        /// <summary>
        /// Handle click on menu item 'Filter from to'
        /// </summary>
        /// <param name="sender">request sender</param>
        /// <param name="e">Menu event arguments</param>
        private void MnuItemFilterFromTo_Click(object sender, MenuItemClickEventArgs e)
        {
            // The filter starts from the feature of the current record, so the dialog must be
            // positioned on a record.
            var curFeature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
            var filterController = new Filter.FilterController(Document, Dialog, curFeature, "PROPERTY_NUMBER");
            filterController.ShowFilter();
        }

        /// <summary>
        /// Handle click on menu item 'Report property in as pdf'
        /// </summary>
        /// <param name="sender">request sender</param>
        /// <param name="e">Menu event arguments</param>
        private void MnuItemRptSavePdfPropLive_Click(object sender, MenuItemClickEventArgs e)
        {
            this.SaveReportAsPdf(Properties.Resources.PropertyMenuTitleReportPropLiveName);
        }

        /// <summary>
        /// Handle click on menu item 'Save pending property in as pdf'
        /// </summary>
        /// <param name="sender">request sender</param>
        /// <param name="e">Menu event arguments</param>
        private void MnuItemRptSavePdfPropPend_Click(object sender, MenuItemClickEventArgs e)
        {
            this.SaveReportAsPdf(Properties.Resources.PropertyMenuTitleReportPropPendName);
        }

        /// <summary>
        /// Handle click on menu item 'Save parcel definition as pdf'
        /// </summary>
        /// <param name="sender">request sender</param>
        /// <param name="e">Menu event arguments</param>
        private void MnuItemRptSavePdfParcelDef_Click(object sender, MenuItemClickEventArgs e)
        {
            this.SaveReportAsPdf(Properties.Resources.PropertyMenuTitleReportParcelDefName);
        }

        /// <summary>
        /// Save report as pdf
        /// </summary>
        /// <param name="reportName">report name to save</param>
        private void SaveReportAsPdf(string reportName)
        {
            var mgr = new CH.LandCH.ReportPlugIns.MultiGenerateReports(this.logger, this.Dialog);
            // If the report is not found, the error is shown and logged, and nothing is saved.
            if (!mgr.SetReport(this.Document, reportName))
            {
                this.Application.MessageBox(Properties.Resources.PropertyDialogReprotNotFoundErrorMessage, Properties.Resources.genModulName, MessageBoxIcon.Error);
                this.logger.ErrorFormat(Properties.Resources.norlavan09010msg, this.Document.Name, reportName);
                return;
            }
            // "PROPERTY_NUMBER" is passed as the attribute for the saved report.
            mgr.SaveAsPdf("PROPERTY_NUMBER");
        }

        /// <summary>
        /// Filter current job data
        /// </summary>
        /// <param name="withGeometry">define if it can filter with geometry</param>
        private void FilterCurrentJobData(bool withGeometry)
        {
            // With no usable job, which means job 1 or 2 here, the filter is cleared instead of
            // being applied.
            var curJob = GetCurrentJob();
            if (curJob == null)
            {
                Dialog.Filter = "";
                return;
            }

            var curPerimeterFId = GetFidLmAdMutperimeter(curJob.ID);
            // 0 means that not exactly one mutation perimeter belongs to the job.
            if (curPerimeterFId <= 0)
            {
                Application.MessageBox(Properties.Resources.PropertyDialogMutPerimeterNotFoundErrorMessage, Properties.Resources.genModulName, MessageBoxIcon.Error);
                this.logger.ErrorFormat(Properties.Resources.norlavan09011msg, this.Document.Name, curJob.ID.ToString());
                return;
            }

            var curPropList = new Autodesk.Map.IM.Data.FeatureList();
            if (withGeometry)
            {
                curPropList = GetPropertysForJobGeometry(curPerimeterFId);
            }
            else
            {
                curPropList = GetPropertysForJob(curPerimeterFId);
            };

            // Matches open in a new dialog, and only an empty result clears this dialog's filter.
            if (curPropList.Count > 0)
            {
                Document.OpenDialog(curPropList);
            }
            else
            {
                Dialog.Filter = "";
                Application.MessageBox(Properties.Resources.DialogPlugInOwPopertyFilterNotFound, Properties.Resources.genModulName);
            }
        }

        /// <summary>
        /// Return current selected job.
        /// </summary>
        /// <returns>selected job, or null if job 1 or job 2 is selected.</returns>
        private Autodesk.Map.IM.Data.Jobs3.Job GetCurrentJob()
        {
            var curJob = Document.Connection.Jobs.Selected;
            // Jobs 1 and 2 are excluded, so property filtering only works in other jobs.
            if (curJob.ID == 1 || curJob.ID == 2)
            {
                return null;
            }
            return curJob;
        }

        /// <summary>
        /// Return Fid of LmAdMutperimeter by ID_JOB.
        /// </summary>
        /// <param name="jobId">job id of LmAdMutperimeter</param>
        /// <returns>Fid of LmAdMutperimeter</returns>
        private long GetFidLmAdMutperimeter(long jobId)
        {
            // The job id is concatenated into the condition, which relies on it being a number.
            var mutperimeterList = Document.Connection.FeatureClasses["LM_AD_MUTPERIMETER"].GetFeatures(false, "ID_JOB = " + jobId.ToString());
            // Zero or several perimeters for one job both count as not found.
            if (mutperimeterList.Count == 1)
            {
                return mutperimeterList.FirstOrDefault().FID;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Return FeatureList with all property found in the Mutation perimeter.
        /// </summary>
        /// <param name="lmMutperimeterFID">FID of the mutation perimeter.</param>
        /// <returns>FeatureList of property.</returns>
        private Autodesk.Map.IM.Data.FeatureList GetPropertysForJob(long lmMutperimeterFID)
        {
            return Document.Connection.FeatureClasses["LM_OW_PROPERTY"].GetFeatures(false, "FID_AD_MUTPERIMETER = " + lmMutperimeterFID.ToString());
        }

        /// <summary>
        /// Return FeatureList with all property from the Mutation perimeter based on there geometry.
        /// </summary>
        /// <param name="lmMutperimeterFID">FID of the mutation perimeter.</param>
        /// <returns>FeatureList of property.</returns>
        private Autodesk.Map.IM.Data.FeatureList GetPropertysForJobGeometry(long lmMutperimeterFID)
        {
            var propertyList = new Autodesk.Map.IM.Data.FeatureList();
            var mutationPerimeter = Document.Connection.FeatureClasses["LM_AD_MUTPERIMETER"].GetFeature(lmMutperimeterFID);
            // A perimeter without geometry cannot be used for a spatial search, so the result is
            // an empty list.
            if (mutationPerimeter == null || mutationPerimeter.Geometry == null)
            {
                return propertyList;
            }

            var propFidList = new List<long>();
            var adMutTable = Document.Connection.FeatureClasses["LM_AD_MUTPERIMETER"];
            var owReaTable = Document.Connection.FeatureClasses["LM_OW_REAL_ESTATE"];
            // The join is limited to the one perimeter, and real estates count when their geometry
            // lies inside its geometry.
            var condition1 = Condition.Equals(new QField(adMutTable.Attributes.PrimaryKey), lmMutperimeterFID);
            var condition2 = Condition.Inside(new QField(owReaTable.Attributes.Geometry), new QField(adMutTable.Attributes.Geometry));
            var query = new Query().Select(new QField(owReaTable.Attributes["FID_OW_PROPERTY"])).From(new QTable(adMutTable), new QTable(owReaTable));
            query = query.Where(condition1 & condition2);
            foreach (var rec in query.Execute(Document.Connection))
            {
                // Properties with several real estates inside the perimeter can be added more than
                // once.
                propFidList.Add(rec.GetInt64(0).Value);
            }

            // An empty FID list is never passed to GetFeatures.
            if (propFidList.Count > 0)
            {
                propertyList = Document.Connection.FeatureClasses["LM_OW_PROPERTY"].GetFeatures(false, propFidList);
            }

            return propertyList;
        }

        /// <summary>
        /// Execute the intersection of selected properties and their parcels, owdpr's and owmines
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Event arguments</param>
        private void btnExecuteIntersection_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty dialog result has no records to intersect.
                if (Dialog.Record.Count == 0)
                {
                    return;
                }

                // With a single record the question is skipped and No means "only the current
                // record".
                System.Windows.Forms.DialogResult dlgReturn = System.Windows.Forms.DialogResult.No;
                if (Dialog.Record.Count > 1)
                {
                    // Yes means all filtered records and No means only the current one. No is the
                    // default button, so the narrower run is the default.
                    dlgReturn = MessageBox.Show(Properties.Resources.ExecuteIntersectionsAllPropertiesInFilter, Properties.Resources.ExecuteIntersections,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                }

                if (dlgReturn == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                long[] propFids;
                var parcels = new Autodesk.Map.IM.Data.FeatureList();
                var dprs = new Autodesk.Map.IM.Data.FeatureList();
                var mines = new Autodesk.Map.IM.Data.FeatureList();

                if (dlgReturn == System.Windows.Forms.DialogResult.No)
                {
                    propFids = new long[] { Dialog.Record.Fid() };
                }
                else
                {
                    propFids = Dialog.Record.Fids;
                }

                CollectFeatures(propFids, ref parcels, ref dprs, ref mines);

                // The draw burst groups the map redraws of all intersection runs into one.
                using (this.Document.Map.InitiateDrawBurst())
                {
                    if (parcels.Count > 0)
                    {
                        ExecuteIntersections(parcels, "LM_REAL_ESTATE_TSUR");
                    }
                    if (dprs.Count > 0)
                    {
                        ExecuteIntersections(dprs, "LM_OW_DPR");
                    }
                    if (mines.Count > 0)
                    {
                        ExecuteIntersections(mines, "LM_OW_MINE");
                    }
                }
            }
            catch (Exception ex)
            {
                Application.MessageBox(ex.Message);
                // The exception is both shown and logged, so one failure stops the remaining
                // intersections.
                log4net.LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Execute intersection on the given feature list and the given feature class name
        /// </summary>
        /// <param name="Flist">feature list for the intersection</param>
        /// <param name="FClassName">feature class name for the intersection</param>
        private void ExecuteIntersections(Autodesk.Map.IM.Data.FeatureList Flist, string FClassName)
        {
            long jobid;

            // Jobs above 2 are mapped to 2, so only intersections defined for job 1 or 2 with
            // equal primary and secondary job run.
            if (Document.Connection.Jobs.Selected.ID > 2)
            { jobid = 2; }
            else
            { jobid = Document.Connection.Jobs.Selected.ID; }

            foreach (Autodesk.Map.IM.Data.Intersection curIntersection in Document.Connection.Intersections)
            {
                // The feature class may be on either side of the intersection, and the list is set
                // on the side it matches.
                if (curIntersection.PrimaryFeatureClassName == FClassName && curIntersection.PrimJobID == jobid && curIntersection.PrimJobID == curIntersection.SecJobID)
                {
                    curIntersection.PrimFeatures = new Autodesk.Map.IM.Data.FeatureList(Flist);
                    // The calculation runs in the currently selected job, not in the mapped job
                    // id.
                    Document.Connection.CalculateIntersections(curIntersection, Document.Connection.Jobs.Selected);
                }
                else if (curIntersection.SecondaryFeatureClassName == FClassName && curIntersection.PrimJobID == jobid && curIntersection.PrimJobID == curIntersection.SecJobID)
                {
                    curIntersection.SecFeatures = new Autodesk.Map.IM.Data.FeatureList(Flist);
                    Document.Connection.CalculateIntersections(curIntersection, Document.Connection.Jobs.Selected);
                }
            }
        }

        /// <summary>
        /// Collect parcels, dpr's and mines for given property Fids.
        /// </summary>
        /// <param name="Fids">Property Fids</param>
        /// <param name="parcels">Collected parcel Features</param>
        /// <param name="dprs">Collected dpr Features</param>
        /// <param name="mines">Collected mine Features</param>
        private void CollectFeatures(long[] Fids, ref Autodesk.Map.IM.Data.FeatureList parcels, 
            ref Autodesk.Map.IM.Data.FeatureList dprs, ref Autodesk.Map.IM.Data.FeatureList mines)
        {
            // The parameterized command is prepared once and reused for every property FID.
            using (var SelectRelationCentroidParcel = new Autodesk.Map.IM.Data.Provider.Command(
                "select tcen.FID_TSUR\r\n                " +
                "from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen\r\n                " +
                "where tcen.FID_CENTROID = re.FId and re.FID_OW_PROPERTY = :fid", 
                this.Document.Connection))
            {
                var paraFID = new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, 
                    System.Data.ParameterDirection.Input);
                SelectRelationCentroidParcel.Parameters.Add(paraFID);
                foreach (long currentPropFid in Fids)
                {
                    var curProp = BELDERIX.IM.CH.LandCH.API.OwProperty.Get(this.Document.Connection, currentPropFid);
                    // The FID is taken from the loaded property, so that object has to be found
                    // for each FID.
                    paraFID.Value = curProp.FID;
                    // The reader is disposed after each loop pass.
                    using (Autodesk.Map.IM.Data.Provider.DataReader rr = SelectRelationCentroidParcel.ExecuteReader())
                    {
                        while (rr.Read())
                        {
                            // Each row gives the TSUR parcel whose centroid lies in one of the
                            // property's real estates.
                            parcels.Add(this.Document.Connection.FeatureClasses["LM_REAL_ESTATE_TSUR"].GetFeature(rr.GetInt64(0)));
                        }
                    }

                    // owDpr
                    var owDprs = new Autodesk.Map.IM.Data.FeatureList(curProp.GetOwDprs().GetFeatures());
                    dprs.AddRange(owDprs);

                    // owMine
                    var owMines = new Autodesk.Map.IM.Data.FeatureList(curProp.GetOwMines().GetFeatures());
                    mines.AddRange(owMines);
                }
            }
        }

        /// <summary>
        /// Execute action 'ShowPropNumber' dialog tool bar button.
        /// </summary>
        /// <param name="sender">dialog tool bar button</param>
        /// <param name="e">event arguments</param>
        private void ShowHighestPropNumberToolBarButton_Click(object sender, EventArgs e)
        {
            // ermitteln der Grundstücke der Objektklasse des Dialogs
            Autodesk.Map.IM.Data.FeatureList bopList = this.Dialog.FeatureClass.GetFeatures();

            // holen der Nummerierungsbereiche
            Autodesk.Map.IM.Data.FeatureList numberDomainList = this.Document.Connection.FeatureClasses.Get("LM_ND_NUMBER_DOMAIN").GetFeatures();

            // Zuweisung der Liste der Grundstückarten
            Autodesk.Map.IM.Data.DomainEntries propCategorieList = this.Document.Connection.Domains.Get("LM_OW_PROP_CATEGORY_TBD").Entries;

            // Zuweisung der Liste der Kantone
            Autodesk.Map.IM.Data.DomainEntries cantonList = this.Document.Connection.Domains.Get("LM_ND_CANTON_TBD").Entries;

            // Übergabe der Listen an den Info-Controller
            var propertyNumberController = new PropertyInfoController(bopList, numberDomainList, propCategorieList, cantonList);

            // Anzeige des Grundstück Info-DLG
            propertyNumberController.ShowInfoDialog();
        }


        /// <summary>
        /// Add execute intersection button control
        /// </summary>
        private void AddExecuteIntersectionButton()
        {
            // The button is added as an ApiControl with a fixed name, so Load can later look it up
            // and cast it to Button.
            var executeBtn = new ApiControl();
            executeBtn.Name = btnExecuteIntersectionsName;
            this.Dialog.Controls.Add(executeBtn);
        }
        #endregion


    }
}
