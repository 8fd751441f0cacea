// Stand-in for the Industry Model's Autodesk.Map.IM.Data.JobList: adding a new job (a TB_JOB row with
// its template, JOB_TEMPLATE_ID).
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class JobList
    {
        /// <summary>Writes the new job; it gets the next ID.</summary>
        public bool AddJob(Jobs3.Job job)
        {
            using (var command = new SqliteCommand("INSERT INTO TB_JOB (ID, NAME, COMMENTARY, JOB_TEMPLATE_ID) VALUES ((SELECT IFNULL(MAX(ID), 0) + 1 FROM TB_JOB), @name, @commentary, @template); SELECT MAX(ID) FROM TB_JOB", connection.Database))
            {
                command.Parameters.AddWithValue("@name", job.Name);
                command.Parameters.AddWithValue("@commentary", job.Commentary);
                command.Parameters.AddWithValue("@template", (object)job.Template?.ID ?? System.DBNull.Value);
                job.ID = (long)command.ExecuteScalar();
            }
            jobs[job.ID] = job;
            foreach (var value in job.PendingExtendedValues)
            {
                job.SetExtendedValue(value.Key, value.Value);
            }
            job.PendingExtendedValues.Clear();
            return true;
        }

        /// <summary>The job of that name, or null.</summary>
        public Jobs3.Job this[string name] => Read().FirstOrDefault(j => j.Name == name);

        /// <summary>Forgets the jobs read, so they are read again.</summary>
        public void Reset() => jobs.Clear();

        /// <summary>Whether the user may create jobs: a SQLite document's user may do everything (the message stays empty).</summary>
        public bool HasSufficientPrivilegesToBeExecuted(out string message)
        {
            message = null;
            return true;
        }
    }
}
