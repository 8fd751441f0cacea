/*
 * Runs the ZH kit's data model update plug-in in a host session on a document whose two code-list
 * tables are created in the constructor. The tests check which entries are switched on or off,
 * that the mark list gains an ACTIVE column, and which version is stored. The compatibility test
 * shows the host refusing the update first on SQLite, then after the Oracle schema switch for lack
 * of the LM CH model. IsCompatible itself accepts a list with code 2.9.2. Execute and Rows give
 * the tests raw SQL on the session's connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.LM.ZH.Kantonskit.DataModel;
using Belderix.Host;
using Xunit;

namespace BELDERIX.LM.ZH.Kantonskit.DataModel.Tests
{
    /// <summary>
    /// The ZH cantonal kit's data model update, started from the host on a document with two LM CH
    /// code lists (LM_LC_CATEGORY_TBD, LM_CP_PCP_MARK_TBD; the other lists the step names are missing).
    /// The LM CH data model (2.9.2) the kit requires is not in the host's update list, so the update
    /// tests begin past the compatibility check.
    /// </summary>
    public class KantonskitDataModelTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public KantonskitDataModelTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            // The mark list is created without an ACTIVE column. The update test reads one
            // afterwards, so the update adds it.
            Execute("CREATE TABLE LM_LC_CATEGORY_TBD (ID INTEGER PRIMARY KEY, VALUE TEXT, ACTIVE INTEGER);" +
                    "INSERT INTO LM_LC_CATEGORY_TBD VALUES (2, 'Gebaeude', 1), (3, 'Strasse', 0), (99, 'Andere', 0);" +
                    "CREATE TABLE LM_CP_PCP_MARK_TBD (ID INTEGER PRIMARY KEY, VALUE TEXT);" +
                    "INSERT INTO LM_CP_PCP_MARK_TBD VALUES (1, 'Stein'), (5, 'Bolzen')");
        }

        public void Dispose()
        {
            session.Stop();
        }

        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void UpdateRunsOnlyOnEnterpriseDocumentsTogetherWithTheLmChModel()
        {
            // First run on SQLite, second after the switch to an Oracle schema. Both are refused,
            // with different notes.
            session.Execute("DATAMODELUPDATE");
            session.Execute("ORACLESCHEMA U" + Guid.NewGuid().ToString("N"));
            session.Execute("DATAMODELUPDATE");

            Assert.Contains("Data model update BELDERIX.LM.ZH.Kantonskit.DataModel.StructureUpdatePlugIn: not available for SQLite", output.ToString());
            Assert.Contains("Data model update BELDERIX.LM.ZH.Kantonskit.DataModel.StructureUpdatePlugIn: not compatible: Das Datenmodell LM CH (2.9.2) ist nicht aktiviert", output.ToString());
            // The category list keeps its seeded flags, so neither refused run changed the
            // document.
            Assert.Equal(new[] { "2|1", "3|0", "99|0" }, Rows("SELECT ID || '|' || ACTIVE FROM LM_LC_CATEGORY_TBD ORDER BY ID"));
            Assert.True(new StructureUpdatePlugIn().IsCompatible(new List<DocumentStructureUpdatePlugIn> { new LandChModel() }, out var message));
            Assert.Null(message);
        }

        [Fact]
        public void UpdateSwitchesTheListedEntriesOfTheCodeListsThereAndStoresTheLastVersion()
        {
            var update = new DocumentStructure(Connection);

            new StructureUpdatePlugIn().Update(update);

            // 2 off, 3 on, 99 not listed; key 10001 and the lists the document lacks are skipped.
            Assert.Equal(new[] { "2|0", "3|1", "99|0" }, Rows("SELECT ID || '|' || ACTIVE FROM LM_LC_CATEGORY_TBD ORDER BY ID"));
            // The added ACTIVE column holds 0 for mark 1 and 1 for mark 5.
            Assert.Equal(new[] { "1|0", "5|1" }, Rows("SELECT ID || '|' || ACTIVE FROM LM_CP_PCP_MARK_TBD ORDER BY ID"));
            // The VALUE texts stay as inserted.
            Assert.Equal(new[] { "1|Stein", "5|Bolzen" }, Rows("SELECT ID || '|' || VALUE FROM LM_CP_PCP_MARK_TBD ORDER BY ID"));
            // The DATAMODEL row under key 84.9.1 reads 25.0.0 after the run.
            Assert.Equal(new[] { "25.0.0" }, Rows("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = 'DATAMODEL' AND ITEMKEY = '84.9.1'"));
            Assert.Contains("AV Kantonskit Zürich (BELDERIX AG) 23.0.0: Update 2023.", output.ToString());
            Assert.DoesNotContain(update.Messages, m => m.Key == UpdateMessageType.Error);

            // Category 2 is switched back on by hand.
            Execute("UPDATE LM_LC_CATEGORY_TBD SET ACTIVE = 1 WHERE ID = 2");
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
            // A second update leaves it on, so the switch is not applied again.
            Assert.Equal(new[] { "1" }, Rows("SELECT ACTIVE FROM LM_LC_CATEGORY_TBD WHERE ID = 2"));
        }

        /// <summary>The LM CH data model (2.9.2) in the list of updates.</summary>
        private class LandChModel : DocumentStructureUpdatePlugIn
        {
            /// <summary>
            /// The code number is the only member; an instance puts 2.9.2 into the list passed to
            /// IsCompatible.
            /// </summary>
            public override DMCodeNumber DataModelCode => new DMCodeNumber(2, 9, 2);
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
        /// Reads only column 0 of each row. DBNull.ToString gives an empty string, so a null value
        /// yields "".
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
                        rows.Add(reader.GetValue(0).ToString());
                    }
                }
            }
            return rows.ToArray();
        }
    }
}
