// Stand-in for the Industry Model's Autodesk.Map.IM.Data.JobList: the jobs of a document and the one
// the user works in (none in a document without jobs).
namespace Autodesk.Map.IM.Data
{
    public class JobList
    {
        private readonly System.Collections.Generic.List<Job> jobs = new System.Collections.Generic.List<Job>();

        private Job selected;

        /// <summary>The selected job; without one, the maintenance job (the live data).</summary>
        public Job Selected
        {
            get => selected ?? MaintenanceJob;
            set => selected = value;
        }

        /// <summary>True when a job has been selected.</summary>
        internal bool HasSelected => selected != null;

        /// <summary>The job that holds the live data (ID 0).</summary>
        public Job MaintenanceJob { get; } = new Job(0, "Maintenance");

        public void Add(Job job) => jobs.Add(job);

        public bool Contains(long id) => jobs.Exists(j => j.ID == id);

        /// <summary>The job of that ID, or null.</summary>
        public Job this[long id] => jobs.Find(j => j.ID == id);

        /// <summary>Makes the job the selected one; false for no job.</summary>
        public bool SetSelectedJob(Job job)
        {
            if (job == null)
                return false;
            Selected = job;
            return true;
        }
    }
}
