/*
 * Gives typed access to the TB_STATE_CHANGE_CHECK rows, which tie a data check to a topic and a
 * job state transition. Every lookup first narrows rows through the non-unique TOPIC_ID index and
 * then filters in memory by check or transition. GetDataChecks and GetDataChecksForState turn the
 * matching rows into a map from check ID to the connection's DataCheck. The list is reset whenever
 * the connection clears its meta tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;

namespace BELDERIX.IM.CH.JobCheckers.DataModel
{
	/// <summary>
	/// The data model class for JobChecker.
	/// </summary>
    public class JobCheckerList : MetaDataList<JobChecker>
	{
		/// <summary>
		/// The name of the table used to store <see cref="JobChecker"/> entitites.
		/// </summary>
		public const string TABLE_NAME = "TB_STATE_CHANGE_CHECK";
		
		/// <summary>
        /// Creates a new instance of JobCheckerList.
		/// </summary>
		/// <param name="connection">The connection to the Principal Data Source</param>
        public JobCheckerList(TBConnection connection) : base(() => new JobChecker())
		{
			this.connection = connection;
            // The subscription is never removed, so the connection keeps this list alive and
            // resets it each time it clears its meta tables.
            this.connection.MetaTablesCleared += new EventHandler(connection_MetaTablesCleared);

		}

        void connection_MetaTablesCleared(object sender, EventArgs e)
        {
            this.Reset();
        }

		/// <summary>
		/// Created on first use by the Table getter and then reused.
		/// </summary>
		DBTable table;
        private TBConnection connection;

		/// <summary>
		/// Gets the table object used to store <see cref="JobChecker"/> entities.
		/// </summary>
		protected override Table Table
		{
			get
			{
				if (table == null)
				{
					table = new DBTable(connection, TABLE_NAME);
				}
				return table;
			}
		}

		/// <summary>
		/// Gets the <see cref="JobChecker"/> at the specified zero-based index. 
		/// </summary>
		/// <param name="index">The zero-based index of the <see cref="JobChecker"/> to get.</param>
		/// <returns>JobChecker at the specified index. </returns>
		public JobChecker this[int index]
		{
			get { return GetItemByIndex(index); }
		}

		/// <summary>
		/// Returns the checks assigned to one topic and one transition, keyed by check ID. Rows
		/// whose check the connection does not know are skipped. When several rows name the same
		/// check, the first one wins, so the map holds one entry per check.
		/// </summary>
		public Dictionary<long, DataCheck> GetDataChecks(long topicid, long jobstatetransitionid)
		{
			Dictionary<long, DataCheck> result = new Dictionary<long,DataCheck>();
            ICollection<JobChecker> checkers;
            // A topic with no indexed rows may leave checkers null. The empty list makes the loop
            // run zero times, and the method returns an empty map.
            TryGetWithIndex(JobChecker.ATTR_TOPIC_ID, topicid, out checkers);
            if (checkers == null)
            {
                checkers = new List<JobChecker>();
            }
			foreach (JobChecker checker in checkers)
			{
				if (checker.JobStateTransitionID == jobstatetransitionid && connection.DataChecks.Contains(checker.CheckID))
				{
                    if (!result.ContainsKey(checker.CheckID))
                    {
                        result.Add(checker.CheckID, this.connection.DataChecks[checker.CheckID]);
                    }
                    
				}
			}

			return result;
		}

        /// <summary>
        /// Finds checks by the state a transition leads to, not by the transition itself. For
        /// example, a row on transition 10, which goes from state 3 to state 5, is returned for
        /// jobstateid 5, together with the rows of any other transition into state 5.
        /// </summary>
        public Dictionary<long, DataCheck> GetDataChecksForState(long topicid, long jobstateid)
        {
            Dictionary<long, DataCheck> result = new Dictionary<long, DataCheck>();
            ICollection<JobChecker> checkers;
            TryGetWithIndex(JobChecker.ATTR_TOPIC_ID, topicid, out checkers);
            if (checkers == null)
            {
                checkers = new List<JobChecker>();
            }
            foreach (JobChecker checker in checkers)
            {
                // Search for the corresponding JobStateTransition
                JobStateTransition jst = null;
                // Linear search of all of the connection's transitions for the row's transition
                // ID. A row whose transition is not found leaves jst null and is skipped.
                foreach (JobStateTransition temp in connection.JobStateTransitions)
                {
                    if (temp.ID == checker.JobStateTransitionID)
                    {
                        jst = temp;
                        break;
                    }
                }

                if (jst != null && checker.JobStateTransitionID == jst.ID && jst.SuccessorStateID == jobstateid && connection.DataChecks.Contains(checker.CheckID))
                {
                    if (!result.ContainsKey(checker.CheckID))
                    {
                        result.Add(checker.CheckID, this.connection.DataChecks[checker.CheckID]);
                    }

                }
            }

            return result;
        }

        /// <summary>
        /// Returns true at the first row of the topic that has both the given check and the given
        /// transition, and false if the topic has no rows.
        /// </summary>
        public bool Contains(long checkid, long topicid, long jobstatetransitionid)
        {
            ICollection<JobChecker> checkers;
            TryGetWithIndex(JobChecker.ATTR_TOPIC_ID, topicid, out checkers);
            if (checkers == null)
            {
                checkers = new List<JobChecker>();
            }
            foreach (JobChecker checker in checkers)
            {
                if (checker.CheckID == checkid && checker.JobStateTransitionID == jobstatetransitionid)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Like Contains, but collects every matching row. It returns an empty list, never null,
        /// when nothing matches.
        /// </summary>
        public ICollection<JobChecker> Get(long checkid, long topicid, long jobstatetransitionid)
        {
            ICollection<JobChecker> checkers;
            List<JobChecker> result = new List<JobChecker>();
            TryGetWithIndex(JobChecker.ATTR_TOPIC_ID, topicid, out checkers);
            if (checkers == null)
            {
                return result;
            }
            foreach (JobChecker checker in checkers)
            {
                if (checker.CheckID == checkid && checker.JobStateTransitionID == jobstatetransitionid)
                {
                    result.Add(checker);
                }
            }

            return result;
        }

	}
}
