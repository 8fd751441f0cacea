// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.JobStateTransition: a move of a job
// from one state to another, a row of TB_JOB_STATE_TRANSITION; one with a password is protected.
namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobStateTransition
    {
        internal JobStateTransition(JobState predecessorState, JobState successorState, string password)
        {
            PredecessorState = predecessorState;
            SuccessorState = successorState;
            Password = password;
        }

        /// <summary>The transition's row id (0 for one not read from the table).</summary>
        public long ID { get; internal set; }

        public JobState PredecessorState { get; }

        public long PredecessorStateID => PredecessorState.ID;

        public long SuccessorStateID => SuccessorState.ID;

        public JobState SuccessorState { get; }

        public bool PasswordProtected => !string.IsNullOrEmpty(Password);

        internal string Password { get; }
    }
}
