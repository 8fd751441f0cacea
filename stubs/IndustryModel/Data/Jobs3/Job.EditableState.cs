// Stand-in for the Industry Model's editable state of a Job: the live job (job 1) and a job whose
// topics are all in a final state take no edits.
namespace Autodesk.Map.IM.Data.Jobs3
{
    public partial class Job
    {
        /// <summary>Whether the job's data may be edited; else the message says why not.</summary>
        public bool IsInEditableState(out string message)
        {
            message = ID == 1 ? $"The job {ID} {Name} holds the live data and cannot be edited."
                : IsInFinalState ? $"The job {ID} {Name} is in a final state and cannot be edited."
                : null;
            return message == null;
        }
    }
}
