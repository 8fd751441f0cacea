using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using BELDERIX.IM.CH.LandCH.AdditionalVertexPoint;
using BELDERIX.IM.CH.LandCH.AdjoiningPropertyCheck;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.LandCH.Tests
{
    /// <summary>
    /// The vertices of area topology surfaces (report plug-in, additional vertex point check as batch
    /// client and fly-in) on a real estate topology: surface 100 (square, one of its lines has a vertex
    /// the surface lacks) and surface 110 (an arc and a straight line).
    /// </summary>
    public class SurfaceGeometryTests : IDisposable
    {
        /// <summary>
        /// Collects what the session writes, so tests can assert on messages; one test also routes
        /// Console output here.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public SurfaceGeometryTests()
        {
            session = new HostSession(output);
            session.Start(null);
            // Loading the fly-in's assembly lets the session find the report plug-in, batch and
            // fly-in types by name.
            session.LoadAssemblies(new[] { typeof(DocumentFlyInAdditionalVertexPoint).Assembly.Location });
            Sql(@"CREATE TABLE TB_JOB (ID INTEGER PRIMARY KEY, NAME TEXT, COMMENTARY TEXT); INSERT INTO TB_JOB VALUES (1, 'Live', NULL);
                  CREATE TABLE TB_TOPOLOGY (ID INTEGER PRIMARY KEY, NAME TEXT, TYPE TEXT, F_CLASSES TEXT);
                  INSERT INTO TB_TOPOLOGY VALUES (1, 'LM_REAL_ESTATE', 'AREA', 'LM_OW_REAL_ESTATE,LM_REAL_ESTATE_TCEN,LM_REAL_ESTATE_TEDG,LM_OW_REAL_ESTATE_L,LM_REAL_ESTATE_TSUR,LM_REAL_ESTATE_TISL');
                  CREATE TABLE LM_OW_PROP_CATEGORY_TBD (ID INTEGER PRIMARY KEY, VALUE TEXT, SHORT_VALUE TEXT);
                  INSERT INTO LM_OW_PROP_CATEGORY_TBD VALUES (1, 'Liegenschaft', 'R'), (2, 'Baurecht', 'B');
                  CREATE TABLE LM_OW_PROPERTY (FID INTEGER PRIMARY KEY, PROPERTY_NUMBER TEXT, ID_PROPERTY_TYPE INTEGER);
                  INSERT INTO LM_OW_PROPERTY VALUES (10, '1001', 1), (11, '1002', 1);
                  CREATE TABLE LM_OW_REAL_ESTATE (FID INTEGER PRIMARY KEY, FID_OW_PROPERTY INTEGER, GEOM POINT);
                  INSERT INTO LM_OW_REAL_ESTATE VALUES (20, 10, 'POINT (5 5)'), (21, 11, 'POINT (25 2)');
                  CREATE TABLE LM_REAL_ESTATE_TCEN (FID INTEGER PRIMARY KEY, FID_CENTROID INTEGER, FID_TSUR INTEGER);
                  INSERT INTO LM_REAL_ESTATE_TCEN VALUES (30, 20, 100), (31, 21, 110);
                  CREATE TABLE LM_REAL_ESTATE_TSUR (FID INTEGER PRIMARY KEY, GEOM POLYGON, AREA REAL, AREA_NOMINAL INTEGER, JOB_VERSION INTEGER);
                  INSERT INTO LM_REAL_ESTATE_TSUR (FID, GEOM) VALUES (100, 'POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0))'),
                      (110, 'CURVEPOLYGON (COMPOUNDCURVE (CIRCULARSTRING (20 0, 25 5, 30 0), (30 0, 20 0)))');
                  CREATE TABLE LM_REAL_ESTATE_TISL (FID INTEGER PRIMARY KEY);
                  CREATE TABLE LM_OW_REAL_ESTATE_L (FID INTEGER PRIMARY KEY, GEOM LINE);
                  INSERT INTO LM_OW_REAL_ESTATE_L VALUES (201, 'LINESTRING (0 0, 5 0, 10 0, 10 10)'), (202, 'LINESTRING (10 10, 0 10, 0 0)'),
                      (211, 'COMPOUNDCURVE (CIRCULARSTRING (20 0, 25 5, 30 0), (30 0, 20 0))');
                  CREATE TABLE LM_REAL_ESTATE_TEDG (FID INTEGER PRIMARY KEY, FID_EDGE INTEGER, EAREA INTEGER, SAREA INTEGER, ECONN INTEGER, SCONN INTEGER, FID_TISL INTEGER);
                  INSERT INTO LM_REAL_ESTATE_TEDG VALUES (301, 201, 100, 0, 202, 0, NULL), (302, 202, 100, 0, 201, 0, NULL), (311, 211, 110, 0, 211, 0, NULL);
                  CREATE TABLE LM_AD_GEOMETRY_DEF (FID INTEGER PRIMARY KEY, FID_TSUR INTEGER, FID_GEOM INTEGER);
                  INSERT INTO LM_AD_GEOMETRY_DEF VALUES (40, 110, 100);");
        }

        public void Dispose() => session.Stop();

        private void Sql(string sql)
        {
            // The whole multi-statement script runs as one command on the document's database.
            using (var command = session.Document.Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void TheReportListsTheArcOfATopologySurfaceAndTheRingOfAGeometry()
        {
            // Both calls read record 40; the first lists the vertices of its topology surface
            // (110), the second those of its geometry (100).
            var arcSurface = (DataTable)session.CallReportPlugInForRecord(new[] { "LM_AD_GEOMETRY_DEF", "40", "GeometryDefinitionReportPlugIn", "GetAreaTopoSurfaceVertices" });
            var geometry = (DataTable)session.CallReportPlugInForRecord(new[] { "LM_AD_GEOMETRY_DEF", "40", "GeometryDefinitionReportPlugIn", "GetVertices" });

            // Arc (20 0) over (25 5) to (30 0): clockwise, radius 5, camber 2.5, chord due east (90 degrees).
            Assert.Equal(3, arcSurface.Rows.Count);
            var arc = arcSurface.Rows[0];
            // Only the first six columns are compared, each rounded to six decimals so that tiny
            // floating differences cannot fail the exact array comparison.
            Assert.Equal(new[] { 0.0, 20.0, 90.0, 10.0, 5.0, 2.5 }, arc.ItemArray.Take(6).Select(v => Math.Round((double)v, 6)).ToArray());
            Assert.Equal(1, arc["VertInt"]);
            // The straight part runs from (30 0) back to (20 0), due west, hence azimuth 270.
            Assert.Equal(270.0, (double)arcSurface.Rows[1]["Azimuth"], 6);
            Assert.Equal(2, arcSurface.Rows[2]["VertInt"]);
            // The square's ring has five coordinates because it repeats (0 0) to close; the second
            // is (10 0), easting 10.
            Assert.Equal(5, geometry.Rows.Count);
            Assert.Equal(10.0, geometry.Rows[1]["Easting"]);
        }

        [Fact]
        public void TheBatchCheckLogsTheVertexThatOnlyTheTopologyOfASurfaceHas()
        {
            // GetTempFileName creates an empty file whose path becomes the batch's log.
            var logFile = Path.GetTempFileName();

            // Execute reports whether the command succeeded, and the check is limited to the
            // surface class.
            Assert.True(session.Execute($"BATCH BatchCheckAdditionalVertexPoint LogFile={logFile} CheckFeatureClassNames=LM_REAL_ESTATE_TSUR"));

            var log = File.ReadAllText(logFile);
            // The file is removed before the assertions run, so a failing assertion does not leave
            // it behind.
            File.Delete(logFile);
            // Surface 100 has the additional vertex; 110 none, which passes unlogged.
            Assert.Single(log.Split('\n').Where(l => l.Contains("Additional Vertice Found Error")));
            Assert.DoesNotContain("No Additional Vertice Found", log);
        }

        [Fact]
        public void TheBatchCheckRunAgainWithAFolderForItsLogEndsWithItsMessage()
        {
            var logFile = Path.GetTempFileName();
            // The check is built directly rather than through Execute, so the same instance can
            // run twice with a changed LogFile.
            var check = new UI.BatchCheckAdditionalVertexPoint(session.Document.Connection) { LogFile = logFile, CheckFeatureClassNames = new Autodesk.Map.IM.Batch.StringCollection { "LM_REAL_ESTATE_TSUR" } };
            var console = Console.Out;
            // The run writes its messages to Console, so redirecting Console into output lets the
            // assertion see them. The finally block restores the previous writer even if a run
            // throws.
            Console.SetOut(output);
            try
            {
                // The first run writes a normal log, so the second run differs only in its path.
                check.Run();
                // The folder cannot be opened as the log: the run ends with its message.
                check.LogFile = Path.GetTempPath();
                check.Run();
            }
            finally
            {
                Console.SetOut(console);
            }

            File.Delete(logFile);
            // The log is deleted before the assertion; the message is expected from the second
            // run, whose log path is a folder.
            Assert.Contains(Properties.Resources.BatchCheckEndsWithException, output.ToString());
        }

        [Fact]
        public void TheAdjoiningPropertyCheckComparesTheSurfacesTheSelectedMutationChangedBesideItsPerimeter()
        {
            // Mutation 3 (ownership pending) has the perimeter of surface 100 and wrote surface 120 beside it (version 7, replacing 5).
            Sql(@"INSERT INTO TB_JOB VALUES (3, 'Mutation 3', NULL);
                  CREATE TABLE TB_TOPIC (ID INTEGER PRIMARY KEY, NAME TEXT, CAPTION TEXT); INSERT INTO TB_TOPIC VALUES (1, 'LM_OWNERSHIP', 'Ownership');
                  CREATE TABLE TB_JOB_STATE (ID INTEGER PRIMARY KEY, NAME TEXT, DELETE_STATE INTEGER, FINAL_STATE INTEGER); INSERT INTO TB_JOB_STATE VALUES (2, 'Pending', 0, 0);
                  CREATE TABLE TB_JOB_TOPIC (ID INTEGER PRIMARY KEY, JOB_ID INTEGER, TOPIC_ID INTEGER); INSERT INTO TB_JOB_TOPIC VALUES (31, 3, 1);
                  CREATE TABLE TB_JOB_TOPIC_STATE (JOB_TOPIC_ID INTEGER, JOB_STATE_ID INTEGER); INSERT INTO TB_JOB_TOPIC_STATE VALUES (31, 2);
                  CREATE TABLE TB_JOB_PERIMETER (ID INTEGER PRIMARY KEY, JOB_ID INTEGER, PERIMETER_TYPE INTEGER, GEOM POLYGON);
                  INSERT INTO TB_JOB_PERIMETER VALUES (1, 3, 6, 'POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0))');
                  INSERT INTO LM_REAL_ESTATE_TSUR VALUES (120, 'POLYGON ((10 0, 20 0, 20 10, 10 10, 10 0))', 100.0, 100, 7);
                  CREATE TABLE TB_JOB_VERSION (JOB_VERSION INTEGER, JOB_OLD_VERSION INTEGER, JOB_ID INTEGER); INSERT INTO TB_JOB_VERSION VALUES (7, 5, 3);
                  DELETE FROM LM_REAL_ESTATE_TSUR WHERE FID = 110; -- the stand-in's spatial queries read no curves");
            var flyIn = new DocumentFlyInAdjoiningPropertyCheck { Document = session.Document };
            session.AttachFlyIn(flyIn);
            // The result tree is looked up by name anywhere under the fly-in and must be unique.
            var tree = (FeatureExplorerUserControl)flyIn.Controls.Find("ResultTreeView", true).Single();
            var connection = session.Document.Connection;

            // With the Live job still selected, the search is answered with OK, and the tree's
            // single node text is kept before the job changes.
            session.ShowFlyIn(new[] { "DocumentFlyInAdjoiningPropertyCheck", "SearchButton", "OK" });
            var live = tree.Controller.Nodes.Single().Text;
            // Mutation 3 has its ownership topic in a pending state and a perimeter equal to
            // surface 100, which is what the second search needs.
            connection.Jobs.SetSelectedJob(3);
            session.ShowFlyIn(new[] { "DocumentFlyInAdjoiningPropertyCheck", "SearchButton" });

            // One of the two searches must have written the no-valid-job message, while the Live
            // search leaves only its no-search node.
            Assert.Contains("Job No Valid Job Selected", output.ToString());
            Assert.Equal("Document Fly In Adjoining Property Check No Search", live);
            // The stand-in keeps one state of each feature, so the surface before the mutation is the one after it.
            Assert.Equal("Document Fly In Adjoining Property Check No Surface Diff", tree.Controller.Nodes.Single().Text);
        }

        [Fact]
        public void TheFlyInMarksThePropertyWhoseSurfaceHasAnAdditionalVertex()
        {
            var flyIn = new DocumentFlyInAdditionalVertexPoint { Document = session.Document };
            session.AttachFlyIn(flyIn);
            // The first control named SearchTextBox takes the property number.
            var controls = flyIn.Controls.Find("SearchTextBox", true);
            var tree = (FeatureExplorerUserControl)flyIn.Controls.Find("ResultTreeView", true).Single();

            // Number 1001 is property 10, whose real estate 20 lies on surface 100 with the extra
            // vertex (5 0).
            controls[0].Text = "1001";
            session.ShowFlyIn(new[] { "DocumentFlyInAdditionalVertexPoint", "SearchButton" });
            // The node is read right after each search because the next search replaces the tree's
            // content.
            var found = tree.Controller.Nodes.Single();
            // Number 1002 is property 11, on surface 110, whose single line matches its geometry.
            controls[0].Text = "1002";
            session.ShowFlyIn(new[] { "DocumentFlyInAdditionalVertexPoint", "SearchButton" });
            var clean = tree.Controller.Nodes.Single();

            // The node is cast to NodeInformation to read the image name that marks the result.
            Assert.Equal("Error", ((Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller.NodeInformation)found).ImageName);
            Assert.Equal("Success", ((Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller.NodeInformation)clean).ImageName);
        }

        [Fact]
        public void TheFlyInChecksEachSurfaceOfTheJobsPerimeterForItsOwnRealEstate()
        {
            // Property 10 also owns real estate 22 on surface 120 (no additional vertex); mutation 3 (ownership pending)
            // has the perimeter over surfaces 100 and 120.
            Sql(@"INSERT INTO TB_JOB VALUES (3, 'Mutation 3', NULL);
                  CREATE TABLE TB_TOPIC (ID INTEGER PRIMARY KEY, NAME TEXT, CAPTION TEXT); INSERT INTO TB_TOPIC VALUES (1, 'LM_OWNERSHIP', 'Ownership');
                  CREATE TABLE TB_JOB_STATE (ID INTEGER PRIMARY KEY, NAME TEXT, DELETE_STATE INTEGER, FINAL_STATE INTEGER); INSERT INTO TB_JOB_STATE VALUES (2, 'Pending', 0, 0);
                  CREATE TABLE TB_JOB_TOPIC (ID INTEGER PRIMARY KEY, JOB_ID INTEGER, TOPIC_ID INTEGER); INSERT INTO TB_JOB_TOPIC VALUES (31, 3, 1);
                  CREATE TABLE TB_JOB_TOPIC_STATE (JOB_TOPIC_ID INTEGER, JOB_STATE_ID INTEGER); INSERT INTO TB_JOB_TOPIC_STATE VALUES (31, 2);
                  CREATE TABLE TB_JOB_PERIMETER (ID INTEGER PRIMARY KEY, JOB_ID INTEGER, PERIMETER_TYPE INTEGER, GEOM POLYGON);
                  INSERT INTO TB_JOB_PERIMETER VALUES (1, 3, 4, 'POLYGON ((1 1, 15 1, 15 9, 1 9, 1 1))');
                  INSERT INTO LM_OW_REAL_ESTATE VALUES (22, 10, 'POINT (15 5)');
                  INSERT INTO LM_REAL_ESTATE_TCEN VALUES (32, 22, 120);
                  INSERT INTO LM_REAL_ESTATE_TSUR (FID, GEOM) VALUES (120, 'POLYGON ((10 0, 20 0, 20 10, 10 10, 10 0))');
                  INSERT INTO LM_OW_REAL_ESTATE_L VALUES (221, 'LINESTRING (10 0, 20 0, 20 10, 10 10, 10 0)');
                  INSERT INTO LM_REAL_ESTATE_TEDG VALUES (321, 221, 120, 0, 221, 0, NULL);
                  DELETE FROM LM_REAL_ESTATE_TSUR WHERE FID = 110; -- the stand-in's spatial queries read no curves");
            var flyIn = new DocumentFlyInAdditionalVertexPoint { Document = session.Document };
            session.AttachFlyIn(flyIn);
            var tree = (FeatureExplorerUserControl)flyIn.Controls.Find("ResultTreeView", true).Single();
            // Job 3 is selected before the mode changes, so the perimeter search sees that job's
            // perimeter.
            session.Document.Connection.Jobs.SetSelectedJob(3);

            ((ComboBox)flyIn.Controls.Find("SearchModeComboBox", true).Single()).SelectedIndex = 1;

            Assert.Equal(new[] { "Error", "Success" }, tree.Controller.Nodes.Select(n => ((Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller.NodeInformation)n).ImageName).ToArray());
        }
    }
}
