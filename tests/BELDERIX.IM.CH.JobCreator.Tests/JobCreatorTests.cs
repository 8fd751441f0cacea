/*
 * Drives the job creator plug-in through a host session the way a user would. The constructor
 * loads the plug-in assembly, starts the host, runs the embedded Document.sql script and puts the
 * current user into a user group. Each test then issues host commands (TOOLBAR, WFCONTROL, JOB)
 * and checks two things: the rows read back through Rows, and the text the host wrote to output.
 * xUnit builds a new instance for each test, so every test gets its own session and document.
 * Dispose stops the session and then disposes the connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.JobCreator;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.JobCreator.Tests
{
    /// <summary>
    /// The job creator's tool bar button, clicked in the host on a document with jobs (Document.sql):
    /// live job 1, job 7 in state "Öffnen" (transitions Öffnen → In Kontrolle, In Kontrolle → Live
    /// with the password "geheim", In Kontrolle → Öffnen), templates Mutation (10), Nachführung (11)
    /// and Intern (12, restricted for the user group Geometer, which the user is in).
    /// </summary>
    public class JobCreatorTests : IDisposable
    {
        /// <summary>
        /// Collects everything the host reports, such as control states, window results and
        /// messages. It accumulates over all commands of a test, so assertions search it with
        /// Contains.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public JobCreatorTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(JobCreatorDocumentPlugin).Assembly.Location });
            session.Start(null);
            // GetManifestResourceStream returns null when no embedded resource has exactly this
            // logical name, and the StreamReader constructor then throws ArgumentNullException.
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            {
                Execute(sql.ReadToEnd());
            }
            // Puts whoever runs the tests into the group with this fixed id. The template
            // restriction then applies to the test user, so Intern is left out of the template
            // list checked in the first test.
            Execute($"INSERT INTO TB_USER_GROUP_USER VALUES ('11111111-1111-1111-1111-111111111111', '{Environment.UserName}')");
        }

        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
        }

        /// <summary>
        /// Resolved through session.Document on every access, so it always belongs to the session's
        /// current document.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void WithTheLiveJobSelectedTheButtonCreatesAJobOfTheChosenTemplate()
        {
            session.Execute("TOOLBAR FileAndView \"Job Creator\"");
            // Values that hold spaces are quoted so that each name=value pair stays one argument.
            // The template combo is set to Nachführung, the template with id 11.
            session.Execute("WFCONTROL \"TxtJobName=Mutation 8\" \"TxtComment=Neubau\" ChkLstDocuments=" + session.Document.Name + " \"CmBJobTemplates=Nachführung\"");
            // The asterisk marks the chosen entry. Intern does not appear because the user's group
            // is restricted from it.
            Assert.Contains("CmBJobTemplates = Mutation, *Nachführung", output.ToString());

            session.Execute("WFCONTROL BtnCreate");

            // Filtering on ID > 7 keeps only new jobs. A single expected row means exactly one job
            // was created, with id 8 and template 11.
            Assert.Equal(new[] { "8|Mutation 8|Neubau|11" }, Rows("SELECT ID || '|' || NAME || '|' || COMMENTARY || '|' || JOB_TEMPLATE_ID FROM TB_JOB WHERE ID > 7"));
            Assert.Equal(8, Connection.Jobs.Selected.ID);
            // ORDER BY 1 sorts on the concatenated text, which fixes the order of the two stored
            // choices for the comparison.
            Assert.Equal(new[] { "JOBTEMPLATE|11", "USEDOCUMENT|True" }, Rows("SELECT ITEMKEY || '|' || ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = 'JOBCREATOR' ORDER BY 1"));
            Assert.Contains("Workflow fly-in hidden", output.ToString());
        }

        [Fact]
        public void CheckingAllDocumentsGivesEachTheFirstTemplateOfItsUser()
        {
            session.Execute("TOOLBAR FileAndView \"Job Creator\"");
            // No template is chosen and the all-documents box is checked. The result shows
            // template 10, Mutation, the first entry in this user's list.
            session.Execute("WFCONTROL \"TxtJobName=Mutation 8\" ChkBxDocuments=True");

            session.Execute("WFCONTROL BtnCreate");

            Assert.Equal(new[] { "8|Mutation 8|10" }, Rows("SELECT ID || '|' || NAME || '|' || JOB_TEMPLATE_ID FROM TB_JOB WHERE ID > 7"));
        }

        [Fact]
        public void WithAJobSelectedTheButtonMovesItIntoTheChosenStateAskingThePassword()
        {
            session.Execute("JOB 7");
            session.Execute("TOOLBAR FileAndView \"Job Creator\"");
            session.Execute("WFCONTROL BtnChange");
            // Going from Öffnen to Live passes through In Kontrolle. The password prompt for In
            // Kontrolle → Live is answered with geheim and confirmed with BtnOk.
            session.Execute("WFCONTROL CmBxJobStates=Live BtnChange TxtInput=geheim BtnOk");

            // ORDER BY ROWID keeps insertion order, so the expected list shows the two new states
            // appended after the existing one.
            Assert.Equal(new[] { "1", "2", "3" }, Rows("SELECT JOB_STATE_ID FROM TB_JOB_TOPIC_STATE WHERE JOB_TOPIC_ID = 70 ORDER BY ROWID"));
            Assert.Contains("Window \"Job-Status ändern\" -> OK", output.ToString());
        }

        [Fact]
        public void AWrongPasswordOrATakenJobNameChangesNothing()
        {
            // Adds a later state row for the topic, so the job starts in In Kontrolle; the
            // wrong-password message asserted below names that state.
            Execute("INSERT INTO TB_JOB_TOPIC_STATE VALUES (70, 2, '2026-12-02')");
            session.Execute("JOB 7");
            session.Execute("TOOLBAR FileAndView \"Job Creator\"");
            session.Execute("WFCONTROL CmBxJobStates=Live BtnChange TxtInput=falsch BtnOk");
            // Still two rows: the rejected password added no state.
            Assert.Equal(new[] { "1", "2" }, Rows("SELECT JOB_STATE_ID FROM TB_JOB_TOPIC_STATE WHERE JOB_TOPIC_ID = 70 ORDER BY ROWID"));

            session.Execute("JOB 1");
            session.Execute("TOOLBAR FileAndView \"Job Creator\"");
            // Mutation 7 is a name already taken in this document, so the name check rejects it.
            session.Execute("WFCONTROL \"TxtJobName=Mutation 7\" ChkLstDocuments=" + session.Document.Name);

            Assert.Contains("Wrong password for the change from In Kontrolle to Live", output.ToString());
            Assert.Contains("Der Jobname ist im Dokument " + session.Document.Name + " bereits vergeben", output.ToString());
            // "[ ]" shows that the document's box stayed unchecked after the rejected name.
            Assert.Contains("ChkLstDocuments = [ ] " + session.Document.Name, output.ToString());
        }

        [Fact]
        public void DocumentsWithoutJobsGetNoButton()
        {
            // Without TB_JOB the document counts as one without jobs.
            Execute("DROP TABLE TB_JOB");

            session.Execute("TOOLBAR FileAndView");

            // The line ends right after the colon, so no button is listed on the tool bar.
            Assert.Contains("Tool bar FileAndView: " + Environment.NewLine, output.ToString());
        }

        private void Execute(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of each row as a string, in reader order. Queries concatenate
        /// columns with || so that each row compares as one string. If any part is NULL, the whole
        /// value becomes NULL, and Convert.ToString turns DBNull into an empty string.
        /// </summary>
        private string[] Rows(string sql)
        {
            var rows = new List<string>();
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(Convert.ToString(reader.GetValue(0)));
                    }
                }
            }
            return rows.ToArray();
        }
    }
}
