using System;
using System.IO;
using BELDERIX.IM.CH.AVGBS;
using Belderix.Host;
using Xunit;

namespace BELDERIX.LM.TG.AVGBS.Tests
{
    /// <summary>
    /// 041's AV-GBS in the host on 041's test document with the Thurgau columns and rows, as the Oracle
    /// schema of a user of its own; TB_SETTINGS names the implementation "TG", so 041 picks this part's
    /// factories from the *.avgbs list beside it.
    /// </summary>
    public class PropertyFactoryTGTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public PropertyFactoryTGTests()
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
        public void BatchExportsPropertyDescriptionsByTheThurgauRules()
        {
            var folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                session.Execute("BATCH AVGBSBatchExecuter OperationMode=2 OutputFileName=" + folder + Path.DirectorySeparatorChar);

                Assert.Contains("erfolgreich abgeschlossen", output.ToString());
                var xml = File.ReadAllText(Path.Combine(folder, "PropertyDesc.txt")).Replace("\r", string.Empty);
                // 812.5 m2 rounded half away from zero; number with the canton's number domain.
                Assert.Contains("<Flaechenmass>813</Flaechenmass>", xml);
                Assert.Contains("<EGRID>CH123456789012</EGRID>\n            <Nummer>100</Nummer>\n            <SubKreis>ZH0200000042</SubKreis>", xml);
                Assert.Contains("<Art>befestigt.Trottoir</Art>\n            <Flaechenmass>692.42</Flaechenmass>\n            <ArtBezeichnung>Trottoir</ArtBezeichnung>", xml);
                // Building number: the district's last three digits, a dot, the insurance number.
                Assert.Contains("<Nummer>567.12</Nummer>\n        <Gebaeudeart>Wohnhaus</Gebaeudeart>", xml);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
