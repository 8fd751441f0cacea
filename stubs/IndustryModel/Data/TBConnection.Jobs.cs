// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection, its jobs: the jobs and job
// states of the document and the events around them.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        private Jobs3.JobStateCollection jobStates;

        /// <summary>Each topic once, so that the same topic is the same object.</summary>
        internal Dictionary<long, Topic> TopicCache { get; } = new Dictionary<long, Topic>();

        public Jobs3.JobStateCollection JobStates => jobStates ?? (jobStates = new Jobs3.JobStateCollection(this));

        /// <summary>Raised before a job enters another state; a handler may cancel it.</summary>
        public event Events.JobStateCancelEventHandler JobStateChanging;

        /// <summary>Raised after a job entered another state.</summary>
        public event Events.JobStateEventHandler JobStateChanged;

        /// <summary>Raised after a job was deleted.</summary>
        public event Events.JobEventHandler JobDeleted;

        /// <summary>Raised when the data model tables read before are read anew.</summary>
        public event EventHandler MetaTablesCleared;

        internal void OnJobSelected(long jobId) => JobSelected?.Invoke(this, new Events.JobEventArgs(jobId));

        /// <summary>
        /// Moves the job's topics into the state (a row of TB_JOB_TOPIC_STATE each) after the
        /// JobStateChanging handlers let it; a delete state deletes the job (its TB_JOB row) and
        /// raises JobDeleted. False when a handler cancelled.
        /// </summary>
        public bool ChangeJobState(Jobs3.Job job, Jobs3.JobState state)
        {
            var args = new Events.JobStateCancelEventArgs(job, state);
            JobStateChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                return false;
            }
            foreach (var topic in job.JobTopics)
            {
                using (var command = new SqliteCommand("INSERT INTO TB_JOB_TOPIC_STATE (JOB_TOPIC_ID, JOB_STATE_ID, DATE_UPDATED) VALUES (@topic, @state, datetime('now'))", Database))
                {
                    command.Parameters.AddWithValue("@topic", topic.ID);
                    command.Parameters.AddWithValue("@state", state.ID);
                    command.ExecuteNonQuery();
                }
            }
            if (state.DeleteState)
            {
                using (var command = new SqliteCommand("DELETE FROM TB_JOB WHERE ID = @job", Database))
                {
                    command.Parameters.AddWithValue("@job", job.ID);
                    command.ExecuteNonQuery();
                }
                JobDeleted?.Invoke(this, new Events.JobEventArgs(job));
            }
            JobStateChanged?.Invoke(this, new Events.JobStateEventArgs(job, state));
            return true;
        }
    }
}
