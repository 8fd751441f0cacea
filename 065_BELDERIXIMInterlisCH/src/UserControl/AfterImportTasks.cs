/*
 * A workflow panel where the user picks ILI_IMPORT records and post-import tasks, then runs the
 * checked tasks against those imports. On Load it fills the import tree from ILI_IMPORT and the
 * task tree with three fixed, pre-checked entries. The run button maps checked import nodes back
 * to FIDs through allImportsList and dispatches checked tasks by node Name, in tree order. The
 * tasks initialize area topologies, set LINIENART on BOFLAECHE_GEOMETRIE from matched TSUR records
 * using geomTsurList as a shared FID map, and rebuild GRUNDSTUECK_TBL_L helper lines. Each task
 * drives its own ProgressBarTask in statusBarUpdate, and the control recolors itself when the host
 * theme changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL;
using Autodesk.Map.IM.Data.DAL.Queries;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.AreaTopology;
using Autodesk.Map.IM.Data.Provider;

using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Interaction;
using AcMapThemeUtilMgd;

using Autodesk.Map.IM.Data.Tools;
using Autodesk.Map.IM.Workflows;

using BELDERIX.IM.InterlisCH.Properties;



namespace BELDERIX.IM.InterlisCH.UserControl
{
    // Begin Class AfterImportTasks
    internal partial class AfterImportTasks  : System.Windows.Forms.UserControl, IThemeChange
    {
        /// <summary>
        /// Shared by the tasks: each one replaces it with a fresh ProgressBarTask, calls Run, sets
        /// Max and disposes it after finishing its loop, so one task never reuses another's bar.
        /// </summary>
        public ProgressBarTask statusBarUpdate = new Autodesk.Map.IM.Forms.Interaction.ProgressBarTask();

        /// <summary>
        /// Keeps the workflow support, which gives access to the document connection and the
        /// fly-in. Loading data is deferred to the Load event, so the designer's tree views exist
        /// before they are filled.
        /// </summary>
        internal AfterImportTasks(Autodesk.Map.IM.Workflows.WorkflowSupport workflowSupport)
        {
            InitializeComponent();
            this.workflowSupport = workflowSupport;
            allImportsList = new Dictionary<string, long>();
            geomTsurList = new Dictionary<long, string>();
            this.iStatusDispDummy = new DummyStatusDisplay();

            this.Load += AfterImportTasks_Load;
        }

        private void AfterImportTasks_Load(object sender, EventArgs e)
        {
            // If ILI_IMPORT cannot be read, a message is shown and the fly-in's user controls are
            // hidden; the task list is still filled afterwards.
            if (!LoadImports())
            {
                workflowSupport.Application.MessageBox(@"Fehler beim Laden der Imports ...", Resources.genModulName);
                AfterImportTasks_Close();
            }
            LoadTasks();
        }

        private void Close_Click(object sender, EventArgs e)
        {
            AfterImportTasks_Close();

        }
        /// <summary>
        /// Used both by the close button and when the imports fail to load.
        /// </summary>
        private void AfterImportTasks_Close()
        {
            this.workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
        }
        private IStatusDisplay iStatusDispDummy;
    
        /// <summary>
        /// Each checked import node's text is looked up in allImportsList to get its FID. A text
        /// that is not found leaves id at 0, and only positive ids are kept. With no import
        /// selected the method stops before any task runs, which also keeps GetImportsIdsString
        /// from producing an empty IN list.
        /// </summary>
        private void RunTasks_Click(object sender, EventArgs e)
        {
            List<long> imports = new List<long>();
            foreach (TreeNode import in ImportsTreeView.Nodes)
            {
                if (import.Checked)
                {
                    long id = -1;
                    allImportsList.TryGetValue(import.Text, out id);
                    if (id > 0)
                        imports.Add(id);
                }
            }
            if (imports.Count < 1)
            {
                System.Windows.Forms.MessageBox.Show(@"Keine Imports ausgewählt. Vorgang abgebrochen.", Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            foreach (TreeNode task in TasksTreeView.Nodes)
            {
                if (task.Checked)
                {
                    // Tasks run in tree order, which LoadTasks sets with the topology task first.
                    // A checked 01Topo has therefore already initialized the area topologies when
                    // 02BbLi requires BOFLAECHE to be initialized.
                    switch (task.Name)
                    {
                        case @"01Topo":
                            task01Topo();
                            break;
                        case @"02BbLi":
                            task02BbLi(imports);
                            break;
                        case @"03LsLi":
                            task03LsLi(imports);
                            break;              
                    }
                }
            }
      
        }
        /// <summary>
        /// Adds one checkbox node per ILI_IMPORT row. The node text and the dictionary key share
        /// the form FID - NAME; for example, FID 12 named A gives "12 - A", which is how
        /// RunTasks_Click maps a checked node back to 12. Any exception, including a duplicate key
        /// in allImportsList, yields false.
        /// </summary>
        private bool LoadImports()
        {
            ImportsTreeView.Nodes.Clear();
            ImportsTreeView.CheckBoxes = true;

            try
            {
                RecordReader reader = new RecordReader(workflowSupport.Document.Connection);
                reader.Open(@"select * from ILI_IMPORT");
                while (reader.Read())
                {
                    string name = reader.StrValue("NAME");
                    long key = reader.LngValue("FID");

                    allImportsList.Add(key.ToString() + @" - "  + name, key);
                    ImportsTreeView.Nodes.Add(new TreeNode(key.ToString() + @" - " + name));
                }
                reader.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Each node's Name is the key that RunTasks_Click switches on, so a changed Name must be
        /// changed in both places. Text and ToolTipText are only shown to the user.
        /// </summary>
        private void LoadTasks()
        {
            TasksTreeView.CheckBoxes = true;
            TasksTreeView.ShowNodeToolTips = true;
            TreeNode task01Topo = new TreeNode(@"Topologien starten");
            task01Topo.Name = @"01Topo";
            task01Topo.ToolTipText = @"Es werden alle Topologien in der Fachschale gestartet!";

            TreeNode task02BB_LineIndex = new TreeNode(@"BB - Linienart ");
            task02BB_LineIndex.Name = @"02BbLi";
            task02BB_LineIndex.ToolTipText = @"Erstellt die Linienart für die Darstellung der Bodenbedeckungslinien.";

            TreeNode task03LS_LineIndex = new TreeNode(@"LS - Hilfslinie");
            task03LS_LineIndex.Name = @"03LsLi";
            task03LS_LineIndex.ToolTipText = @"Sucht die Hinweislinien der Grundstücksnummern und trägt diese für die Darstellung ein.";


         
            task01Topo.Checked = true;
            task02BB_LineIndex.Checked = true;
            task03LS_LineIndex.Checked = true;

            TasksTreeView.Nodes.Add(task01Topo);
            TasksTreeView.Nodes.Add(task02BB_LineIndex);
            TasksTreeView.Nodes.Add(task03LS_LineIndex);
        }
        #region Tasks
        /// <summary>
        /// ART values of V_DAM_BOFLAECHE_TSUR records that make task02BbLi set LINIENART to 1.
        /// </summary>
        private long[] allowedList = { 1, 7, 15, 16 };
        private WorkflowSupport workflowSupport;
        private Dictionary<string, long> allImportsList;
        /// <summary>
        /// Maps a BOFLAECHE_GEOMETRIE FID to a comma-separated list of matching BOFLAECHE_TSUR
        /// FIDs. AddFidTsurToList fills it in task02BbLi's first pass, and GetFidTsurFromList reads
        /// it in the second.
        /// </summary>
        private Dictionary<long, string> geomTsurList;
        /// <summary>
        /// Initializes each area topology of the connection through
        /// Maintainance.InitializeTopology, passing iStatusDispDummy as its status display.
        /// statusBarUpdate steps once for every topology of any type, which is why Max is the full
        /// topology count. Any exception yields false.
        /// </summary>
        private bool task01Topo()
        {
            try {
                statusBarUpdate = new ProgressBarTask();
            statusBarUpdate.ShowCancelButton = false;
            statusBarUpdate.Run();
            statusBarUpdate.Max = workflowSupport.Document.Connection.Topologies.Count;
            statusBarUpdate.Status = "Topologien werden initialisiert...";
             
                foreach( Autodesk.Map.IM.Data.Doc.Topologies.Topology topoElement in workflowSupport.Document.Connection.Topologies)
                {
                    statusBarUpdate.Status = "Topologie wird initialisiert: " + topoElement.Caption;
                    statusBarUpdate.PerformStep();
                   
                    if (topoElement.Type == TopologyType.Area)
                    {
                        Autodesk.Map.IM.Data.Doc.Topologies.AreaTopology areaTopology = (Autodesk.Map.IM.Data.Doc.Topologies.AreaTopology)(object)topoElement;

                        Maintainance maintainance =
                            new Maintainance(workflowSupport.Document.Connection);
                        maintainance.InitializeTopology(areaTopology,
                            false, false, false, this.iStatusDispDummy); 
                    }
                }
                statusBarUpdate.Status = "Topologien initialisiert.";
                statusBarUpdate.Dispose();
                return true;
            }
            catch (Exception) {
                return false;
            }

           
            
        }
        /// <summary>
        /// Sets LINIENART on the BOFLAECHE_GEOMETRIE features of the selected imports: 1 when at
        /// least one related V_DAM_BOFLAECHE_TSUR record has an ART in allowedList, otherwise 0. It
        /// returns false without writing in three cases: the BOFLAECHE topology is not initialized,
        /// one of the three feature classes is missing, or no feature matches the import filter.
        /// </summary>
        private bool task02BbLi(List<long> imports)
        {
            #region Init
            if (!workflowSupport.Document.Connection.Topologies["BOFLAECHE"].Initialized)
            {
                System.Windows.Forms.MessageBox.Show(@"Topologie 'BOFLAECHE' nicht Initialisiert! Uppdate abgebrochen!", "Error in Topology", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            string filter = GetImportsIdsString(imports);

            FeatureClass bf_geom = (FeatureClass)workflowSupport.Document.Connection.FeatureClasses[@"BOFLAECHE_GEOMETRIE"];
            FeatureClass bf_tsur = (FeatureClass)workflowSupport.Document.Connection.FeatureClasses[@"V_DAM_BOFLAECHE_TSUR"];
            FeatureClass bf_tsurO = (FeatureClass)workflowSupport.Document.Connection.FeatureClasses[@"BOFLAECHE_TSUR"];
            
            if (null == bf_geom || null == bf_tsur || null == bf_tsurO)
                return false;

            FeatureList list = bf_geom.GetFeatures(@"IMPORT_ID in (" + filter + ")");

            if (list.Count < 1)
                return false;

            #endregion

            #region Prepare list

            statusBarUpdate = new ProgressBarTask();
            statusBarUpdate.ShowCancelButton = false;
            statusBarUpdate.Run();
            statusBarUpdate.Max = list.Count;
            int cnt = 0;
            statusBarUpdate.Status = @"Informationen für die Bodenbeckungslinien werden gesammelt.";

            try
            {
                // The first pass pairs each geometry FID with BOFLAECHE_TSUR FIDs through
                // Condition.On over the two geometry attributes and accumulates them in
                // geomTsurList. A failure here returns false before any LINIENART is written.
                Query q = new Query();
                foreach (Record rec in q.Select(bf_geom.Attributes[@"FID"], bf_tsurO.Attributes[@"FID"])
                     .From(bf_geom, bf_tsurO).Where(Condition.On(bf_geom.Attributes.Geometry, bf_tsurO.Attributes.Geometry)).Execute(workflowSupport.Document.Connection))
                {
                    long fid = rec.GetInt64(0).Value;
                    AddFidTsurToList(fid, rec.GetInt64(1).Value);

                }
            }
            catch
            {
                return false;
            }
            #endregion

            #region LOOP
            statusBarUpdate.Status = @"Aktualisieren der Bodenbedeckungslinien (Art abfüllen)";           
            foreach (Feature geom in list)
            {
                Feature current = geom;
                cnt += 1;
                statusBarUpdate.Value = cnt;

                try
                {
                    string fids = string.Empty;
                    // fids holds the TSUR FIDs gathered for this feature in the first pass (for
                    // example "5,8"), which are split back into values for the In condition below.
                    if (!GetFidTsurFromList(current.FID, out fids))
                        continue;
                    int lindex = 0;
                    Query q = new Query();
                    // Counts the joined records where the TSUR FID is in this feature's list, ART
                    // is in allowedList and the geometry FID is the current feature's. Only
                    // whether the count is above zero matters.
                    foreach (Record rec in q.Select(bf_geom.Attributes[@"FID"], bf_geom.Attributes[@"IMPORT_ID"], bf_tsur.Attributes[@"FID"], bf_tsur.Attributes[@"ART"])
                         .From(bf_geom, bf_tsur)
                         .Where((Condition)Condition.In(bf_tsur.Attributes["FID"], fids.Split(new char[] { ',' })) &
                         (Condition)Condition.In(bf_tsur.Attributes["ART"], allowedList) &
                         Condition.Equals(bf_geom.Attributes[@"FID"], current.FID)
                         )
                         .Execute(workflowSupport.Document.Connection))
                    {
                        lindex += 1;
                    }
                    if (lindex > 0)
                    { current.Attributes[@"LINIENART"].Value = 1; }
                    else
                    { current.Attributes[@"LINIENART"].Value = 0; }
                    // Writes the new LINIENART back. Any exception for a feature skips it, and the
                    // loop goes on with the next one.
                    bf_geom.UpdateFeature(ref current);
                }
                catch (Exception ex)
                {
                    var msg = ex.Message;
                    continue;
                }
            }
            statusBarUpdate.Dispose();
            return true;
            #endregion

        }
        /// <summary>
        /// Rebuilds the GRUNDSTUECK_TBL_L helper line for each GRUNDSTUECK_TBL feature of the
        /// selected imports that has a GEOM_1 value. It returns false only when either feature
        /// class is missing; an error on one feature skips just that feature.
        /// </summary>
        private bool task03LsLi(List<long> imports)
        {
            #region Init
            string filter = GetImportsIdsString(imports);

            FeatureClass gs = (FeatureClass)workflowSupport.Document.Connection.FeatureClasses[@"GRUNDSTUECK_TBL"];
            FeatureClass gsl = (FeatureClass)workflowSupport.Document.Connection.FeatureClasses[@"GRUNDSTUECK_TBL_L"];

            if (null == gs || null == gsl)
                return false;

            FeatureList list = gs.GetFeatures(@"IMPORT_ID in (" + filter + @") AND GEOM_1 is not NULL");
            #endregion
            statusBarUpdate = new ProgressBarTask();
            statusBarUpdate.ShowCancelButton = false;
            statusBarUpdate.Run();
            statusBarUpdate.Max = list.Count;
            int cnt = 0;
            statusBarUpdate.Status = @"Erstellen/Aktualisieren der Grundstücksnummern-Hilfslinie";
            foreach (Feature geom in list)
            {                
                try
                {
                    cnt += 1;
                    statusBarUpdate.Value = cnt;

                    // Deleting this parent's existing lines first keeps reruns from stacking
                    // duplicates. The new feature takes GEOM_1 as its geometry and copies the
                    // parent's IMPORT_ID, with the parent FID stored as FID_PARENT.
                    gsl.DeleteFeatures(@"FID_PARENT = " + geom.FID.ToString());
                    Feature gsErfassung = gsl.CreateFeature();
                    gsErfassung.Geometry = geom.Attributes[@"GEOM_1"].Value as Autodesk.Map.IM.Graphic.Geometry;
                    gsErfassung.Attributes[@"IMPORT_ID"].Value = geom.Attributes[@"IMPORT_ID"].ValueLong;
                    gsErfassung.Attributes[@"FID_PARENT"].Value = geom.FID;
                    gsl.InsertFeature(ref gsErfassung);
                           
                    

                }
                catch (Exception ex)
                {
                    var msg = ex.Message;
                    continue;
                }
            }
            statusBarUpdate.Dispose();
            return true;
        }
        #endregion
        #region Helper        
        /// <summary>
        /// Joins the import FIDs with ", " for the SQL IN filters; for example, [3, 7] gives "3,
        /// 7". An empty list would give an empty string, which RunTasks_Click prevents by aborting
        /// first.
        /// </summary>
        private string GetImportsIdsString(List<long> imports)
        {
            StringBuilder filter = new StringBuilder();
            foreach (long import in imports)
            {
                if (filter.Length == 0)
                {
                    filter.Append(import.ToString());
                }
                else
                {
                    filter.Append(@", ");
                    filter.Append(import.ToString());
                }
            }
            return filter.ToString();
        }

        #endregion

        /// <summary>
        /// Passes out through fidTsur the comma-separated TSUR FID list stored for a geometry FID.
        /// </summary>
        private bool GetFidTsurFromList(long fidGeom, out string fidTsur)
        {
            fidTsur = string.Empty;
            try
            {
                 geomTsurList.TryGetValue(fidGeom, out fidTsur);
            }
            catch (ArgumentNullException )
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Appends fidTsur to the list for fidGeom. When no entry exists, TryGetValue leaves
        /// FidTsurs null and the list starts with this FID. Otherwise the entry is removed and
        /// re-added with the FID appended, so "5" plus 8 becomes "5,8".
        /// </summary>
        private void AddFidTsurToList(long fidGeom, long fidTsur)
        {
            string FidTsurs = string.Empty;
              try
            {
                geomTsurList.TryGetValue(fidGeom, out FidTsurs);
                if (FidTsurs == null)
                {
                    FidTsurs = fidTsur.ToString();
                }
                else
                {
                    geomTsurList.Remove(fidGeom);
                    FidTsurs = FidTsurs + "," + fidTsur.ToString();                
                }
                geomTsurList.Add(fidGeom, FidTsurs);
            }
            catch (ArgumentNullException )
            {
                geomTsurList.Add(fidGeom, fidTsur.ToString());
            }
            
        }
        
        #region IThemeChange        

        /// <summary>
        /// Register and Unregister add this control to, and remove it from, the theme reactor's
        /// subscribers; the reactor then calls OnThemeChanged.
        /// </summary>
        public void Register()
        {
            // Subscribe
            AcMapThemeSingleton<AcMapThemeReactor>.Instance.AddSubscriber(this);
        }

        public void Unregister()
        {
            // Unsubscribe
            AcMapThemeSingleton<AcMapThemeReactor>.Instance.RemoveSubscriber(this);
        }

        // Called when the theme changes
        public void OnThemeChanged()
        {
            this.UpdateTheme();
        }

        /// <summary>
        /// Reapplies the current palette's background and text colors to this control, then
        /// recolors both buttons and both tree views.
        /// </summary>
        private void UpdateTheme()
        {
            // Update Control: Background, ForeColor, Themed Controls
            this.BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            this.ForeColor = AcMapCurrentTheme.ControlTextColor;

            this.RunTaskButton.SetThemeColor();
            this.CloseButton.SetThemeColor();

            
            TasksTreeView.OnThemeChanged();
            ImportsTreeView.OnThemeChanged();
            
        }       
        #endregion


    }     // End Class AfterImportTasks
}     // End NameSpace BELDERIX.IM.InterlisCH.UserControl
