/*
 * Builds a docked export panel with four modes: properties from a filter, properties from a stored
 * list, a pending job, or a deleted job. Each mode's radio handler loads the matching properties
 * or jobs into the checked property list. BtnFilename_Click then fixes the job, optionally adds
 * dependant properties, and asks for a target path. BtnExport_Click calls the matching AVGBS
 * export and closes the panel. The allPropertiesCheckedChanging flag lets bulk list updates skip
 * the per-item reset that clears the chosen filename. Settings are read in the constructor and
 * written back in Close, which also drops the theme subscription.
 */
using BELDERIX.API.Core.ImageResources;
using BELDERIX.IM.CH.AVGBS.DataModel;
using BELDERIX.IM.CH.AVGBS.Properties;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Workflows;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AcMapThemeUtilMgd;

namespace BELDERIX.IM.CH.AVGBS
{
    /// <summary>
    /// Hosted in the workflow explorer fly-in; IThemeChange lets the theme reactor call
    /// OnThemeChanged so colours and icons follow the current theme.
    /// </summary>
    internal class ExportForm : UserControl, IThemeChange
    {
        #region <Properties>

        /// <summary>
        /// Start folder for the save, folder and open dialogs; updated whenever a dialog is
        /// confirmed and persisted by WriteSettings.
        /// </summary>
        private DirectoryInfo exportPath;

        private WorkflowSupport workflowsupport;

        /// <summary>
        /// Obtained once per connection in the constructor; supplies the job state, the filename
        /// and property factories, and the export calls.
        /// </summary>
        private AVGBS avgbs;

        /// <summary>
        /// While true, LstVwProperties_ItemChecked skips its work, so bulk check changes do not
        /// clear TxtBxFilename or re-evaluate the controls once per item.
        /// </summary>
        private bool allPropertiesCheckedChanging;

        /// <summary>
        /// Maps each property FID to its list item so GetDependantProperties can find existing
        /// rows; it must be cleared and filled together with LstVwProperties.Items, and
        /// Dictionary.Add throws if a FID appears twice.
        /// </summary>
        private Dictionary<long, ListViewItem> propertiesInList = new Dictionary<long, ListViewItem>();

        #endregion

        #region <Controls>

        private System.ComponentModel.IContainer components;
        private AcMapThemedGroupBox GrpBxPropInf;
        private AcMapThemedButton BtnPropAttrDlg;
        private AcMapThemedRadioButton RbtnPropFilter;
        private AcMapThemedRadioButton RbtnPropLst;
        private AcMapThemedButton BtnPropFilter;
        private AcMapThemedGroupBox GrpBxMutInf;
        private AcMapThemedRadioButton RbtnDelJob;
        private AcMapThemedRadioButton RbtnPendingJob;
        private ComboBox CmbBxPendingJobs;
        private AcMapThemedTextBox TxtBxMapFilename;
        private ComboBox CmbBxDelJobs;
        private AcMapThemedLabel LblMapFilename;
        private AcMapThemedLabel LblProperties;
        private AcMapThemedListView LstVwProperties;
        private AcMapThemedButton BtnExit;
        private AcMapThemedButton BtnExport;
        private AcMapThemedButton BtnFilename;
        /// <summary>
        /// Read-only and filled only by BtnFilename_Click; an empty value disables BtnExport, so
        /// clearing it forces the user to choose the path again.
        /// </summary>
        private AcMapThemedTextBox TxtBxFilename;
        private AcMapThemedLabel LblExpFilename;
        private AcmapThemedCheckBox ChkBxSelProps;
        private FolderBrowserDialog FolderSelDlg;
        private SaveFileDialog FileSaveDlg;
        private ToolTip ToolTips;
        private AcMapThemedButton BtnMapFilename;
        private OpenFileDialog MapFileOpenDlg;
        private AcmapThemedCheckBox ChkBxExpDepProperties;
        /// <summary>
        /// Read-only display of the current where clause; RbtnPropFilter_CheckedChanged reloads the
        /// property list from this text.
        /// </summary>
        private RichTextBox RTxtBxPropFilter;

        #endregion

        #region <Constructor>

        /// <summary>
        /// constructor
        /// </summary>
        public ExportForm(WorkflowSupport wfsupport)
        {
            // Colours are set before InitializeComponent, and avgbs is assigned before
            // EnableDisableControls, because that method reads avgbs.FilenameFactory.
            BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapCurrentTheme.ControlTextColor;
            InitializeComponent();
            workflowsupport = wfsupport;
            avgbs = AVGBSFactory.GetInstance(workflowsupport.Document.Connection);
            ReadSettings();
            EnableDisableControls();
            Register();
            UpdateTheme();
        }
        #endregion

        #region <Methods>

