// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.Job: a new job from a job template,
// the job states it can reach from its current state (TB_JOB_STATE_TRANSITION: PREDECESSOR_ID,
// SUCCESSOR_ID, PASSWORD) and the change into one of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Jobs3
{
    public partial class Job
    {
        /// <summary>A new job of the template; it is written with JobList.AddJob.</summary>
        public Job(TBConnection connection, JobTemplate template)
            : this(connection, 0)
        {
            Template = template;
        }

        /// <summary>The template the job was made from (a new job's).</summary>
        internal JobTemplate Template { get; }

        /// <summary>The state the job's topics are in (that of its first topic), or null.</summary>
        private JobState CurrentState => JobTopics.Select(t => t.CurrentJobState).FirstOrDefault();

        /// <summary>The states a transition leads to from the job's current state.</summary>
        public ICollection<JobState> ReachableJobStates => Transitions(null).Select(t => t.SuccessorState).ToList();

        /// <summary>The transitions from the current state into that state that need a password.</summary>
        public ICollection GetPasswordProtectedJobStateTransitions(JobState state) => Transitions(state).Where(t => t.PasswordProtected).ToList();

        /// <summary>Moves the job into the state; each password-protected transition needs its password among the given ones.</summary>
        public void ChangeState(JobState state, Hashtable passwords)
        {
            foreach (var transition in Transitions(state).Where(t => t.PasswordProtected))
            {
                var given = passwords?.Cast<DictionaryEntry>().Where(e => e.Key is JobStateTransition t && t.PredecessorState.ID == transition.PredecessorState.ID && t.SuccessorState.ID == transition.SuccessorState.ID).Select(e => e.Value as string).FirstOrDefault();
                if (given != transition.Password)
                {
                    throw new UnauthorizedAccessException($"Wrong password for the change from {transition.PredecessorState.Name} to {transition.SuccessorState.Name}.");
                }
            }
            connection.ChangeJobState(this, state);
        }

        private List<JobStateTransition> Transitions(JobState successor)
        {
            var transitions = new List<JobStateTransition>();
            var current = CurrentState;
            if (current == null || !connection.ExistsTable("TB_JOB_STATE_TRANSITION"))
            {
                return transitions;
            }
            using (var command = new SqliteCommand("SELECT SUCCESSOR_ID, PASSWORD FROM TB_JOB_STATE_TRANSITION WHERE PREDECESSOR_ID = @from ORDER BY SUCCESSOR_ID", connection.Database))
            {
                command.Parameters.AddWithValue("@from", current.ID);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var state = connection.JobStates[Convert.ToInt64(reader.GetValue(0))];
                        if (state != null && (successor == null || state.ID == successor.ID))
                        {
                            transitions.Add(new JobStateTransition(current, state, reader.IsDBNull(1) ? null : reader.GetString(1)));
                        }
                    }
                }
            }
            return transitions;
        }
    }
}
