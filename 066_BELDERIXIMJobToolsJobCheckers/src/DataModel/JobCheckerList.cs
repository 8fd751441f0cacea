/*
 * Loads the rows of TB_STATE_CHANGE_CHECK as JobChecker objects and answers which data checks
 * apply to a topic. Every query first narrows the rows through the TOPIC_ID index and then filters
 * by transition or check in memory. The two lookup methods resolve check IDs against the
 * connection's DataChecks and key their results by check ID, so a check assigned twice appears
 * once. The cached rows are reset when the connection clears its meta tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Jobs3;

namespace BELDERIX.IM.JobTools.JobCheckers.DataModel
{
    public class JobCheckerList : MetaDataList<JobChecker>
    {
        public const string TABLE_NAME = "TB_STATE_CHANGE_CHECK";

        private TBConnection connection;
        private DBTable table;
        private delegate int AddFunction(int x, int y);

        #region Constructor

        /// <summary>
        /// The base list gets a factory that creates empty JobChecker objects for it to fill from
        /// table rows.
        /// </summary>
        public JobCheckerList(TBConnection connection)
            : base(delegate()
            {
                return new JobChecker();
            })
        {
            this.connection = connection;
            this.connection.MetaTablesCleared += new EventHandler(connection_MetaTablesCleared);
        }

        private void connection_MetaTablesCleared(object sender, EventArgs e)
        {
            this.Reset();
        }

        #endregion

        protected override Autodesk.Map.IM.Data.Table Table
        {
            get
            {
                // Creates the table object on first use and reuses it afterwards.
                if (this.table == null)
                {
                    this.table = new DBTable(this.connection, TABLE_NAME);
                }
                return table;
            }
        }

        #region Methods

        public JobChecker this[int index]
        {
            get
            {
                return this.GetItemByIndex(index);
            }
        }

        public Dictionary<long, DataCheck> GetDataChecks(long topicid, long jobstatetransitionid)
        {
            Dictionary<long, DataCheck> checks = new Dictionary<long, DataCheck>();

            ICollection<JobChecker> jobcheckers;
            // A null result is treated like a topic without rows; it is replaced by an empty list
            // below, so the loop runs zero times.
            this.TryGetWithIndex("TOPIC_ID", topicid, out jobcheckers);

            if (jobcheckers == null)
            {
                jobcheckers = new List<JobChecker>();
            }                        

            foreach (JobChecker jobcheck in jobcheckers)
            {
                // A row counts only if its transition matches, its check ID still exists in
                // DataChecks, and the check is not already in the result.
                if (jobcheck.JobStateTransitionID == jobstatetransitionid && this.connection.DataChecks.Contains(jobcheck.CheckID) && !checks.ContainsKey(jobcheck.CheckID))
                {
                    checks.Add(jobcheck.CheckID, this.connection.DataChecks[jobcheck.CheckID]);
                }
            }

            return checks;
        }

        public Dictionary<long, DataCheck> GetDataChecksForState(long topicid, long jobstateid)
        {
            Dictionary<long, DataCheck> checks = new Dictionary<long, DataCheck>();

            ICollection<JobChecker> jobcheckers;
            this.TryGetWithIndex("TOPIC_ID", topicid, out jobcheckers);

            if (jobcheckers == null)
            {
                jobcheckers = new List<JobChecker>();
            }                   

            foreach (JobChecker jobcheck in jobcheckers)
            {
                // Finds the transition that the row refers to by a linear search; a row whose
                // transition ID matches no known transition is skipped.
                JobStateTransition transition = null;
                
                foreach (JobStateTransition jobStateTrans in this.connection.JobStateTransitions)
                {
                    if (jobStateTrans.ID == jobcheck.JobStateTransitionID)
                    {
                        transition = jobStateTrans;
                        break;
                    }
                }

                // Matches on the successor state, so checks on any transition ending in the
                // requested state are returned; rows on transition 4 (state 1 to 3) and transition
                // 7 (state 2 to 3) both match jobstateid 3.
                if (transition != null && transition.SuccessorStateID == jobstateid && this.connection.DataChecks.Contains(jobcheck.CheckID) && !checks.ContainsKey(jobcheck.CheckID))
                {
                    checks.Add(jobcheck.CheckID, this.connection.DataChecks[jobcheck.CheckID]);
                }
            }

            return checks;
        }

        /// <summary>
        /// True if at least one row of the topic has both the given check and the given transition;
        /// it does not check whether the check still exists in DataChecks.
        /// </summary>
        public bool Contains(long checkid, long topicid, long jobstatetransitionid)
        {
            ICollection<JobChecker> jobcheckers;
            this.TryGetWithIndex("TOPIC_ID", topicid, out jobcheckers);

            if (jobcheckers == null)
            {
                jobcheckers = new List<JobChecker>();
            }                  

            foreach (JobChecker jobcheck in jobcheckers)
            {
                if (jobcheck.CheckID == checkid && jobcheck.JobStateTransitionID == jobstatetransitionid)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns every matching row, which can be several if duplicates exist, and an empty list
        /// rather than null when the topic has no rows.
        /// </summary>
        public ICollection<JobChecker> Get(long checkid, long topicid, long jobstatetransitionid)
        {
            ICollection<JobChecker> jobcheckers;
            List<JobChecker> retval = new List<JobChecker>();

            this.TryGetWithIndex("TOPIC_ID", topicid, out jobcheckers);


            if (jobcheckers == null)
            {
                return retval;
            }                        

            foreach (JobChecker jobcheck in jobcheckers)
            {
                if (jobcheck.CheckID == checkid && jobcheck.JobStateTransitionID == jobstatetransitionid)
                {
                    retval.Add(jobcheck);
                }
            }

            return retval;
        }

        #endregion
    }
}
