using System;
using System.IO;
using BELDERIX.IM.CH.AVGBS;
using Belderix.Host;
using Xunit;

namespace BELDERIX.LM.SO.AVGBS.Tests
{
    /// <summary>
    /// 041's AV-GBS in the host on 041's test document with the Solothurn columns and rows, as the Oracle
    /// schema of a user of its own; TB_SETTINGS names the implementation "SO", so 041 picks this part's
    /// factories from the *.avgbs list beside it.
    /// </summary>
    public class PropertyFactorySOTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public PropertyFactorySOTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(AVGBSDocPlugin).Assembly.Location });
            session.Start(null);
            foreach (var name in new[] { "Document.sql", "Canton.sql" })
            {
                using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream(name)))
                using (var command = session.Document.Connection.Database.CreateCommand())
                {
                    command.CommandText = sql.ReadToEnd();
                    command.ExecuteNonQuery();
                }
            }
            session.Execute("ORACLESCHEMA U" + Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void BatchExportsPropertyDescriptionsByTheSolothurnRules()
        {
            var folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                session.Execute("BATCH AVGBSBatchExecuter OperationMode=2 OutputFileName=" + folder + Path.DirectorySeparatorChar);

                Assert.Contains("erfolgreich abgeschlossen", output.ToString());
                var xml = File.ReadAllText(Path.Combine(folder, "PropertyDesc.txt")).Replace("\r", string.Empty);
                Assert.Contains("<Flaechenmass>813</Flaechenmass>", xml);
                // The number domain's district name is the lot.
                Assert.Contains("<SubKreis>ZH0200000042</SubKreis>\n            <Los>Olten</Los>", xml);
                // Building number: the insurance number as it stands.
                Assert.Contains("<Nummer>12</Nummer>\n        <Gebaeudeart>Wohnhaus</Gebaeudeart>", xml);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