        /// <summary>
        /// Hides the panel; unlike HandleError it also drops the theme subscription and persists
        /// the export path and dependant-properties option.
        /// </summary>
        private void Close()
        {
            Unregister();
            WriteSettings();
            workflowsupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        /// <summary>
        /// Recomputes every Enabled state from the radio buttons, list and text boxes; call it
        /// after any change to them. BtnFilename needs at least one checked property in the filter,
        /// list and pending modes, or a selected deleted job, while BtnExport needs only a
        /// non-empty filename.
        /// </summary>
        private void EnableDisableControls()
        {
            BtnPropAttrDlg.Enabled = RbtnPropFilter.Checked;
            BtnPropFilter.Enabled = RbtnPropFilter.Checked;

            RTxtBxPropFilter.Enabled = RbtnPropFilter.Checked;

            LstVwProperties.Enabled = RbtnPropFilter.Checked || RbtnPropLst.Checked;
            ChkBxSelProps.Enabled = RbtnPropFilter.Checked || RbtnPropLst.Checked;
            ChkBxExpDepProperties.Enabled = RbtnPropFilter.Checked || RbtnPropLst.Checked;

            CmbBxPendingJobs.Enabled = RbtnPendingJob.Checked;
            // The map filename controls are editable only in pending-job mode and only when the
            // filename factory allows the map name to be changed.
            TxtBxMapFilename.Enabled = (RbtnPendingJob.Checked && avgbs.FilenameFactory.IsMapFilenameModifiable);
            BtnMapFilename.Enabled = (RbtnPendingJob.Checked && avgbs.FilenameFactory.IsMapFilenameModifiable);

            CmbBxDelJobs.Enabled = RbtnDelJob.Checked;

            BtnExport.Enabled = !String.IsNullOrEmpty(TxtBxFilename.Text);
            BtnFilename.Enabled = ((RbtnPropFilter.Checked || RbtnPropLst.Checked || RbtnPendingJob.Checked) && LstVwProperties.CheckedItems.Count > 0) ||
                                  (RbtnDelJob.Checked && CmbBxDelJobs.SelectedItem != null);
        }

        /// <summary>
        /// Selects the job in the connection if it is not selected yet.
        /// </summary>
        /// <param name="job"></param>
        private void SetJob(Autodesk.Map.IM.Data.Jobs3.Job job)
        {
            // The assignment happens only when a different job instance is given, so repeated
            // calls with the already selected job leave the connection untouched.
            if (!ReferenceEquals(avgbs.Connection.Jobs.Selected, job))
            {
                avgbs.Connection.Jobs.Selected = job;
            }
        }

        /// <summary>
        /// Fills the combo with jobs that are not in a final state and that have an LM_OWNERSHIP
        /// topic whose current state is the AVGBS pending state; the break adds each job at most
        /// once.
        /// </summary>
        private void GetPendingJobs()
        {
            CmbBxPendingJobs.Items.Clear();
            // Sorting is off while items are added and switched on at the end, so the list is
            // sorted once instead of on every insert.
            CmbBxPendingJobs.Sorted = false;
            foreach (Autodesk.Map.IM.Data.Jobs3.Job job in workflowsupport.Document.Connection.Jobs)
            {
                if (!job.IsInFinalState)
                {
                    var topic = workflowsupport.Document.Connection.Topics["LM_OWNERSHIP"];
                    foreach (Autodesk.Map.IM.Data.Jobs3.JobTopic jobTopic in job.JobTopics)
                    {
                        if (ReferenceEquals(jobTopic.Topic, topic) &&
                            ReferenceEquals(jobTopic.CurrentJobState, avgbs.GetPendingJobState()))
                        {
                            CmbBxPendingJobs.Items.Add(job);
                            break;
                        }
                    }
                }
            }
            CmbBxPendingJobs.Sorted = true;
            // Preselecting the connection's current job raises SelectedIndexChanged, which makes
            // that job current and loads its properties into the list.
            if (CmbBxPendingJobs.Items.Count > 0 && CmbBxPendingJobs.Items.Contains(workflowsupport.Document.Connection.Jobs.Selected))
            {
                CmbBxPendingJobs.SelectedItem = workflowsupport.Document.Connection.Jobs.Selected;
            }
        }

        private void GetDeletedJobs()
        {
            // Binding through DataSource replaces the previous items; the sort puts null entries
            // first and orders the rest by Name.
            List<DeletedJob> jobs = avgbs.DeletedJobs[false].ToList();
            jobs.Sort(CompareDelJob);
            CmbBxDelJobs.DataSource = jobs;
            // Selecting index 0 gives the deleted-job mode a selection at once, which
            // EnableDisableControls needs before it will enable BtnFilename.
            if (CmbBxDelJobs.Items.Count > 0)
            {
                CmbBxDelJobs.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Compares deleted jobs by name.
        /// </summary>
        /// <param name="job1"></param>
        /// <param name="job2"></param>
        /// <returns></returns>
        private static int CompareDelJob(DeletedJob job1, DeletedJob job2)
        {
            // Null-aware ordering for List.Sort: two nulls are equal, and a null sorts before any
            // non-null job.
            if (job1 == null && job2 == null) return 0;
            if (job1 == null) return -1;
            if (job2 == null) return 1;
            return job1.Name.CompareTo(job2.Name);
        }

        /// <summary>
        /// Reloads the stored export property list, copies its FIDs into an array and loads the
        /// matching property info into the list view.
        /// </summary>
        private void GetPropertiesInList()
        {
            avgbs.ExportPropertyList.Reset();
            ICollection<ExportProperty> propertyList = avgbs.ExportPropertyList[false];
            long[] fidProperties = new long[propertyList.Count()];
            for (int i = 0; i < propertyList.Count(); i++)
            {
                fidProperties[i] = propertyList.ElementAt(i).FidProperty;
            }
            GetProperties(fidProperties);
        }

        private void GetProperties(string whereclause)
        {
            long[] fidProperties;
            // An empty where clause yields an empty FID array, which clears the list; the pending
            // and deleted job modes rely on this to reset the list.
            if (String.IsNullOrEmpty(whereclause))
            {
                fidProperties = new long[0];
            }
            else
            {
                fidProperties = workflowsupport.Document.Connection.FeatureClasses["LM_OW_PROPERTY"].GetFeatureIDs(whereclause);
            }
            GetProperties(fidProperties);
        }

        private void GetProperties(Autodesk.Map.IM.Data.Jobs3.Job job)
        {
            GetProperties(avgbs.MutationFactory.GetPropertiesInJob(job));
        }

        private void GetProperties(long[] fidproperties)
        {
            GetProperties(avgbs.PropertyInfoFactory.GetPropertyInfo(fidproperties));
        }

        /// <summary>
        /// Rebuilds the list and the FID map from scratch, then leaves every item checked. If
        /// ChkBxSelProps is already checked, the items are checked directly. Otherwise setting it
        /// to true raises its CheckedChanged handler, which checks all items and refreshes the
        /// controls.
        /// </summary>
        private void GetProperties(PropertyInfoList properties)
        {
            allPropertiesCheckedChanging = true;
            LstVwProperties.Items.Clear();
            propertiesInList.Clear();
            // Sorting is suspended while items are added and restored to Ascending afterwards, so
            // the list is sorted once.
            LstVwProperties.Sorting = SortOrder.None;

            foreach (PropertyInfo info in properties.Values)
            {
                ListViewItem listItem = new ListViewItem(info.ToString());
                listItem.ToolTipText = "FID: " + info.FidProperty.ToString();
                listItem.Tag = info;
                LstVwProperties.Items.Add(listItem);
                propertiesInList.Add(info.FidProperty, listItem);
            }

            LstVwProperties.Sorting = SortOrder.Ascending;
            allPropertiesCheckedChanging = false;
            if (ChkBxSelProps.Checked)
            {
                CheckUncheckAllPropertiesInList(true);
            }
            else
            {
                ChkBxSelProps.Checked = true;
            }
        }

        /// <summary>
        /// Asks the property factory for properties that depend on the checked ones and checks
        /// them; a dependant already shown is simply checked, and a missing one is appended as a
        /// checked row. Example: with A checked and a dependant B not yet shown, B is added checked
        /// and mapped by its FID.
        /// </summary>
        private void GetDependantProperties()
        {
            PropertyInfoList dependantProperties = avgbs.PropertyInfoFactory.GetDependantProperties(GetSelectedProperties());
            LstVwProperties.Sorting = SortOrder.None;
            // The flag keeps the ItemChecked handler from clearing TxtBxFilename while
            // BtnFilename_Click is still choosing the filename.
            allPropertiesCheckedChanging = true;
            foreach (PropertyInfo info in dependantProperties.Values)
            {
                ListViewItem listItem;
                if (propertiesInList.TryGetValue(info.FidProperty, out listItem))
                {
                    listItem.Checked = true;
                }
                else
                {
                    listItem = new ListViewItem(info.ToString());
                    listItem.ToolTipText = "FID: " + info.FidProperty.ToString();
                    listItem.Tag = info;
                    listItem.Checked = true;
                    LstVwProperties.Items.Add(listItem);
                    propertiesInList.Add(info.FidProperty, listItem);
                }
            }
            LstVwProperties.Sorting = SortOrder.Ascending;
            allPropertiesCheckedChanging = false;
        }

        /// <summary>
        /// Collects the checked rows, keyed by FID, from the PropertyInfo stored in each item's
        /// Tag.
        /// </summary>
        private PropertyInfoList GetSelectedProperties()
        {
            PropertyInfoList selectedProperties = new PropertyInfoList();
            foreach (ListViewItem item in LstVwProperties.CheckedItems)
            {
                PropertyInfo info = (PropertyInfo)item.Tag;
                selectedProperties.Add(info.FidProperty, info);
            }
            return selectedProperties;
        }

        /// <summary>
        /// Returns the export filename for the current selection.
        /// </summary>
        /// <param name="mapfilename"></param>
        private string GetFilename(out string mapfilename)
        {
            // mapfilename is produced only in pending-job mode; every other path leaves it null,
            // and null is returned when no mode is checked.
            mapfilename = null;
            if (RbtnPropFilter.Checked || RbtnPropLst.Checked)
            {
                return avgbs.FilenameFactory.GetPropertiesExportFilename(GetSelectedProperties());
            }
            else if (RbtnPendingJob.Checked)
            {
                return avgbs.FilenameFactory.GetPendingJobExpFilename((Autodesk.Map.IM.Data.Jobs3.Job)CmbBxPendingJobs.SelectedItem, out mapfilename);
            }
            else if (RbtnDelJob.Checked)
            {
                return avgbs.FilenameFactory.GetDelJobExpFilename((BELDERIX.IM.CH.AVGBS.DataModel.DeletedJob)CmbBxDelJobs.SelectedItem);
            }
            return null;
        }

        /// <summary>
        /// Checks or unchecks all properties in the list.
        /// </summary>
        /// <param name="check"></param>
        private void CheckUncheckAllPropertiesInList(bool check)
        {
            // Each Checked assignment raises ItemChecked; the flag suppresses that handler, so the
            // filename is cleared just once afterwards.
            allPropertiesCheckedChanging = true;
            foreach (ListViewItem listItem in LstVwProperties.Items)
            {
                listItem.Checked = check;
            }
            allPropertiesCheckedChanging = false;
            TxtBxFilename.Text = "";
        }

        private void ReadSettings()
        {
            // The stored export path is used only if that folder still exists; otherwise the
            // current working directory is the start folder.
            string path = workflowsupport.Document.Settings.ReadString("AVGBS", "EXPORTPATH", (Dependency)3, "");
            if (Directory.Exists(path))
                exportPath = new DirectoryInfo(path);
            else
                exportPath = new DirectoryInfo(Environment.CurrentDirectory);

            // The dependant-properties option defaults to checked when no setting is stored.
            ChkBxExpDepProperties.Checked = workflowsupport.Document.Settings.ReadBoolean("AVGBS", "EXP_DEPENDENT_PROPERTIES", (Dependency)2, true);
        }

        private void WriteSettings()
        {
            workflowsupport.Document.Settings.Write("AVGBS", "EXPORTPATH", (Dependency)3, exportPath.FullName);
            workflowsupport.Document.Settings.Write("AVGBS", "EXP_DEPENDENT_PROPERTIES", (Dependency)2, ChkBxExpDepProperties.Checked);
        }

        /// <summary>
        /// Shows the exception and hides the form.
        /// </summary>
        /// <param name="exception"></param>
        private void HandleError(Exception exception)
        {
            // Only hides the fly-in; the theme subscription stays registered and the settings are
            // not written.
            avgbs.UserFeedback.ShowException(exception, this.GetType());
            workflowsupport.WorkflowExplorerFlyIn.HideUserControls();
        }
        #endregion

        #region <UI Events>

        private void BtnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ExportForm_Load(object sender, EventArgs e)
        {
            // Picks the first mode. Setting a radio button raises its CheckedChanged handler,
            // which loads the list: filter mode when the selected job's ID is 1, pending-job mode
            // otherwise.
            if (workflowsupport.Document.Connection.Jobs.Selected.ID == 1)
            {
                RbtnPropFilter.Checked = true;
            }
            else
            {
                RbtnPendingJob.Checked = true;
            }
        }

        /// <summary>
        /// The radio buttons sit in two group boxes, and WinForms unchecks siblings only within one
        /// container, so each handler unchecks the two buttons in the other box itself. Each
        /// handler does its work only for the button that became checked.
        /// </summary>
        private void RbtnPropFilter_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (RbtnPropFilter.Checked)
                {
                    Cursor = Cursors.WaitCursor;
                    RbtnDelJob.Checked = false;
                    RbtnPendingJob.Checked = false;
                    // Property modes work on the job at index 1 of the connection's job
                    // collection, and the list is then reloaded from the current filter text.
                    SetJob(avgbs.Connection.Jobs[1]);
                    GetProperties(RTxtBxPropFilter.Text);
                    TxtBxFilename.Text = "";
                    EnableDisableControls();
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void RbtnPropLst_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (RbtnPropLst.Checked)
                {
                    Cursor = Cursors.WaitCursor;
                    RbtnDelJob.Checked = false;
                    RbtnPendingJob.Checked = false;
                    SetJob(avgbs.Connection.Jobs[1]);
                    // Loads the stored export property list instead of running a filter.
                    GetPropertiesInList();
                    TxtBxFilename.Text = "";
                    EnableDisableControls();
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void RbtnPendingJob_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (RbtnPendingJob.Checked)
                {
                    Cursor = Cursors.WaitCursor;
                    RbtnPropFilter.Checked = false;
                    RbtnPropLst.Checked = false;
                    // The list is cleared first; GetPendingJobs may then preselect a job, whose
                    // SelectedIndexChanged refills the list. The reverse order would wipe those
                    // properties.
                    GetProperties("");
                    GetPendingJobs();
                    TxtBxFilename.Text = "";
                    EnableDisableControls();
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void RbtnDelJob_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (RbtnDelJob.Checked)
                {
                    Cursor = Cursors.WaitCursor;
                    RbtnPropFilter.Checked = false;
                    RbtnPropLst.Checked = false;
                    // A deleted-job export does not use the property list, so it is emptied after
                    // the jobs are bound.
                    GetDeletedJobs();
                    GetProperties("");
                    TxtBxFilename.Text = "";
                    EnableDisableControls();
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void BtnPropAttrDlg_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the feature-class dialog for LM_OW_PROPERTY, where the user defines the
                // filter that BtnPropFilter_Click later reads.
                workflowsupport.Document.Dialogs.Item(workflowsupport.Document.Connection.FeatureClasses["LM_OW_PROPERTY"]).Show();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void BtnPropFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Dialog dialog = workflowsupport.Document.Dialogs.Item(workflowsupport.Document.Connection.FeatureClasses["LM_OW_PROPERTY"]);
                // When the dialog is open without a filter, the clause "1=1" is used, which
                // matches every row; a closed dialog passes its Filter on unchanged, and an empty
                // value clears the list.
                if (dialog.Visible && String.IsNullOrEmpty(dialog.Filter))
                {
                    RTxtBxPropFilter.Text = "1=1";
                }
                else
                {
                    RTxtBxPropFilter.Text = dialog.Filter;
                }
                SetJob(avgbs.Connection.Jobs[1]);
                GetProperties(RTxtBxPropFilter.Text);
                EnableDisableControls();
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Chooses the export path. The matching job is made current, and dependant properties are
        /// optionally added before the name is generated, so the name covers the extended
        /// selection.
        /// </summary>
        private void BtnFilename_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (RbtnPropFilter.Checked || RbtnPropLst.Checked)
                {
                    SetJob(avgbs.Connection.Jobs[1]);
                }
                else if (RbtnPendingJob.Checked)
                {
                    SetJob((Autodesk.Map.IM.Data.Jobs3.Job)CmbBxPendingJobs.SelectedItem);
                }
                if (ChkBxExpDepProperties.Checked)
                {
                    GetDependantProperties();
                }
                string mapfilename = null;
                string filename = null;
                // With a modifiable filename, the save dialog is prefilled with the generated
                // name; otherwise only a folder is picked and the generated name is appended to
                // it. A cancelled dialog leaves TxtBxFilename and exportPath unchanged.
                if (avgbs.FilenameFactory.IsFilenameModifiable)
                {
                    filename = GetFilename(out mapfilename);
                    FileSaveDlg.InitialDirectory = exportPath.FullName;
                    FileSaveDlg.FileName = filename;
                    if (FileSaveDlg.ShowDialog() == DialogResult.OK)
                    {
                        TxtBxFilename.Text = FileSaveDlg.FileName;
                        exportPath = new DirectoryInfo(Path.GetDirectoryName(FileSaveDlg.FileName));
                    }
                }
                else
                {
                    FolderSelDlg.SelectedPath = exportPath.FullName;
                    if (FolderSelDlg.ShowDialog() == DialogResult.OK)
                    {
                        // In the folder branch the name, and so mapfilename, is generated only
                        // after confirmation; after a cancel mapfilename stays null.
                        filename = GetFilename(out mapfilename);
                        TxtBxFilename.Text = Path.Combine(FolderSelDlg.SelectedPath, filename);
                        exportPath = new DirectoryInfo(FolderSelDlg.SelectedPath);
                    }
                }
                if (RbtnPendingJob.Checked)
                {
                    // In pending-job mode the generated map name overwrites the text box when the
                    // name is fixed or the box is still empty; a name the user entered is kept
                    // when it may be changed.
                    if (!avgbs.FilenameFactory.IsMapFilenameModifiable || String.IsNullOrEmpty(TxtBxMapFilename.Text))
                    {
                        TxtBxMapFilename.Text = mapfilename;
                    }
                }
                EnableDisableControls();
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void BtnMapFilename_Click(object sender, EventArgs e)
        {
            try
            {
                MapFileOpenDlg.InitialDirectory = exportPath.FullName;
                if (MapFileOpenDlg.ShowDialog() == DialogResult.OK)
                {
                    // Only the file name without its folder goes into the text box, while the
                    // folder becomes the new export path.
                    TxtBxMapFilename.Text = MapFileOpenDlg.SafeFileName;
                    exportPath = new DirectoryInfo(Path.GetDirectoryName(MapFileOpenDlg.FileName));
                }
                EnableDisableControls();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Toggles every item to the box's state; this also clears TxtBxFilename, so a new path
        /// must be chosen.
        /// </summary>
        private void ChkBxSelProps_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckAllPropertiesInList(ChkBxSelProps.Checked);
            EnableDisableControls();
        }

        private void LstVwProperties_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // Ignored during bulk changes; a single user check clears the chosen filename,
                // because it no longer matches the selection.
                if (!allPropertiesCheckedChanging)
                {
                    Cursor = Cursors.WaitCursor;
                    TxtBxFilename.Text = "";
                    EnableDisableControls();
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void CmbBxPendingJobs_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The pattern match skips the cleared or unselected state, where SelectedItem is
                // null.
                if (CmbBxPendingJobs.SelectedItem is Autodesk.Map.IM.Data.Jobs3.Job job)
                {
                    SetJob(job);
                    GetProperties(job);
                    EnableDisableControls();
                }
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Makes the mode's job current, calls GetTransferObject, then runs the export for the
        /// active mode. The success message appears only when the export returns true, while Close
        /// runs either way unless an exception is thrown.
        /// </summary>
        private void BtnExport_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                if (RbtnPropFilter.Checked || RbtnPropLst.Checked)
                {
                    SetJob(avgbs.Connection.Jobs[1]);
                }
                else if (RbtnPendingJob.Checked)
                {
                    SetJob((Autodesk.Map.IM.Data.Jobs3.Job)CmbBxPendingJobs.SelectedItem);
                }
                bool exportSuccess = false;
                avgbs.GetTransferObject();
                if (RbtnPropFilter.Checked || RbtnPropLst.Checked)
                {
                    // The last argument tells the export whether the selection came from the
                    // stored list mode rather than the filter.
                    exportSuccess = avgbs.ExportPropertyDescriptons(GetSelectedProperties(), TxtBxFilename.Text, RbtnPropLst.Checked);
                }
                else if (RbtnPendingJob.Checked)
                {
                    exportSuccess = avgbs.ExportMutationTable((Autodesk.Map.IM.Data.Jobs3.Job)CmbBxPendingJobs.SelectedItem, GetSelectedProperties(), TxtBxFilename.Text, TxtBxMapFilename.Text);
                }
                else if (RbtnDelJob.Checked)
                {
                    exportSuccess = avgbs.ExportMutationTable((BELDERIX.IM.CH.AVGBS.DataModel.DeletedJob)CmbBxDelJobs.SelectedItem, TxtBxFilename.Text);
                }
                if (exportSuccess)
                {
                    avgbs.UserFeedback.ShowMessage(MessageType.Information, Resources.ExportSuccessfully);
                }
                Close();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Stretches the list to the panel width less 6 pixels, with a height of panel height minus
        /// the list's top minus a fixed margin. Example: a 300×600 panel with the list at Y 150
        /// gives a 294×289 list, or 294×265 under LandManager.
        /// </summary>
        private void ExportForm_SizeChanged(object sender, EventArgs e)
        {
            int mulval = 161;
            if (ProductInfo.CurrentlyRunning == Product.LandManager)
            {
                mulval = 185;
            }
            LstVwProperties.Size = new System.Drawing.Size(this.Size.Width - 6, this.Size.Height - LstVwProperties.Location.Y - mulval);
        }

        #endregion

        #region <IThemeChange Members>

        public void Register()
        {
            AcMapThemeSingleton<AcMapThemeReactor>.Instance.AddSubscriber(this);
        }

        public void Unregister()
        {
            AcMapThemeSingleton<AcMapThemeReactor>.Instance.RemoveSubscriber(this);
        }

        public void OnThemeChanged()
        {
            UpdateTheme();
        }

        /// <summary>
        /// Reapplies theme colours and reloads the two button icons in theme-aware form. The rich
        /// text box copies its look from TxtBxFilename, so that box must be themed first.
        /// </summary>
        private void UpdateTheme()
        {
            BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapCurrentTheme.ControlTextColor;

            this.BtnPropFilter.Image = AcMapTifImage.LoadFromResourceThemeAware(ImageFactory.GetResourceManager(), ImageNames.BtnFilter.ToString(), null, true);
            this.BtnPropAttrDlg.Image = AcMapTifImage.LoadFromResourceThemeAware(ImageFactory.GetResourceManager(), ImageNames.propertiesOfFeatureClass.ToString(), null, true);
            BtnPropFilter.SetThemeColor();
            BtnPropAttrDlg.SetThemeColor();
            TxtBxMapFilename.SetThemeColor();
            TxtBxFilename.SetThemeColor();
            BtnExit.SetThemeColor();
            BtnExport.SetThemeColor();
            BtnFilename.SetThemeColor();
            BtnMapFilename.SetThemeColor();

            CmbBxPendingJobs.BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            CmbBxPendingJobs.ForeColor = AcMapCurrentTheme.ControlTextColor;
            CmbBxDelJobs.BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            CmbBxDelJobs.ForeColor = AcMapCurrentTheme.ControlTextColor;

            RTxtBxPropFilter.ForeColor = TxtBxFilename.ForeColor;
            RTxtBxPropFilter.BackColor = TxtBxFilename.BackColor;
            RTxtBxPropFilter.BorderStyle = TxtBxFilename.BorderStyle;
        }
        #endregion

        #region <Designer>

        /// <summary>
        /// Standard designer disposal; components owns the ToolTip created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout and event wiring; the event subscriptions made here drive
        /// every handler above, so renamed handlers must be rewired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
            this.GrpBxPropInf = new AcMapThemedGroupBox();
            this.RTxtBxPropFilter = new RichTextBox();
            this.BtnPropFilter = new AcMapThemedButton();
            this.BtnPropAttrDlg = new AcMapThemedButton();
            this.RbtnPropFilter = new AcMapThemedRadioButton();
            this.RbtnPropLst = new AcMapThemedRadioButton();
            this.GrpBxMutInf = new AcMapThemedGroupBox();
            this.BtnMapFilename = new AcMapThemedButton();
            this.CmbBxDelJobs = new ComboBox();
            this.LblMapFilename = new AcMapThemedLabel();
            this.TxtBxMapFilename = new AcMapThemedTextBox(true, null);
            this.CmbBxPendingJobs = new ComboBox();
            this.RbtnDelJob = new AcMapThemedRadioButton();
            this.RbtnPendingJob = new AcMapThemedRadioButton();
            this.LblProperties = new AcMapThemedLabel();
            this.LstVwProperties = new AcMapThemedListView();
            this.BtnExit = new AcMapThemedButton();
            this.BtnExport = new AcMapThemedButton();
            this.BtnFilename = new AcMapThemedButton();
            this.TxtBxFilename = new AcMapThemedTextBox(true, null);
            this.LblExpFilename = new AcMapThemedLabel();
            this.ChkBxSelProps = new AcmapThemedCheckBox();
            this.FolderSelDlg = new FolderBrowserDialog();
            this.FileSaveDlg = new SaveFileDialog();
            this.ToolTips = new ToolTip(this.components);
            this.ChkBxExpDepProperties = new AcmapThemedCheckBox();
            this.MapFileOpenDlg = new OpenFileDialog();
            this.GrpBxPropInf.SuspendLayout();
            this.GrpBxMutInf.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrpBxPropInf
            // 
            resources.ApplyResources(this.GrpBxPropInf, "GrpBxPropInf");
            this.GrpBxPropInf.Controls.Add(this.RTxtBxPropFilter);
            this.GrpBxPropInf.Controls.Add(this.BtnPropFilter);
            this.GrpBxPropInf.Controls.Add(this.BtnPropAttrDlg);
            this.GrpBxPropInf.Controls.Add(this.RbtnPropFilter);
            this.GrpBxPropInf.Controls.Add(this.RbtnPropLst);
            this.GrpBxPropInf.Name = "GrpBxPropInf";
            this.GrpBxPropInf.TabStop = false;
            // 
            // RTxtBxPropFilter
            // 
            resources.ApplyResources(this.RTxtBxPropFilter, "RTxtBxPropFilter");
            this.RTxtBxPropFilter.BackColor = System.Drawing.SystemColors.Control;
            this.RTxtBxPropFilter.Name = "RTxtBxPropFilter";
            this.RTxtBxPropFilter.ReadOnly = true;
            // 
            // BtnPropFilter
            // 
            resources.ApplyResources(this.BtnPropFilter, "BtnPropFilter");
            this.BtnPropFilter.Name = "BtnPropFilter";
            this.ToolTips.SetToolTip(this.BtnPropFilter, resources.GetString("BtnPropFilter.ToolTip"));
            this.BtnPropFilter.UseVisualStyleBackColor = true;
            this.BtnPropFilter.Click += new System.EventHandler(this.BtnPropFilter_Click);
            // 
            // BtnPropAttrDlg
            // 
            resources.ApplyResources(this.BtnPropAttrDlg, "BtnPropAttrDlg");
            this.BtnPropAttrDlg.Name = "BtnPropAttrDlg";
            this.ToolTips.SetToolTip(this.BtnPropAttrDlg, resources.GetString("BtnPropAttrDlg.ToolTip"));
            this.BtnPropAttrDlg.UseVisualStyleBackColor = true;
            this.BtnPropAttrDlg.Click += new System.EventHandler(this.BtnPropAttrDlg_Click);
            // 
            // RbtnPropFilter
            // 
            resources.ApplyResources(this.RbtnPropFilter, "RbtnPropFilter");
            this.RbtnPropFilter.Name = "RbtnPropFilter";
            this.RbtnPropFilter.UseVisualStyleBackColor = true;
            this.RbtnPropFilter.CheckedChanged += new System.EventHandler(this.RbtnPropFilter_CheckedChanged);
            // 
            // RbtnPropLst
            // 
            resources.ApplyResources(this.RbtnPropLst, "RbtnPropLst");
            this.RbtnPropLst.Name = "RbtnPropLst";
            this.RbtnPropLst.UseVisualStyleBackColor = true;
            this.RbtnPropLst.CheckedChanged += new System.EventHandler(this.RbtnPropLst_CheckedChanged);
            // 
            // GrpBxMutInf
            // 
            resources.ApplyResources(this.GrpBxMutInf, "GrpBxMutInf");
            this.GrpBxMutInf.Controls.Add(this.BtnMapFilename);
            this.GrpBxMutInf.Controls.Add(this.CmbBxDelJobs);
            this.GrpBxMutInf.Controls.Add(this.LblMapFilename);
            this.GrpBxMutInf.Controls.Add(this.TxtBxMapFilename);
            this.GrpBxMutInf.Controls.Add(this.CmbBxPendingJobs);
            this.GrpBxMutInf.Controls.Add(this.RbtnDelJob);
            this.GrpBxMutInf.Controls.Add(this.RbtnPendingJob);
            this.GrpBxMutInf.Name = "GrpBxMutInf";
            this.GrpBxMutInf.TabStop = false;
            // 
            // BtnMapFilename
            // 
            resources.ApplyResources(this.BtnMapFilename, "BtnMapFilename");
            this.BtnMapFilename.Name = "BtnMapFilename";
            this.BtnMapFilename.UseVisualStyleBackColor = true;
            this.BtnMapFilename.Click += new System.EventHandler(this.BtnMapFilename_Click);
            // 
            // CmbBxDelJobs
            // 
            resources.ApplyResources(this.CmbBxDelJobs, "CmbBxDelJobs");
            this.CmbBxDelJobs.DisplayMember = "Name";
            this.CmbBxDelJobs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbBxDelJobs.FormattingEnabled = true;
            this.CmbBxDelJobs.Name = "CmbBxDelJobs";
            // 
            // LblMapFilename
            // 
            resources.ApplyResources(this.LblMapFilename, "LblMapFilename");
            this.LblMapFilename.Name = "LblMapFilename";
            // 
            // TxtBxMapFilename
            // 
            resources.ApplyResources(this.TxtBxMapFilename, "TxtBxMapFilename");
            this.TxtBxMapFilename.Name = "TxtBxMapFilename";
            // 
            // CmbBxPendingJobs
            // 
            resources.ApplyResources(this.CmbBxPendingJobs, "CmbBxPendingJobs");
            this.CmbBxPendingJobs.DisplayMember = "Name";
            this.CmbBxPendingJobs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbBxPendingJobs.FormattingEnabled = true;
            this.CmbBxPendingJobs.Name = "CmbBxPendingJobs";
            this.CmbBxPendingJobs.SelectedIndexChanged += new System.EventHandler(this.CmbBxPendingJobs_SelectedIndexChanged);
            // 
            // RbtnDelJob
            // 
            resources.ApplyResources(this.RbtnDelJob, "RbtnDelJob");
            this.RbtnDelJob.Name = "RbtnDelJob";
            this.RbtnDelJob.TabStop = true;
            this.RbtnDelJob.UseVisualStyleBackColor = true;
            this.RbtnDelJob.CheckedChanged += new System.EventHandler(this.RbtnDelJob_CheckedChanged);
            // 
            // RbtnPendingJob
            // 
            resources.ApplyResources(this.RbtnPendingJob, "RbtnPendingJob");
            this.RbtnPendingJob.Name = "RbtnPendingJob";
            this.RbtnPendingJob.TabStop = true;
            this.RbtnPendingJob.UseVisualStyleBackColor = true;
            this.RbtnPendingJob.CheckedChanged += new System.EventHandler(this.RbtnPendingJob_CheckedChanged);
            // 
            // LblProperties
            // 
            resources.ApplyResources(this.LblProperties, "LblProperties");
            this.LblProperties.Name = "LblProperties";
            // 
            // LstVwProperties
            // 
            resources.ApplyResources(this.LstVwProperties, "LstVwProperties");
            this.LstVwProperties.CheckBoxes = true;
            this.LstVwProperties.Name = "LstVwProperties";
            this.LstVwProperties.UseCompatibleStateImageBehavior = false;
            this.LstVwProperties.View = View.List;
            this.LstVwProperties.ItemChecked += new ItemCheckedEventHandler(this.LstVwProperties_ItemChecked);
            // 
            // BtnExit
            // 
            resources.ApplyResources(this.BtnExit, "BtnExit");
            this.BtnExit.Name = "BtnExit";
            this.BtnExit.UseVisualStyleBackColor = true;
            this.BtnExit.Click += new System.EventHandler(this.BtnExit_Click);
            // 
            // BtnExport
            // 
            resources.ApplyResources(this.BtnExport, "BtnExport");
            this.BtnExport.Name = "BtnExport";
            this.BtnExport.UseVisualStyleBackColor = true;
            this.BtnExport.Click += new System.EventHandler(this.BtnExport_Click);
            // 
            // BtnFilename
            // 
            resources.ApplyResources(this.BtnFilename, "BtnFilename");
            this.BtnFilename.Name = "BtnFilename";
            this.BtnFilename.UseVisualStyleBackColor = true;
            this.BtnFilename.Click += new System.EventHandler(this.BtnFilename_Click);
            // 
            // TxtBxFilename
            // 
            resources.ApplyResources(this.TxtBxFilename, "TxtBxFilename");
            this.TxtBxFilename.Name = "TxtBxFilename";
            this.TxtBxFilename.ReadOnly = true;
            // 
            // LblExpFilename
            // 
            resources.ApplyResources(this.LblExpFilename, "LblExpFilename");
            this.LblExpFilename.Name = "LblExpFilename";
            // 
            // ChkBxSelProps
            // 
            resources.ApplyResources(this.ChkBxSelProps, "ChkBxSelProps");
            this.ChkBxSelProps.Checked = true;
            this.ChkBxSelProps.CheckState = CheckState.Checked;
            this.ChkBxSelProps.Name = "ChkBxSelProps";
            this.ChkBxSelProps.UseVisualStyleBackColor = true;
            this.ChkBxSelProps.CheckedChanged += new System.EventHandler(this.ChkBxSelProps_CheckedChanged);
            // 
            // FileSaveDlg
            // 
            this.FileSaveDlg.DefaultExt = "xml";
            resources.ApplyResources(this.FileSaveDlg, "FileSaveDlg");
            // 
            // ChkBxExpDepProperties
            // 
            resources.ApplyResources(this.ChkBxExpDepProperties, "ChkBxExpDepProperties");
            this.ChkBxExpDepProperties.Checked = true;
            this.ChkBxExpDepProperties.CheckState = CheckState.Checked;
            this.ChkBxExpDepProperties.Name = "ChkBxExpDepProperties";
            this.ChkBxExpDepProperties.UseVisualStyleBackColor = true;
            // 
            // MapFileOpenDlg
            // 
            this.MapFileOpenDlg.AddExtension = false;
            // 
            // ExportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ChkBxExpDepProperties);
            this.Controls.Add(this.ChkBxSelProps);
            this.Controls.Add(this.LblExpFilename);
            this.Controls.Add(this.TxtBxFilename);
            this.Controls.Add(this.BtnFilename);
            this.Controls.Add(this.BtnExport);
            this.Controls.Add(this.BtnExit);
            this.Controls.Add(this.LstVwProperties);
            this.Controls.Add(this.LblProperties);
            this.Controls.Add(this.GrpBxMutInf);
            this.Controls.Add(this.GrpBxPropInf);
            this.Name = "ExportForm";
            this.Load += new System.EventHandler(this.ExportForm_Load);
            this.SizeChanged += new System.EventHandler(this.ExportForm_SizeChanged);
            this.GrpBxPropInf.ResumeLayout(false);
            this.GrpBxPropInf.PerformLayout();
            this.GrpBxMutInf.ResumeLayout(false);
            this.GrpBxMutInf.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
