// Stand-in for the Industry Model's Autodesk.Map.IM.Data.JobList, the states of single job topics: a
// topic of a job moves into another state after the JobTopicStateChanging handlers let it.
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class JobList
    {
        /// <summary>Raised before one topic of a job enters another state; a handler may cancel it.</summary>
        public event Events.JobTopicStateCancelEventHandler JobTopicStateChanging;

        /// <summary>Moves the job topic into the state (a row of TB_JOB_TOPIC_STATE); false when a handler cancelled.</summary>
        public bool ChangeJobTopicState(Jobs3.JobTopic jobTopic, Jobs3.JobState state)
        {
            var args = new Events.JobTopicStateCancelEventArgs(jobTopic, new Jobs3.JobTopicState(jobTopic.ID, state.ID), false);
            JobTopicStateChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                return false;
            }
            using (var command = new SqliteCommand("INSERT INTO TB_JOB_TOPIC_STATE (JOB_TOPIC_ID, JOB_STATE_ID, DATE_UPDATED) VALUES (@topic, @state, datetime('now'))", connection.Database))
            {
                command.Parameters.AddWithValue("@topic", jobTopic.ID);
                command.Parameters.AddWithValue("@state", state.ID);
                command.ExecuteNonQuery();
            }
            return true;
        }
    }
}
