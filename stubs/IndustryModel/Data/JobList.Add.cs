// Stand-in for the Industry Model's Autodesk.Map.IM.Data.JobList: adding a new job (a TB_JOB row with
// its template, JOB_TEMPLATE_ID).
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class JobList
    {
        /// <summary>Writes the new job; it gets the next ID.</summary>
        public void AddJob(Jobs3.Job job)
        {
            using (var command = new SqliteCommand("INSERT INTO TB_JOB (ID, NAME, COMMENTARY, JOB_TEMPLATE_ID) VALUES ((SELECT IFNULL(MAX(ID), 0) + 1 FROM TB_JOB), @name, @commentary, @template); SELECT MAX(ID) FROM TB_JOB", connection.Database))
            {
                command.Parameters.AddWithValue("@name", job.Name);
                command.Parameters.AddWithValue("@commentary", job.Commentary);
                command.Parameters.AddWithValue("@template", (object)job.Template?.ID ?? System.DBNull.Value);
                job.ID = (long)command.ExecuteScalar();
            }
            jobs[job.ID] = job;
        }
    }
}
