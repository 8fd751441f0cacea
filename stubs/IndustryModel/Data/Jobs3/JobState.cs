// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.JobState: a state a job topic can be
// in, a row of the TB_JOB_STATE table (ID, NAME, DELETE_STATE, FINAL_STATE).
namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobState
    {
        internal JobState(long id, string name, bool deleteState, bool finalState)
        {
            ID = id;
            Name = name;
            DeleteState = deleteState;
            FinalState = finalState;
        }

        public long ID { get; }

        /// <summary>The state's name; JobStateCollection.Update writes a changed name back.</summary>
        public string Name { get; set; }

        /// <summary>Entering this state deletes the job.</summary>
        public bool DeleteState { get; }

        public bool FinalState { get; }

        public override string ToString() => Name;

        /// <summary>The IDs of the standard job states (Pending 2 and Open 3 as 049 reads them).</summary>
        public static class IDs
        {
            public const long Pending = 2;
            public const long Open = 3;
            public const long Saved = 4;
        }
    }
}
