using System;
using System.IO;
using BELDERIX.LM.SO.ObjectRules;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.LM.SO.Kantonskit.Tests
{
    /// <summary>
    /// The SO cantonal kit started in a host session (document plug-ins not started: their licence
    /// call stays out of the tests) on a document with one mutation perimeter (5).
    /// </summary>
    public class KantonskitTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public KantonskitTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(LMFeatureRules).Assembly.Location });
            using (var command = new SqliteCommand("CREATE TABLE LM_AD_MUTPERIMETER (FID INTEGER PRIMARY KEY, NAME TEXT); INSERT INTO LM_AD_MUTPERIMETER VALUES (5, 'P5')", session.Document.Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            session.Stop();
            session.Document.Connection.Dispose();
        }

        [Fact]
        public void DeletingAPerimeterWarns()
        {
            session.Execute("FEATURERULE LM_AD_MUTPERIMETER LMSO_WarningDeletePerimeter_AD");
            session.Execute("DELETE LM_AD_MUTPERIMETER 5");

            Assert.Contains("ACHTUNG: der Mutationsperimeter wurde gelöscht!", output.ToString());
            Assert.Contains("Deleted LM_AD_MUTPERIMETER 5", output.ToString());
        }
    }
}
