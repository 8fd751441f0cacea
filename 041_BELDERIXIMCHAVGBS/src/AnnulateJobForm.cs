/*
 * Dialog where the user edits a job's comment; on OK it builds a DeletedJob from the job's ID and
 * name, the edited text and an identifier read from the database. The caller reads AnnulatedJob
 * after the dialog closes. It is null after Cancel and also when the form is closed any other way,
 * because only BtnOk_Click sets it. The DeletedJob is only created in memory here and is not
 * saved.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.AVGBS.DataModel;

namespace BELDERIX.IM.CH.AVGBS {
    internal partial class AnnulateJobForm : Form
    {
        private DeletedJob _annulatedJob;
        private TBConnection connection;
        private Autodesk.Map.IM.Data.Jobs3.Job job;

        #region Properties

        public DeletedJob AnnulatedJob
        {
            get { return _annulatedJob; }
        }

        #endregion

        #region Constructors

        public AnnulateJobForm(TBConnection connection, Autodesk.Map.IM.Data.Jobs3.Job job)
        {
            InitializeComponent();
            this.connection = connection;
            this.job = job;

            // Pre-fills the editor with the job's current commentary.
            this.RtxtBxComment.Text = job.Commentary;
        }

        #endregion

        #region Call Backs

        private void BtnOk_Click(object sender, EventArgs e) {
            AVGBS factory = AVGBSFactory.GetInstance(this.connection);
            this._annulatedJob = new DeletedJob();          
            this._annulatedJob.JobID = job.ID;
            this._annulatedJob.Name = job.Name;
            this._annulatedJob.Commentary = this.RtxtBxComment.Text;
            this._annulatedJob.IdentND = this.GetIdentND();

            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e) {
            this._annulatedJob = null;
            this.Close();
        }

        #endregion

        #region Helper Methods
       

        /// <summary>
        /// Runs the query with the target job selected, comparing jobs by reference, and restores
        /// the previously selected job in the finally block even if the query throws. The SQL joins
        /// the canton value and NUMBERND into one string, and the method returns null when the job
        /// has no matching row.
        /// </summary>
        private string GetIdentND()
        {
            string result = null;
            Autodesk.Map.IM.Data.Jobs3.Job currentJob = this.connection.Jobs.Selected;
            if (currentJob != job) {
                this.connection.Jobs.Selected = job;
            }
            try {
                using (Command command = new Command("", this.connection)) {
                command.CommandText = "select c.VALUE ||nd.NUMBERND from LM_AD_MUTPERIMETER m, LM_ND_NUMBER_DOMAIN nd, LM_ND_CANTON_TBD c where m.FID_IDENTND = nd.FID and nd.ID_CANTON = c.ID and m.ID_JOB = :jobid";
                command.Parameters.Add(new DataParameter("jobid", Autodesk.Map.IM.Data.Provider.DbDataType.Int,
                    this.job.ID, System.Data.ParameterDirection.Input));

                    using (DataReader reader = command.ExecuteReader()) {
                        if (reader.Read()) {
                            result = reader.GetString(0);
                        }
                    }
                }
            }
            finally {
                if (currentJob != connection.Jobs.Selected) {
                    this.connection.Jobs.Selected = currentJob;
                }
            }

            return result;

        }
        #endregion
    }
}
