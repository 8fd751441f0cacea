/*
 * A panel for viewing and editing four date attributes of the mutation perimeter features
 * belonging to a job. The job list holds only jobs that have an administrative topic in state 1 or
 * 2. Choosing a job makes it the connection's selected job and loads the dates from its first
 * perimeter feature. Editing a date sets a flag that enables the Update button. Update writes the
 * dates to every perimeter row of that job through a second connection, then reloads them. The
 * file also holds an abstract plug-in base that checks a workflow's start conditions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using BELDERIX.IM.CH.LandCH;
using BELDERIX.IM.CH.LandCH.Properties;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Workflows;
using JetBrains.Annotations;
using log4net;
using BELDERIX.IM.CH.LandCH.Workflows.Forms;

#pragma warning disable 1591

namespace BELDERIX.IM.CH.LandCH.Workflows
{
	public class JobDatesWorkflowForm : UserControl
	{
		private const string tableMutPerimeterFc = "LM_AD_MUTPERIMETER";

		private const string fieldDateLegalized = "DATE_LEGALIZED";

		private const string fieldDateRegistered = "DATE_REGISTERED";

		private const string fieldDate1 = "DATE1";

		private const string fieldDate2 = "DATE2";

		private IContainer components;

		private WorkflowSupport workflowsupport;

		private FeatureClass mutPerimeterFc;

		private bool dateChanged;

		private ToolTip TltpEmptyDate;

		private AcMapThemedLabel LblSelJob;

		private ComboBox CmbBxJobs;

		private AcMapThemedLabel LblDateLegalized;

		private AcMapThemedLabel LblDateRegistered;

		private AcMapThemedLabel LblDate2;

		private AcMapThemedLabel LblDate1;

		private AcMapThemedButton BtnClose;

		private AcMapThemedButton BtnUpdate;

		private NullableDateTimePicker DtpDateLegalized;

		private NullableDateTimePicker DtpDateRegistered;

		private NullableDateTimePicker DtpDate1;

		private NullableDateTimePicker DtpDate2;

		/// <summary>
		/// Labels take their captions from the feature class attributes. ReadDates runs while the
		/// list is still empty, so it only clears the pickers. FillJobList may then select a job,
		/// which raises SelectedIndexChanged and loads that job's dates.
		/// </summary>
		public JobDatesWorkflowForm(WorkflowSupport wfsupport)
		{
			this.InitializeComponent();
			this.workflowsupport = wfsupport;
			this.mutPerimeterFc = this.workflowsupport.Document.Connection.FeatureClasses["LM_AD_MUTPERIMETER"];
			this.LblDateLegalized.Text = this.mutPerimeterFc.Attributes["DATE_LEGALIZED"].Caption;
			this.LblDateRegistered.Text = this.mutPerimeterFc.Attributes["DATE_REGISTERED"].Caption;
			this.LblDate1.Text = this.mutPerimeterFc.Attributes["DATE1"].Caption;
			this.LblDate2.Text = this.mutPerimeterFc.Attributes["DATE2"].Caption;
			this.ReadDates();
			this.FillJobList();
			this.EnableDisableControls();
		}

		/// <summary>
		/// Dates are editable only while a job is chosen; Update is enabled only after an edit
		/// since the last load.
		/// </summary>
		private void EnableDisableControls()
		{
			bool enabled = this.CmbBxJobs.SelectedIndex > -1;
			this.LblDateLegalized.Enabled = enabled;
			this.LblDateRegistered.Enabled = enabled;
			this.LblDate1.Enabled = enabled;
			this.LblDate2.Enabled = enabled;
			this.DtpDateLegalized.Enabled = enabled;
			this.DtpDateRegistered.Enabled = enabled;
			this.DtpDate1.Enabled = enabled;
			this.DtpDate2.Enabled = enabled;
			this.BtnUpdate.Enabled = this.dateChanged;
		}

		/// <summary>
		/// A job is added once even if several of its topics match, because of the break. Sorting
		/// stays off while adding and is applied once at the end. The connection's current job is
		/// preselected only if it passed the filter.
		/// </summary>
		private void FillJobList()
		{
			this.CmbBxJobs.Items.Clear();
			this.CmbBxJobs.Sorted = false;
			foreach (Job job in this.workflowsupport.Document.Connection.Jobs)
			{
				foreach (JobTopic jobTopic in job.JobTopics)
				{
					if (jobTopic.Topic.Name == "LM_ADMINISTRATIVE" && (jobTopic.CurrentJobStateID == 2L || jobTopic.CurrentJobStateID == 1L))
					{
						this.CmbBxJobs.Items.Add(job);
						break;
					}
				}
			}
			this.CmbBxJobs.Sorted = true;
			if (this.CmbBxJobs.Items.Contains(this.workflowsupport.Document.Connection.Jobs.Selected))
			{
				this.CmbBxJobs.SelectedItem = this.workflowsupport.Document.Connection.Jobs.Selected;
			}
		}

		/// <summary>
		/// Clears all four pickers before the checks, so an empty selection or a job with no
		/// perimeter feature shows blank dates. Only the first returned feature is read, and null
		/// attributes leave their picker blank.
		/// </summary>
		private void ReadDates()
		{
			this.DtpDateLegalized.ValueNullable = null;
			this.DtpDateRegistered.ValueNullable = null;
			this.DtpDate1.ValueNullable = null;
			this.DtpDate2.ValueNullable = null;
			// Resetting the flag here and again at the end keeps values loaded from the database
			// from counting as user edits, even if setting a picker raises ValueChanged.
			this.dateChanged = false;
			if (this.CmbBxJobs.SelectedIndex < 0)
			{
				return;
			}
			// Keeps the connection's selected job in step with the combo box before querying.
			if (this.workflowsupport.Document.Connection.Jobs.Selected != (Job)this.CmbBxJobs.SelectedItem)
			{
				this.workflowsupport.Document.Connection.Jobs.Selected = (Job)this.CmbBxJobs.SelectedItem;
			}
			FeatureList features = this.mutPerimeterFc.GetFeatures("id_job = " + this.workflowsupport.Document.Connection.Jobs.Selected.ID.ToString());
			if (features == null || (features != null && features.Count < 1))
			{
				return;
			}
			Feature feature = features[0];
			if (!feature.Attributes["DATE_LEGALIZED"].IsDBNull)
			{
				this.DtpDateLegalized.Value = feature.Attributes["DATE_LEGALIZED"].ValueDateTime;
			}
			if (!feature.Attributes["DATE_REGISTERED"].IsDBNull)
			{
				this.DtpDateRegistered.Value = feature.Attributes["DATE_REGISTERED"].ValueDateTime;
			}
			if (!feature.Attributes["DATE1"].IsDBNull)
			{
				this.DtpDate1.Value = feature.Attributes["DATE1"].ValueDateTime;
			}
			if (!feature.Attributes["DATE2"].IsDBNull)
			{
				this.DtpDate2.Value = feature.Attributes["DATE2"].ValueDateTime;
			}
			this.dateChanged = false;
		}

		/// <summary>
		/// Uses a new connection with the same identifier instead of the document's own connection.
		/// It runs the setjob call first, then issues one UPDATE per perimeter feature of the
		/// chosen job.
		/// </summary>
		private void WriteDates()
		{
			if (this.workflowsupport.Document.Connection.Jobs.Selected != (Job)this.CmbBxJobs.SelectedItem)
			{
				this.workflowsupport.Document.Connection.Jobs.Selected = (Job)this.CmbBxJobs.SelectedItem;
			}
			using (Connection connection = new Connection(this.workflowsupport.Document.Connection.Identifier))
			{
				connection.Open();
				using (Command command = connection.CreateCommand())
				{
					command.CommandText = "call job3.setjob(-1)";
					command.ExecuteNonQuery();
					string commandText = "update LM_AD_MUTPERIMETER set DATE_LEGALIZED = {0}, DATE_REGISTERED = {1}, DATE1 = {2}, DATE2 = {3} where job_version = :jobversion";
					// The parameter is added once, and its value is replaced on each loop pass.
					command.Parameters.Add(new DataParameter("jobversion", DbDataType.DT_INTEGER, ParameterDirection.Input));
					foreach (Feature item in this.mutPerimeterFc.GetFeatures("id_job = " + ((Job)this.CmbBxJobs.SelectedItem).ID.ToString()))
					{
						// Rows are matched by job version, so every row that shares a feature's
						// JOB_VERSION gets the same four dates.
						command.Parameters["jobversion"].Value = item.Attributes["JOB_VERSION"].ValueLong;
						// The statement text is rebuilt on each pass, but the dates come from the
						// pickers and are the same for every feature.
						command.CommandText = string.Format(commandText, this.CreateSqlDate(this.DtpDateLegalized.ValueNullable), this.CreateSqlDate(this.DtpDateRegistered.ValueNullable), this.CreateSqlDate(this.DtpDate1.ValueNullable), this.CreateSqlDate(this.DtpDate2.ValueNullable));
						command.ExecuteNonQuery();
					}
				}
				connection.Close();
			}
		}

		/// <summary>
		/// Produces an Oracle-style to_date literal and drops the time of day. For example, 5 March
		/// 2021 at 14:30 becomes to_date('5.3.2021','DD.MM.YYYY'). A missing value becomes the SQL
		/// literal null, which clears the column.
		/// </summary>
		private string CreateSqlDate(DateTime? date)
		{
			if (!date.HasValue)
			{
				return "null";
			}
			return string.Format("to_date('{0}.{1}.{2}','DD.MM.YYYY')", date.Value.Day, date.Value.Month, date.Value.Year);
		}

		/// <summary>
		/// Shows the exception message to the user and also logs it with the full exception.
		/// </summary>
		private void LogError(System.Exception exception)
		{
			MessageBox.Show(exception.Message, Resources.WorkflowCaptionSetJobDates, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			LogManager.GetLogger(this.GetType()).Error(exception.Message, exception);
		}

		private void CmbBxJobs_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				this.ReadDates();
				this.EnableDisableControls();
			}
			catch (System.Exception exception)
			{
				this.LogError(exception);
			}
		}

		private void BtnClose_Click(object sender, EventArgs e)
		{
			// Only hides the panel through the workflow fly-in. Unsaved edits are not written.
			this.workflowsupport.WorkflowExplorerFlyIn.HideUserControls();
		}

		/// <summary>
		/// The four ValueChanged handlers are identical: each marks the form dirty and refreshes
		/// the enabled state.
		/// </summary>
		private void DtpDateLegalized_ValueChanged(object sender, EventArgs e)
		{
			this.dateChanged = true;
			this.EnableDisableControls();
		}

		private void DtpDateRegistered_ValueChanged(object sender, EventArgs e)
		{
			this.dateChanged = true;
			this.EnableDisableControls();
		}

		private void DtpDate1_ValueChanged(object sender, EventArgs e)
		{
			this.dateChanged = true;
			this.EnableDisableControls();
		}

		private void DtpDate2_ValueChanged(object sender, EventArgs e)
		{
			this.dateChanged = true;
			this.EnableDisableControls();
		}

		/// <summary>
		/// Rereading after the write resets the dirty flag and shows the values as stored. Any
		/// failure is reported through LogError, and the cursor is restored in every case.
		/// </summary>
		private void BtnUpdate_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			try
			{
				this.WriteDates();
				this.ReadDates();
				this.EnableDisableControls();
			}
			catch (System.Exception exception)
			{
				this.LogError(exception);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout code. The picker ValueChanged handlers are attached after their initial
		/// values are set, and ReadDates later overwrites those values.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobDatesWorkflowForm));
			LblSelJob = new AcMapThemedLabel();
			CmbBxJobs = new ComboBox();
			LblDateLegalized = new AcMapThemedLabel();
			LblDateRegistered = new AcMapThemedLabel();
			LblDate2 = new AcMapThemedLabel();
			LblDate1 = new AcMapThemedLabel();
			BtnClose = new AcMapThemedButton();
			BtnUpdate = new AcMapThemedButton();
			TltpEmptyDate = new ToolTip(components);
			DtpDate2 = new NullableDateTimePicker();
			DtpDate1 = new NullableDateTimePicker();
			DtpDateRegistered = new NullableDateTimePicker();
			DtpDateLegalized = new NullableDateTimePicker();
			SuspendLayout();
			resources.ApplyResources(LblSelJob, "LblSelJob");
			LblSelJob.Name = "LblSelJob";
			resources.ApplyResources(CmbBxJobs, "CmbBxJobs");
			CmbBxJobs.DropDownStyle = ComboBoxStyle.DropDownList;
			CmbBxJobs.FormattingEnabled = true;
			CmbBxJobs.Name = "CmbBxJobs";
			CmbBxJobs.SelectedIndexChanged += new EventHandler(CmbBxJobs_SelectedIndexChanged);
			resources.ApplyResources(LblDateLegalized, "LblDateLegalized");
			LblDateLegalized.Name = "LblDateLegalized";
			resources.ApplyResources(LblDateRegistered, "LblDateRegistered");
			LblDateRegistered.Name = "LblDateRegistered";
			resources.ApplyResources(LblDate2, "LblDate2");
			LblDate2.Name = "LblDate2";
			resources.ApplyResources(LblDate1, "LblDate1");
			LblDate1.Name = "LblDate1";
			resources.ApplyResources(BtnClose, "BtnClose");
			BtnClose.Name = "BtnClose";
			BtnClose.UseVisualStyleBackColor = true;
			BtnClose.Click += new EventHandler(BtnClose_Click);
			resources.ApplyResources(BtnUpdate, "BtnUpdate");
			BtnUpdate.Name = "BtnUpdate";
			BtnUpdate.UseVisualStyleBackColor = true;
			BtnUpdate.Click += new EventHandler(BtnUpdate_Click);
			resources.ApplyResources(DtpDate2, "DtpDate2");
			DtpDate2.Format = DateTimePickerFormat.Long;
			DtpDate2.Name = "DtpDate2";
			DtpDate2.Value = new DateTime(2010, 8, 12, 16, 8, 18, 0);
			DtpDate2.ValueNullable = new DateTime(2010, 8, 12, 16, 8, 18, 0);
			DtpDate2.ValueChanged += new EventHandler(DtpDate2_ValueChanged);
			TltpEmptyDate.SetToolTip(DtpDate2, resources.GetString("DtpDate2.ToolTip"));
			resources.ApplyResources(DtpDate1, "DtpDate1");
			DtpDate1.Format = DateTimePickerFormat.Long;
			DtpDate1.Name = "DtpDate1";
			DtpDate1.Value = new DateTime(2010, 8, 12, 16, 8, 10, 0);
			DtpDate1.ValueNullable = new DateTime(2010, 8, 12, 16, 8, 10, 0);
			DtpDate1.ValueChanged += new EventHandler(DtpDate1_ValueChanged);
			TltpEmptyDate.SetToolTip(DtpDate1, resources.GetString("DtpDate1.ToolTip"));
			resources.ApplyResources(DtpDateRegistered, "DtpDateRegistered");
			DtpDateRegistered.Format = DateTimePickerFormat.Long;
			DtpDateRegistered.Name = "DtpDateRegistered";
			DtpDateRegistered.Value = new DateTime(2010, 8, 12, 16, 7, 53, 0);
			DtpDateRegistered.ValueNullable = new DateTime(2010, 8, 12, 16, 7, 53, 0);
			DtpDateRegistered.ValueChanged += new EventHandler(DtpDateRegistered_ValueChanged);
			TltpEmptyDate.SetToolTip(DtpDateRegistered, resources.GetString("DtpDateRegistered.ToolTip"));
			resources.ApplyResources(DtpDateLegalized, "DtpDateLegalized");
			DtpDateLegalized.Format = DateTimePickerFormat.Long;
			DtpDateLegalized.Name = "DtpDateLegalized";
			DtpDateLegalized.Value = new DateTime(2010, 8, 13, 10, 39, 21, 0);
			DtpDateLegalized.ValueNullable = new DateTime(2010, 8, 13, 10, 39, 21, 0);
			DtpDateLegalized.ValueChanged += new EventHandler(DtpDateLegalized_ValueChanged);
			TltpEmptyDate.SetToolTip(DtpDateLegalized, resources.GetString("DtpDateLegalized.ToolTip"));
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(DtpDate2);
			Controls.Add(DtpDate1);
			Controls.Add(DtpDateRegistered);
			Controls.Add(DtpDateLegalized);
			Controls.Add(BtnUpdate);
			Controls.Add(BtnClose);
			Controls.Add(LblDate2);
			Controls.Add(LblDate1);
			Controls.Add(LblDateRegistered);
			Controls.Add(LblDateLegalized);
			Controls.Add(CmbBxJobs);
			Controls.Add(LblSelJob);
			Name = "JobDatesWorkflowForm";
			ResumeLayout(false);
			PerformLayout();
		}
	}
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal abstract class LandCHWorkflowPlugIn : WorkflowPlugIn
	{
		/// <summary>
		/// Cached on first access by HelperInstance and reused for the plug-in's lifetime.
		/// </summary>
		private LandCHHelper landCHHelper;

		[NotNull]
		protected LandCHHelper HelperInstance
		{
			get
			{
				if (this.landCHHelper == null)
				{
					this.landCHHelper = this.Document.Connection.GetLandCHHelper();
				}
				return this.landCHHelper;
			}
		}

		internal LandCHWorkflowPlugIn()
		{
		}

		/// <summary>
		/// Checks run in order and stop at the first failure. First the helper's own start check,
		/// then, if requested, a ban on maintenance jobs. Last comes the location rule for the
		/// workflow method.
		/// </summary>
		protected bool CheckWorkflowStartConditions(bool checkGraphic, bool maintenanceJobForbidden, GenericDelegate workflowMethod)
		{
			if (!this.HelperInstance.CheckActionStartConditions(checkGraphic))
			{
				return false;
			}
			if (maintenanceJobForbidden)
			{
				Job selected = this.Document.Connection.Jobs.Selected;
				// A null selected job skips the maintenance check.
				if (selected != null && this.HelperInstance.GetJobIsMaintenance(selected))
				{
					this.HelperInstance.ShowMessageBoxToUser(Resources.WorkflowNotExecutableSelectedJobIsAMaintenanceJob, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			if (workflowMethod != null && workflowMethod.Method != null)
			{
				object[] customAttributes = workflowMethod.Method.GetCustomAttributes(typeof(WorkflowAlternativeLocationAttribute), inherit: false);
				// A method without WorkflowAlternativeLocationAttribute may run only when the
				// selected location is the default one.
				if (customAttributes.Length == 0)
				{
					if (this.Document.Connection.LocationDefs.Selected != this.Document.Connection.LocationDefs.DefaultLocationDef)
					{
						this.HelperInstance.ShowMessageBoxToUser(Resources.WorkflowNotExecutableInAlternativeLocation, MessageBoxIcon.Exclamation);
						return false;
					}
				}
				else
				{
					// Only the first attribute is read, and inherited attributes are not
					// considered. The workflow is blocked in a non-default location unless the
					// attribute enables it there.
					WorkflowAlternativeLocationAttribute workflowAlternativeLocationAttribute = customAttributes[0] as WorkflowAlternativeLocationAttribute;
					if (this.Document.Connection.LocationDefs.Selected != this.Document.Connection.LocationDefs.DefaultLocationDef && !workflowAlternativeLocationAttribute.IsEnabledForAlternativeLocation)
					{
						this.HelperInstance.ShowMessageBoxToUser(Resources.WorkflowNotExecutableInAlternativeLocation, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}
	}
}

#pragma warning restore 1591
