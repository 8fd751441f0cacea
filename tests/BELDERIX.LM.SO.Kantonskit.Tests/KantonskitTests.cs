/*
 * Runs the SO cantonal kit in a host session whose document is filled from the embedded
 * Document.sql after Start. The tests then check what feature rules, menu commands, job state
 * changes, intersections and the data model update leave in the tables and the log. Plug-ins are
 * attached to the shared session by hand. One test switches the running product through a host
 * command, so the product captured at construction is restored in Dispose before the session
 * stops.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using BELDERIX.LM.SO.Kantonskit.DataModel;
using BELDERIX.LM.SO.Kantonskit.DocumentPlugins;
using BELDERIX.LM.SO.ObjectRules;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.LM.SO.Kantonskit.Tests
{
    /// <summary>
    /// The SO cantonal kit in a host session on the document of Document.sql. The document plug-in
    /// is not started by the host (its Load asks the licence); the tests attach it past that check.
    /// </summary>
    public class KantonskitTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// Captured when the instance is built, before any test switches products, so Dispose can
        /// put it back.
        /// </summary>
        private readonly Product product = ProductInfo.CurrentlyRunning;

        public KantonskitTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(LMFeatureRules).Assembly.Location });
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            using (var command = new SqliteCommand(sql.ReadToEnd(), Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // CurrentlyRunning is static and outlives this instance, so it is reset before the
            // session stops.
            ProductInfo.CurrentlyRunning = product;
            session.Stop();
            Connection.Dispose();
        }

        private TBConnection Connection => session.Document.Connection;

        private List<string> Rows(string sql)
        {
            var rows = new List<string>();
            using (var command = new SqliteCommand(sql, Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // InvariantCulture keeps values such as 299.7 from being written with a
                    // decimal comma under another current culture.
                    rows.Add(Convert.ToString(reader.GetValue(0), System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            return rows;
        }

        /// <summary>
        /// Attaches the plug-in, selects job 7 and clicks the menu entry; answer is the reply to
        /// its question, "Yes" to apply the correction or "No" to leave the areas, and the command
        /// must report success.
        /// </summary>
        private void ClickMutationAusgleichen(string answer)
        {
            session.DocumentPlugIns.Add(new CantonsKitSODocumentPlugIn { Document = session.Document });
            Connection.Jobs.SetSelectedJob(7);
            Assert.True(session.Execute("DOCMENU JobMngrAllJobsPanel \"KK.SO: Mutation ausgleichen\" " + answer));
        }

        [Fact]
        public void DeletingAPerimeterWarns()
        {
            // The rule is attached to the perimeter class by name before the delete, so the
            // deletion passes through it.
            session.Execute("FEATURERULE LM_AD_MUTPERIMETER LMSO_WarningDeletePerimeter_AD");
            session.Execute("DELETE LM_AD_MUTPERIMETER 5");

            Assert.Contains("ACHTUNG: der Mutationsperimeter wurde gelöscht!", output.ToString());
            Assert.Contains("Deleted LM_AD_MUTPERIMETER 5", output.ToString());
        }

        [Fact]
        public void MutationAusgleichenSpreadsTheRoundingDifferenceOverThePieces()
        {
            ClickMutationAusgleichen("Yes");

            // 601 m2 new against 300 + 300: each piece takes half of 1 m2, the smallest gives the rounding back.
            Assert.Equal(new[] { "1|299.7|300|300.2", "2|300.7|301|300.2" },
                Rows("SELECT FID || '|' || round(AREA, 4) || '|' || CAST(AREA_NOMINAL AS INTEGER) || '|' || round(ATTRIBUTE_2, 4) FROM LM_IS_ESTATE_OLDNEW ORDER BY FID"));
            // The correction also writes this note into ATTRIBUTE_1.
            Assert.Contains("KK.SO: automatische Flächenkorrektur", Rows("SELECT ATTRIBUTE_1 FROM LM_IS_ESTATE_OLDNEW"));
        }

        [Fact]
        public void AJobEnteringThePendingStateIsCorrected()
        {
            var plugIn = new CantonsKitSODocumentPlugIn { Document = session.Document };
            // Past the licence call of Load: the handler it attaches.
            typeof(CantonsKitSODocumentPlugIn).GetMethod("AddJobStateChangignEvents", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(plugIn, null);
            Assert.True(session.Execute("JOB 7"));

            // This state change, answered with Yes, is what fires the handler attached above; the
            // nominal areas become 300 and 301 as in the menu test.
            Assert.True(session.Execute("JOBSTATE 7 2 Yes"));

            Assert.Equal(new[] { "300", "301" }, Rows("SELECT CAST(AREA_NOMINAL AS INTEGER) FROM LM_IS_ESTATE_OLDNEW ORDER BY FID"));
            Assert.Contains("wurden erfolgreich neu berechnet", output.ToString());
        }

        [Fact]
        public void DataModelUpdateSwitchesTheListedCodeListEntriesAndStoresTheLastVersion()
        {
            // Rows is used here only to run the script; its result list is ignored.
            Rows("CREATE TABLE LM_LC_CATEGORY_TBD (ID INTEGER PRIMARY KEY, VALUE TEXT, ACTIVE INTEGER); INSERT INTO LM_LC_CATEGORY_TBD VALUES (20, 'a', 0), (22, 'b', 1), (99, 'c', 0)");
            // After the schema switch the update reaches the compatibility check, which fails
            // without the LM CH model.
            session.Execute("ORACLESCHEMA U" + Guid.NewGuid().ToString("N"));
            session.Execute("DATAMODELUPDATE");
            Assert.Contains("StructureUpdatePlugIn: not compatible: Das Datenmodell LM CH (2.9.2) ist nicht aktiviert", output.ToString());

            // Past the compatibility check (the LM CH model, 049's, sets no data model code).
            new StructureUpdatePlugIn().Update(new Autodesk.Map.IM.Update.DocumentStructure(Connection));

            // Entry 20 is switched on and 22 off, while 99 keeps its value.
            Assert.Equal(new[] { "20|1", "22|0", "99|0" }, Rows("SELECT ID || '|' || ACTIVE FROM LM_LC_CATEGORY_TBD ORDER BY ID"));
            Assert.Equal(new[] { "25.0.0" }, Rows("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = 'DATAMODEL' AND ITEMKEY = '84.9.11'"));
        }

        [Fact]
        public void AllIntersectionsButTheOldNewEstateOneAreCalculatedInTheDesktop()
        {
            // Geometries are WKT text; the square from 0 to 10 holds entrance 500 at (5 5) but not
            // 501 at (50 5), so only the pair 200/500 is expected.
            Rows("CREATE TABLE LM_BU_BUILDING (FID INTEGER PRIMARY KEY, GEOM POLYGON); INSERT INTO LM_BU_BUILDING VALUES (200, 'POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0))');" +
                "CREATE TABLE LM_BU_HOUSE_ENTRANCE (FID INTEGER PRIMARY KEY, GEOM POINT); INSERT INTO LM_BU_HOUSE_ENTRANCE VALUES (500, 'POINT (5 5)'), (501, 'POINT (50 5)');" +
                "CREATE TABLE LM_IS_BUILDING_ENTRANCE (FID INTEGER PRIMARY KEY, FID_PRIM INTEGER, FID_SEC INTEGER)");
            session.DocumentPlugIns.Add(new CreateAllIntersections { Document = session.Document });

            session.Execute("INTERSECTION Gebäude/Eingang LM_BU_BUILDING LM_BU_HOUSE_ENTRANCE LM_IS_BUILDING_ENTRANCE");
            session.Execute("INTERSECTION \"Real Estate old/Real Estate new\" LM_BU_BUILDING LM_BU_HOUSE_ENTRANCE LM_IS_ESTATE_OLDNEW");
            session.Execute("PRODUCT DesktopNet");
            session.Execute("JOB 7");
            session.Execute("DOCMENU ViewMiniMap \"LMCH KK Tools/Alle Verschnitte ausführen\" OK");

            Assert.Equal(new[] { "200|500" }, Rows("SELECT FID_PRIM || '|' || FID_SEC FROM LM_IS_BUILDING_ENTRANCE"));
            // Rows 1 and 2 are the ones Document.sql seeds, as the correction tests show, and this
            // check expects exactly those.
            Assert.Equal(new[] { "1", "2" }, Rows("SELECT FID FROM LM_IS_ESTATE_OLDNEW ORDER BY FID"));
            Assert.Contains("Es wurden 2 Verschnitte ausgeführt!", output.ToString());
        }

        [Fact]
        public void DecliningTheCorrectionChangesNothing()
        {
            ClickMutationAusgleichen("No");

            // With No, both rows keep their seeded area of 300.2.
            Assert.Equal(new[] { "300.2", "300.2" }, Rows("SELECT AREA FROM LM_IS_ESTATE_OLDNEW ORDER BY FID"));
        }
    }
}
