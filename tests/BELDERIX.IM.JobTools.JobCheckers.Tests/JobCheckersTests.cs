using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.JobTools.JobCheckers.DataModel;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.JobTools.JobCheckers.Tests
{
    /// <summary>
    /// Each test opens a new document with Document.sql (topics WATER with WA_PIPE and WATER_DETAIL
    /// with WA_VALVE, job-enabled; data checks PipeName finding pipes 5 and 8, the group Valves with
    /// ValveOnPipe finding nothing; job 7 with both topics Offen; transitions 1 Offen->In Kontrolle,
    /// 2 In Kontrolle->Live, 3 In Kontrolle->Offen) in the host, runs the part's data model update and
    /// drives the admin page and job state changes as the host does, past the licence checks.
    /// </summary>
    public class JobCheckersTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();

        private readonly HostSession session;

        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public JobCheckersTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(JobCheckersPlugin).Assembly.Location });
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            {
                Sql(sql.ReadToEnd());
            }
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
        }

        public void Dispose()
        {
            System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Dispose());
            session.Stop();
        }

        private TBConnection Connection => session.Document.Connection;

        private void Sql(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        private string[] Assignments()
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = "SELECT CHECK_ID || '/' || TOPIC_ID || '/' || IFNULL(JOB_STATE_TRANSITION_ID, '-') FROM TB_STATE_CHANGE_CHECK ORDER BY CHECK_ID, TOPIC_ID, JOB_STATE_TRANSITION_ID";
                using (var reader = command.ExecuteReader())
                {
                    var rows = new System.Collections.Generic.List<string>();
                    while (reader.Read())
                    {
                        rows.Add(reader.GetString(0));
                    }
                    return rows.ToArray();
                }
            }
        }

        /// <summary>The admin page as DOCADMIN opens it, past its licence check.</summary>
        private void Page(string line)
        {
            using (var page = new JobCheckersAdminPage { Document = session.Document })
            {
                session.UseDocumentAdminPage(page, Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList());
            }
        }

        private void Assign(string topic, string transition, params string[] checks) =>
            Page($"SELECT \"Fachmodelle/{topic}\" \"tSCmbBxJobStates={transition}\" " + string.Join(" ", checks.Select(c => $"TICK \"Checker/{c}\"")));

        /// <summary>The document plug-in as the host attaches it, past its licence check.</summary>
        private void AttachPlugIn()
        {
            var plugIn = new JobCheckersPlugin { Document = session.Document };
            plugIn.OnLoad(session.Document, EventArgs.Empty);
            session.DocumentPlugIns.Add(plugIn);
        }

        [Fact]
        public void TheDataModelUpdateCreatesTheAssignmentTable()
        {
            Assert.True(Connection.ExistsTable("TB_STATE_CHANGE_CHECK"));
            Assert.Empty(Assignments());
        }
    }
}
