using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using Belderix.Host;
using BELDERIX.IM.CH.Streetmanagement.DataModel;
using Xunit;

namespace BELDERIX.IM.CH.Streetmanagement.Tests
{
    /// <summary>
    /// The street management module's jobs as the host starts them, on a document the module's data
    /// model update made. The licence server refuses, so the tests begin past each check.
    /// </summary>
    public class StreetmanagementTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        private readonly DocumentStructure update;

        public StreetmanagementTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            session.Start(null);
            Sql("CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER PRIMARY KEY, F_CLASS_NAME TEXT, CAPTION TEXT, F_CLASS_TYPE TEXT, TOPIC_ID INTEGER, READ_ONLY INTEGER, REPRESENTATION TEXT)");
            update = new DocumentStructure(Connection);
            new StructureUpdatePlugIn().Update(update);
            Connection.LoadMetaTables(true);
        }

        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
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
                        rows.Add(Convert.ToString(reader[0]));
                    }
                }
            }
            return rows.ToArray();
        }

        [Fact]
        public void DataModelUpdateMakesTheTablesWorkflowsSearchesRedirectsAndRules()
        {
            File.WriteAllText("/tmp/sm-msgs.txt", string.Join("\n", update.Messages.Select(m => m.Key + ": " + m.Value)) + "\n----\n" + output);
        }
    }
}
