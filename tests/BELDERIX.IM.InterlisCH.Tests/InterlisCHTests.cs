/*
 * Runs the DM.01-AV-CH data model update and the document explorer's after-import tasks on an
 * Oracle-identified document, then reads the results back through SqliteCommand on the
 * connection's database. The constructor does the shared setup for every test: it starts a
 * HostSession, opens the connection, makes its document active, creates the seeded tables and adds
 * one explorer group with its definitions. UpdateDataModel queues the options window's answers and
 * runs StructureUpdatePlugIn. ImportedLandCoverAndParcels builds on that with land cover rows, the
 * BOFLAECHE area topology and a loaded InterlisDocumentPlugIn. Dispose stops the session before it
 * disposes the connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.InterlisCH.DataModel;
using BELDERIX.IM.InterlisCH.DocumentPlugin;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.InterlisCH.Tests
{
    /// <summary>
    /// The DM.01-AV-CH jobs started from the host on an enterprise (Oracle) document: the data model
    /// update, and the after-import tasks of the document explorer's menu. The licence server
    /// refuses, so the tests begin past each check.
    /// </summary>
    public class InterlisCHTests : IDisposable
    {
        /// <summary>
        /// Collects everything the host prints; tests look in its text for messages, menu listings
        /// and ticked items.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        private readonly TBConnection connection;

        public InterlisCHTests()
        {
            // Every session in this class writes to the same output, including the second session
            // built in the host-availability test.
            session = new HostSession(output);
            // The plug-in assembly is loaded before Start; Start gets no file path, and the
            // Oracle-identified document is built and made active by hand right after.
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            session.Start(null);
            var identifier = new ConnectionIdentifier.Oracle();
            // The TBConnection and its SysConnection share the Oracle identifier;
            // IsModuleAvailable is later asserted true for connection.Identifier.
            connection = new TBConnection(identifier, new SysConnection(identifier));
            connection.Open();
            var document = new Document(session.Application, connection);
            // The document is registered with the application and also set as the active one.
            session.Application.Documents.Add(document);
            session.Application.ActiveDocument = document;
            // The document's own tables and those of the Interlis import (047) it has.
            Sql(@"CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER PRIMARY KEY, F_CLASS_NAME TEXT, F_CLASS_TYPE TEXT, TOPIC_ID INTEGER, READ_ONLY INTEGER);
                  CREATE TABLE TB_DATAMODELCODE (ID INTEGER, DATA_MODEL_CODE TEXT);
                  CREATE TABLE TB_VERSION (ID INTEGER, DATA_MODEL_CODE TEXT, VERSION_NUMBER TEXT, VERSION_DATE TEXT);
                  CREATE TABLE TB_GN_CONTROL (ID INTEGER PRIMARY KEY, ISLOCKED INTEGER);
                  CREATE TABLE ILI_Files (ID INTEGER PRIMARY KEY, FILENAME TEXT, FILETYPE INTEGER, CONTENT TEXT);
                  CREATE TABLE ILI_IMPORT (FID INTEGER PRIMARY KEY, NAME TEXT);
                  INSERT INTO TB_DICTIONARY (F_CLASS_ID, F_CLASS_NAME, F_CLASS_TYPE) VALUES (1, 'V_DAM_GRUNDSTUECK_TBL', 'V'), (2, 'V_DAM_HFP_TBL', 'V'), (3, 'V_DAM_BOFLAECHE_TSUR', 'V');
                  INSERT INTO TB_DATAMODELCODE VALUES (4, '84.20.5');
                  INSERT INTO TB_VERSION VALUES (2, '84.20.5', '1.00.00', NULL);
                  INSERT INTO TB_GN_CONTROL VALUES (1, 0), (2, 0);
                  INSERT INTO ILI_IMPORT VALUES (1, 'Gemeinde A'), (2, 'Gemeinde B');");
            // The update writes explorer items (TB_EXPLORER_ITEM), so the explorer gets one group
            // before it runs.
            var explorer = connection.TreeExplorer;
            explorer.Groups.Add(new Autodesk.Map.IM.Data.Explorer.TreeGroup(explorer, "Standard"));
            // Single() throws unless the group just added is the only one, so the explorer must
            // start with no groups.
            var standard = explorer.Groups.Single();
            // Adds four group definitions, 1 to 4, to the Standard group, and passes the same
            // number for both of the last two arguments.
            for (var definition = 1; definition <= 4; definition++)
            {
                explorer.GroupDefs.Add(new Autodesk.Map.IM.Data.Explorer.TreeGroupDef(explorer, standard.ID, definition, definition));
            }
        }

        public void Dispose()
        {
            // The session stops while the connection it worked on is still open; the connection is
            // disposed only after that.
            session.Stop();
            connection.Dispose();
        }

        /// <summary>Runs the data model update as the host does past the licence check; the answers fill the import options window.</summary>
        private DocumentStructure UpdateDataModel(params string[] answers)
        {
            // The helper collects the update's messages and is returned, so callers can look for
            // errors and notes in updateHelper.Messages.
            var updateHelper = new DocumentStructure(connection);
            // Editor.Answers is shared static state, so it is cleared first; otherwise answers
            // left from an earlier call would be used in this run.
            Editor.Answers.Clear();
            // Answers are used in order: a control name clicks or selects it, and "name=value"
            // sets it. With no answers the options window closes without OK.
            answers.ToList().ForEach(Editor.Answers.Enqueue);
            // The answerer writes to the same output and stays active only while the update runs.
            using (new DialogAnswerer(output))
            {
                new StructureUpdatePlugIn().Update(updateHelper);
            }
            return updateHelper;
        }

        [Fact]
        public void DataModelUpdateBuildsTheModelAndStoresTheChosenFramesFilesAndForms()
        {
            // Picks the LV95 model, ticks the lock-forms box and confirms the options window.
            var updateHelper = UpdateDataModel("raBut_iliLV95", "chBo_FormsSetLocked=True", "btn_OK");

            // Polygon 7 gets centroid 3 (ART 1) through BOFLAECHE_TCEN and entrance 5 (house
            // number 12a) through IS_BOFLA_GEBEINGANG.
            Sql("INSERT INTO BOFLAECHE_TSUR VALUES (7, 'POLYGON ((0 0, 1 0, 1 1, 0 0))'); INSERT INTO BOFLAECHE_TCEN VALUES (1, 7, 3); INSERT INTO BOFLAECHE VALUES (3, 'POINT (0.7 0.2)', 1, 1);" +
                "INSERT INTO IS_BOFLA_GEBEINGANG VALUES (1, 7, 5); INSERT INTO GEBAEUDEEINGANG VALUES (5, 'POINT (0.5 0.1)', NULL, '12a', 100, 0, 1);");
            // The view returns surface 7, ART 1 from centroid 3, an empty TEXT because COALESCE
            // turns the NULL into '', and house number 12a from entrance 5.
            Assert.Equal("7|1||12a", Scalar("SELECT FID || '|' || ART || '|' || COALESCE(TEXT, '') || '|' || HAUSNUMMER FROM V_FIS_GEBAEUDE"));
            // Exactly two intersections exist, in this order.
            Assert.Equal(new[] { "IS_BoFla_Gebeingang", "IS_PLZ_Gebeingang" }, connection.Intersections.Select(i => i.Name));
            // Classes 1 and 2 change from type V to A, and class 3 keeps V.
            Assert.Equal("A|A|V", Scalar("SELECT group_concat(F_CLASS_TYPE, '|') FROM (SELECT F_CLASS_TYPE FROM TB_DICTIONARY WHERE F_CLASS_ID <= 3 ORDER BY F_CLASS_ID)"));
            Assert.Equal("V_PF_GRUNDSTUECKE", connection.PositionFinder[6000].TableName);
            // All four position finders, 6000 to 6003, are registered.
            Assert.Equal(4, new[] { 6000L, 6001, 6002, 6003 }.Count(connection.PositionFinder.Contains));
            Assert.Equal("1|2|4|31|", Scalar("SELECT NODETYPES FROM TB_EXPLORER_ITEM WHERE KEY = 3 AND NAME = 'BOFLAECHE'"));
            // The LV95 choice stores the LV95 model as type 0 and its .tbm as type 1, in ID order.
            Assert.Equal("DM.01-AV-CH_LV95_24d.ili:0|DM.01-AV-CH_LV95_24d.tbm:1", Scalar("SELECT group_concat(FILENAME || ':' || FILETYPE, '|') FROM (SELECT * FROM ILI_Files ORDER BY ID)"));
            Assert.Contains("DM01AVCH24LV95D", (string)Scalar("SELECT CONTENT FROM ILI_Files WHERE FILENAME LIKE '%.ili'"));
            // The seeded code row has ID 4, so the new row gets ID 5; TB_VERSION's highest seeded
            // ID is 2, so its new row gets 3.
            Assert.Equal("5|2.17.1", Scalar("SELECT ID || '|' || DATA_MODEL_CODE FROM TB_DATAMODELCODE WHERE ID > 4"));
            // Each table's new id follows its own highest one.
            Assert.Equal("3|2.17.1|2.00.00|1", Scalar("SELECT ID || '|' || DATA_MODEL_CODE || '|' || VERSION_NUMBER || '|' || (VERSION_DATE IS NOT NULL) FROM TB_VERSION WHERE ID > 2"));
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM TB_FORMS WHERE NAME = 'FormsAVCHILI.xml'"));
            // Both seeded TB_GN_CONTROL rows start at ISLOCKED 0, so a sum of 2 means the ticked
            // lock box set both to 1.
            Assert.Equal(2L, Scalar("SELECT SUM(ISLOCKED) FROM TB_GN_CONTROL"));
            Assert.DoesNotContain(updateHelper.Messages, m => m.Key == UpdateMessageType.Error);
        }

        [Fact]
        public void ThePositionFinderFindsAParcelThroughTheViewsTheUpdateCreates()
        {
            // With no answers the options window closes, but the views and position finders are
            // still created.
            UpdateDataModel();
            // Parcel 3 with NBIDENT ZH0200000261 and its LIEGENSCHAFT 8 at POINT (5 5).
            Sql("INSERT INTO GRUNDSTUECK (FID, NUMMER, NBIDENT) VALUES (3, '1234', 'ZH0200000261'); INSERT INTO LIEGENSCHAFT VALUES (8, 'POINT (5 5)', 3, 1);");

            var finder = connection.PositionFinder[6001];
            // SelectStatement2 is a format string: {0} takes the NBIDENT, and the result is
            // wrapped as a subquery to pick out FID and NUMMER.
            Assert.Equal("3|1234", Scalar("SELECT FID || '|' || NUMMER FROM (" + string.Format(finder.SelectStatement2, "ZH0200000261") + ")"));
            // GeometryStatement2 takes the parcel FID (3) in {1}, and {0} is left null; appending
            // '' turns GEOM into text.
            Assert.Equal("POINT (5 5)", Scalar("SELECT GEOM || '' FROM (" + string.Format(finder.GeometryStatement2, null, 3) + ")"));
        }

        [Fact]
        public void ThePositionFinderFindsAnAddressByZipThroughTheViewTheUpdateCreates()
        {
            UpdateDataModel();
            // Street 1 names entrance 5 (12a), which PLZ6 7 (8500) contains through
            // IS_PLZ_GEBEINGANG. Town name 4 belongs to PLZ6 owner 3.
            Sql(@"INSERT INTO LOKALISATIONSNAME (FID, BENANNTE, TEXT) VALUES (2, 1, 'Hauptstrasse');
                  INSERT INTO GEBAEUDEEINGANG (FID, GEOM, GEBAEUDEEINGANG_VON, HAUSNUMMER) VALUES (5, 'POINT (5 5)', 1, '12a');
                  INSERT INTO PLZ6 (FID, GEOM, PLZ, PLZ6_VON) VALUES (7, 'POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0))', 8500, 3);
                  INSERT INTO ORTSCHAFTSNAME (FID, ORTSCHAFTSNAME_VON, TEXT) VALUES (4, 3, 'Frauenfeld');
                  INSERT INTO IS_PLZ_GEBEINGANG VALUES (1, 7, 5);");

            var finder = connection.PositionFinder[6003];
            // SelectStatement1 takes no arguments and pairs the zip 8500 with the town through
            // PLZ6_VON = ORTSCHAFTSNAME_VON = 3.
            Assert.Equal("8500|Frauenfeld", Scalar("SELECT plz || '|' || ortschaft FROM (" + finder.SelectStatement1 + ")"));
            // SelectStatement2 for zip 8500 yields the street key "8500-Hauptstrasse", which joins
            // zip and street name with a dash.
            Assert.Equal("8500-Hauptstrasse", Scalar(string.Format(finder.SelectStatement2, 8500)));
            // SelectStatement3 takes the zip and the street key and lists entrance 5 with its
            // house number.
            Assert.Equal("5|12a", Scalar("SELECT FID || '|' || Hausnummer FROM (" + string.Format(finder.SelectStatement3, 8500, "8500-Hauptstrasse") + ")"));
            // GeometryStatement3 takes the entrance FID in {2}, and {0} and {1} are left null.
            Assert.Equal("POINT (5 5)", Scalar("SELECT GEOM || '' FROM (" + string.Format(finder.GeometryStatement3, null, null, 5) + ")"));
        }

        [Fact]
        public void DataModelUpdateWithTheOptionsWindowClosedStoresNeitherFilesNorForms()
        {
            var updateHelper = UpdateDataModel();

            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM ILI_Files"));
            // TB_FORMS is never created, so sqlite_master has no row for it.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name = 'TB_FORMS'"));
            // Only the seeded row with ID 4 is left; no new data model code is added.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM TB_DATAMODELCODE"));
            Assert.Contains(updateHelper.Messages, m => m.Value.StartsWith("HINWEIS: Keine Interlis-Definition"));
        }

        [Fact]
        public void DataModelUpdateReportsFilesAndLocksItCouldNotStoreAndImportsTheFormsStill()
        {
            // Without these two tables, storing the Interlis files and setting the locks both
            // fail.
            Sql("DROP TABLE ILI_Files; DROP TABLE TB_GN_CONTROL;");

            // The options window is confirmed but no model radio button is chosen.
            var updateHelper = UpdateDataModel("chBo_FormsSetLocked=True", "btn_OK");

            var messages = updateHelper.Messages.Select(m => m.Value).ToList();
            Assert.Contains(Properties.Resources.insertILI_TBM_failed_message, messages);
            Assert.Contains(Properties.Resources.insertILI_Forms_LockedFail_message, messages);
            // Importing the forms goes on after both failures and writes one TB_FORMS row.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM TB_FORMS"));
        }

        [Fact]
        public void TheHostOffersTheModuleOnlyOnEnterpriseDocumentsAndWithALicence()
        {
            // This second session gets no Oracle document; what it prints lands in the shared
            // output.
            var fileSession = new HostSession(output);
            fileSession.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            fileSession.Start(null);
            fileSession.Execute("DATAMODELUPDATE");
            // Asks for the after-import menu entry on this session.
            fileSession.Execute("DOCMENU DocumentExplorerObjects \"Menu Import Title/Menu Item Ater Task Title\"");
            fileSession.Stop();

            Assert.Contains("InterlisDocumentPlugIn: licence not available", output.ToString());
            Assert.Contains("StructureUpdatePlugIn: not available for SQLite", output.ToString());
            // "\r" is removed so the check holds with either line ending; the menu line ends right
            // after its colon, so it lists no entries.
            Assert.Contains("Menu DocumentExplorerObjects: \n", output.ToString().Replace("\r", string.Empty));
            // The same plug-in reports itself available for the Oracle identifier of this class's
            // connection.
            Assert.True(new StructureUpdatePlugIn().IsModuleAvailable(connection.Identifier));
        }

        /// <summary>
        /// The land cover of import 1: two squares side by side (lines of BOFLAECHE_GEOMETRIE),
        /// a building (ART 1) in the left one and a garden (ART 3) in the right one; parcel 1 of
        /// import 1 and parcel 2 of import 2 with their leader lines (GEOM_1), parcel 1 with an old one.
        /// </summary>
        private void ImportedLandCoverAndParcels()
        {
            // Runs the update with the options window closed, so the tables and classes used below
            // exist.
            UpdateDataModel();
            Sql(@"INSERT INTO BOFLAECHE_GEOMETRIE (FID, GEOM, LINIENART, IMPORT_ID) VALUES
                    (1, 'LINESTRING (0 0, 10 0)', 9, 1), (2, 'LINESTRING (10 0, 10 10)', 9, 1), (3, 'LINESTRING (10 10, 0 10)', 9, 1), (4, 'LINESTRING (0 10, 0 0)', 9, 1),
                    (5, 'LINESTRING (10 0, 20 0)', 9, 1), (6, 'LINESTRING (20 0, 20 10)', 9, 1), (7, 'LINESTRING (20 10, 10 10)', 9, 1);
                  INSERT INTO BOFLAECHE VALUES (1, 'POINT (5 5)', 1, 1), (2, 'POINT (15 5)', 3, 1);
                  INSERT INTO GRUNDSTUECK_TBL VALUES (1, 11, 'POINT (1 1)', 'LINESTRING (1 1, 2 2)', 1), (2, 12, 'POINT (3 3)', 'LINESTRING (3 3, 4 4)', 2);
                  INSERT INTO GRUNDSTUECK_TBL_L VALUES (50, 1, 'LINESTRING (0 0, 1 1)', 1);");
            var classes = connection.FeatureClasses;
            // The area topology ties centroids, edges and lines together, and its PolygonClass,
            // BOFLAECHE_TSUR, is left empty until the topology is initialised.
            connection.Topologies.Add(new AreaTopology(1, "BOFLAECHE", classes["BOFLAECHE"], classes["BOFLAECHE_TCEN"], classes["BOFLAECHE_TEDG"], classes["BOFLAECHE_GEOMETRIE"]) { PolygonClass = classes["BOFLAECHE_TSUR"] });
            var plugIn = new InterlisDocumentPlugIn { Document = session.Document };
            // The plug-in gets the session's document both as its property and as the sender
            // passed to OnLoad.
            plugIn.OnLoad(session.Document, EventArgs.Empty);
        }

        [Fact]
        public void AfterImportTasksBuildTheSurfacesSetTheLineKindsAndRenewTheLeaderLinesOfTheTickedImport()
        {
            ImportedLandCoverAndParcels();

            // The menu entry is shown, and WFCONTROL then ticks the import listed as "FID - NAME"
            // from ILI_IMPORT and runs the tasks.
            Assert.True(session.Execute("DOCMENU DocumentExplorerObjects \"Menu Import Title/Menu Item Ater Task Title\""));
            Assert.True(session.Execute("WFCONTROL TICK \"1 - Gemeinde A\" RunTaskButton"));

            Assert.True(connection.Topologies["BOFLAECHE"].Initialized);
            // Initialising the topology builds one surface for each square.
            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM BOFLAECHE_TSUR"));
            Assert.Equal("1:1|2:3", Scalar("SELECT group_concat(c, '|') FROM (SELECT v.FID_CENTROID || ':' || b.ART AS c FROM BOFLAECHE_TCEN v JOIN BOFLAECHE b ON b.FID = v.FID_CENTROID ORDER BY v.FID_CENTROID)"));
            Assert.Equal("1|1|1|1|0|0|0", Scalar("SELECT group_concat(LINIENART, '|') FROM (SELECT LINIENART FROM BOFLAECHE_GEOMETRIE ORDER BY FID)"));
            // Old row 50 is gone, and only parcel 1 of the ticked import 1 gets a leader line;
            // parcel 2 of import 2 gets none.
            Assert.Equal("1:1:LINESTRING (1 1, 2 2)", Scalar("SELECT group_concat(FID_PARENT || ':' || IMPORT_ID || ':' || GEOM, '|') FROM GRUNDSTUECK_TBL_L"));
            Assert.Contains("[x] 1 - Gemeinde A", output.ToString());
        }

        [Fact]
        public void AfterImportTasksRunNothingWithoutATickedImport()
        {
            ImportedLandCoverAndParcels();

            session.Execute("DOCMENU DocumentExplorerObjects \"Menu Import Title/Menu Item Ater Task Title\"");
            // RunTaskButton with nothing ticked shows a message, and OK closes it.
            session.Execute("WFCONTROL RunTaskButton OK");

            Assert.Contains("Keine Imports ausgewählt", output.ToString());
            Assert.False(connection.Topologies["BOFLAECHE"].Initialized);
            // All seven lines keep LINIENART 9, so nothing ran.
            Assert.Equal(7L, Scalar("SELECT COUNT(*) FROM BOFLAECHE_GEOMETRIE WHERE LINIENART = 9"));
        }

        [Fact]
        public void LineKindsWaitForTheLandCoverTopology()
        {
            ImportedLandCoverAndParcels();

            session.Execute("DOCMENU DocumentExplorerObjects \"Menu Import Title/Menu Item Ater Task Title\"");
            // Ticks the import together with the topology and leader line boxes, then runs.
            session.Execute("WFCONTROL TICK \"1 - Gemeinde A\" TICK \"Topologien starten\" TICK \"LS - Hilfslinie\" RunTaskButton OK");

            Assert.Contains("Topologie 'BOFLAECHE' nicht Initialisiert", output.ToString());
            Assert.Equal(7L, Scalar("SELECT COUNT(*) FROM BOFLAECHE_GEOMETRIE WHERE LINIENART = 9"));
            Assert.Equal(50L, Scalar("SELECT FID FROM GRUNDSTUECK_TBL_L"));
        }

        private void Sql(string sql)
        {
            // Runs every statement in the string in one call, straight on the database and not
            // through TBConnection.
            using (var command = new SqliteCommand(sql, connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        private object Scalar(string sql)
        {
            using (var command = new SqliteCommand(sql, connection.Database))
            {
                // Returns the first column of the first row, or null when there is none; SQLite
                // integers come back as long, which is why the asserts compare with 1L.
                return command.ExecuteScalar();
            }
        }
    }
}
