/*
 * Drives the building workflows through a host session by text commands, as a user would. WORKFLOW
 * starts a workflow, WFBUTTON presses a form button, WFMENU runs a tree menu item with its answers
 * and picks, and RESULTACTION runs a check-result action. The constructor gives each test a new
 * session with the assemblies loaded and the SQLite tables filled, and Dispose closes the open
 * forms and stops it. Results are read from the tree view as indented text, from the database
 * through Sql and Scalar, and from the host's messages in output.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.ObjectWorkflows.Nodes;
using BELDERIX.IM.API.ObjectWorkflows.Views;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.API.ObjectWorkflows.Tests
{
    /// <summary>
    /// The object workflow of a module (<see cref="BuildingWorkflows"/>) started from the host on a
    /// document of buildings (1 with entrances 101 and 102, 2 with insurance 201), an unlinked
    /// entrance 103 and a label class.
    /// </summary>
    public class ObjectWorkflowTests : IDisposable
    {
        /// <summary>
        /// The host's reports, such as answered message boxes and opened windows, are written here
        /// for the tests to search.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public ObjectWorkflowTests()
        {
            session = new HostSession(output);
            // The workflow library and the assembly holding BuildingWorkflows are loaded before
            // Start.
            session.LoadAssemblies(new[] { typeof(WorkflowForm).Assembly.Location, typeof(BuildingWorkflows).Assembly.Location });
            session.Start(null);
            // The highest FID across all tables is insurance 201, so records created later get 202
            // onwards; entrance 102 has no number and entrance 103 no building.
            Sql(@"CREATE TABLE LM_BU_INSURANCE (FID INTEGER PRIMARY KEY, POLICY TEXT);
                  CREATE TABLE LM_BU_BUILDING (FID INTEGER PRIMARY KEY, GEOM POLYGON, NAME TEXT, FID_INSURANCE INTEGER REFERENCES LM_BU_INSURANCE(FID));
                  CREATE TABLE LM_BU_ENTRANCE (FID INTEGER PRIMARY KEY, GEOM POINT, NUMBER TEXT, FID_BUILDING INTEGER REFERENCES LM_BU_BUILDING(FID));
                  CREATE TABLE LM_BU_BUILDING_TX (FID INTEGER PRIMARY KEY, GEOM LABEL, ORIENTATION REAL, FID_PARENT INTEGER REFERENCES LM_BU_BUILDING(FID));
                  INSERT INTO LM_BU_INSURANCE VALUES (201, 'P-1');
                  INSERT INTO LM_BU_BUILDING VALUES (1, NULL, 'School', NULL), (2, NULL, 'Hall', 201);
                  INSERT INTO LM_BU_ENTRANCE VALUES (101, 'POINT (1 1)', '1a', 1), (102, 'POINT (2 2)', NULL, 1), (103, 'POINT (3 3)', '7', NULL);");
        }

        public void Dispose()
        {
            // Forms opened by the workflow are disposed before the session stops.
            Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Dispose());
            session.Stop();
        }

        [Fact]
        public void StartingTheWorkflowShowsTheStructureAndSelectingAnObjectShowsItsRelatedFeatures()
        {
            Assert.True(session.Execute("WORKFLOW wfBuilding"));
            // Before any object is picked, the tree shows only the class nodes, indented two
            // spaces per level.
            Assert.Equal(new[] { "LM_BU_BUILDING", "  LM_BU_ENTRANCE", "  LM_BU_INSURANCE", "  LM_BU_BUILDING_TX" }, Tree());

            // Picking building 2 adds its FID under the root and its linked records under each
            // class: insurance 201, no entrances.
            session.Execute("WFBUTTON selObjBtn 2");
            Assert.Equal(new[] { "LM_BU_BUILDING", "  FID: 2", "    LM_BU_ENTRANCE", "    LM_BU_INSURANCE", "      FID: 201", "    LM_BU_BUILDING_TX" }, Tree());

            // Picking an entrance shows the building it belongs to.
            session.Execute("WFBUTTON selObjBtn 102");
            // Both entrances of building 1 are listed, not only the one picked.
            Assert.Equal(new[] { "LM_BU_BUILDING", "  FID: 1", "    LM_BU_ENTRANCE", "      FID: 101", "      FID: 102", "    LM_BU_INSURANCE", "    LM_BU_BUILDING_TX" }, Tree());

            session.Execute("WFBUTTON resetBtn");
            // Reset brings the tree back to the four class lines.
            Assert.Equal(4, Tree().Length);
        }

        [Fact]
        public void PickingAnObjectWithoutParentOrOutsideTheStructureIsReported()
        {
            // LM_OTHER belongs to no node of the workflow.
            Sql("CREATE TABLE LM_OTHER (FID INTEGER PRIMARY KEY); INSERT INTO LM_OTHER VALUES (900);");
            session.Execute("WORKFLOW wfBuilding");

            // Entrance 103 has no building, so no object can be found above it.
            session.Execute("WFBUTTON selObjBtn 103");
            Assert.Contains("Message \"Select Object\": Feature Has No Relation -> OK", output.ToString());
            session.Execute("WFBUTTON selObjBtn 900");
            Assert.Contains("Message \"Select Object\": Wrong Selected Feature -> OK", output.ToString());
            // After both refusals the tree is unchanged.
            Assert.Equal(4, Tree().Length);
        }

        [Fact]
        public void CreatingARecordOfAParentIsChildClassLinksItToTheObject()
        {
            session.Execute("WORKFLOW wfBuilding");
            session.Execute("WFBUTTON selObjBtn 1");

            // The new insurance gets FID 202 and is written into the building's FID_INSURANCE,
            // because the building holds the key.
            session.Execute("WFMENU \"LM_BU_BUILDING/FID: 1/LM_BU_INSURANCE\" create");

            Assert.Equal(202L, Scalar("SELECT FID_INSURANCE FROM LM_BU_BUILDING WHERE FID = 1"));
            Assert.Contains("      FID: 202", Tree());
            // The building holds one insurance only, so a second one cannot be created.
            session.Execute("WFMENU \"LM_BU_BUILDING/FID: 1/LM_BU_INSURANCE\" create");
            Assert.Contains("Menu item create of LM_BU_BUILDING/FID: 1/LM_BU_INSURANCE is disabled.", output.ToString());
        }

        [Fact]
        public void DigitizingEntrancesInsertsThemBelowTheObject()
        {
            session.Execute("WORKFLOW wfBuilding");
            session.Execute("WFBUTTON selObjBtn 2");

            // Spaces separate the picked points, and each point becomes one entrance.
            session.Execute("WFMENU \"LM_BU_BUILDING/FID: 2/LM_BU_ENTRANCE\" digitize 5,5 6.5,6");

            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM LM_BU_ENTRANCE WHERE FID_BUILDING = 2 AND GEOM IN ('POINT (5 5)', 'POINT (6.5 6)')"));
            // The new entrances take the next FIDs of the document's one sequence (insurance 201 is the highest).
            Assert.Equal(new[] { "      FID: 202", "      FID: 203" }, Tree().SkipWhile(l => l != "    LM_BU_ENTRANCE").Skip(1).TakeWhile(l => l.StartsWith("      ")));
        }

        [Fact]
        public void DeletingAFeatureAsksFirst()
        {
            session.Execute("WORKFLOW wfBuilding");
            session.Execute("WFBUTTON selObjBtn 1");

            // The last word answers the confirmation; No leaves the record in place.
            session.Execute("WFMENU \"LM_BU_BUILDING/FID: 1/LM_BU_ENTRANCE/FID: 101\" delete No");
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM LM_BU_ENTRANCE WHERE FID = 101"));

            session.Execute("WFMENU \"LM_BU_BUILDING/FID: 1/LM_BU_ENTRANCE/FID: 101\" delete Yes");
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM LM_BU_ENTRANCE WHERE FID = 101"));
            Assert.DoesNotContain("      FID: 101", Tree());
        }

        [Fact]
        public void RemovingUnlinksAFeatureAndAddingLinksAPickedOne()
        {
            session.Execute("WORKFLOW wfBuilding");
            session.Execute("WFBUTTON selObjBtn 1");

            // Remove clears the key of 102, and add links the unlinked entrance 103 to building 1.
            session.Execute("WFMENU \"LM_BU_BUILDING/FID: 1/LM_BU_ENTRANCE/FID: 102\" remove");
            session.Execute("WFMENU \"LM_BU_BUILDING/FID: 1/LM_BU_ENTRANCE\" add 103");

            Assert.Equal(DBNull.Value, Scalar("SELECT FID_BUILDING FROM LM_BU_ENTRANCE WHERE FID = 102"));
            Assert.Equal(1L, Scalar("SELECT FID_BUILDING FROM LM_BU_ENTRANCE WHERE FID = 103"));
            // The point geometries are read and written back as they were.
            Assert.Equal("POINT (2 2)|POINT (3 3)", Scalar("SELECT group_concat(GEOM, '|') FROM LM_BU_ENTRANCE WHERE FID IN (102, 103)"));
            // Only 101 and 103 remain below building 1.
            Assert.Equal(new[] { "      FID: 101", "      FID: 103" }, Tree().Where(l => l.StartsWith("      FID: 10")));
        }

        [Fact]
        public void RemovingAHydrantUnlinksItFromTheBuilding()
        {
            // The hydrant is split into an attribute table and a geometry table keyed by FID_ATTR;
            // here it has no geometry row.
            Sql(@"CREATE TABLE WA_HYDRANT (FID INTEGER PRIMARY KEY, NAME TEXT, FID_BUILDING INTEGER REFERENCES LM_BU_BUILDING(FID));
                  CREATE TABLE WA_HYDRANT_G (FID INTEGER PRIMARY KEY, GEOM POINT, FID_ATTR INTEGER REFERENCES WA_HYDRANT(FID));
                  INSERT INTO WA_HYDRANT VALUES (701, 'H1', 1);");
            session.Execute("WORKFLOW wfHydrants");
            session.Execute("WFBUTTON selObjBtn 1");

            session.Execute("WFMENU \"LM_BU_BUILDING/FID: 1/WA_HYDRANT/FID: 701\" remove");

            Assert.Equal(DBNull.Value, Scalar("SELECT FID_BUILDING FROM WA_HYDRANT WHERE FID = 701"));
        }

        [Fact]
        public void DeletingAHydrantRebuildsItsBuilding()
        {
            Sql(@"CREATE TABLE WA_HYDRANT (FID INTEGER PRIMARY KEY, NAME TEXT, FID_BUILDING INTEGER REFERENCES LM_BU_BUILDING(FID));
                  CREATE TABLE WA_HYDRANT_G (FID INTEGER PRIMARY KEY, GEOM POINT, FID_ATTR INTEGER REFERENCES WA_HYDRANT(FID));
                  INSERT INTO WA_HYDRANT VALUES (701, 'H1', 1); INSERT INTO WA_HYDRANT_G VALUES (801, 'POINT (1 1)', 701);");
            session.Execute("WORKFLOW wfHydrants");
            session.Execute("WFBUTTON selObjBtn 1");

            // On failure, the collected output becomes the assertion message.
            Assert.True(session.Execute("WFMENU \"LM_BU_BUILDING/FID: 1/WA_HYDRANT/FID: 701\" delete Yes"), output.ToString());

            // After the delete, the hydrant node is rebuilt empty below building 1.
            Assert.Equal(new[] { "LM_BU_BUILDING", "  FID: 1", "    WA_HYDRANT" }, Tree());
        }

        [Fact]
        public void CheckingTheObjectListsTheFindingsAndWritesTheirReport()
        {
            // A GUID in the name gives each run its own file in the temp folder.
            var report = Path.Combine(Path.GetTempPath(), $"h022-report-{Guid.NewGuid():N}.txt");
            session.Execute("WORKFLOW wfBuilding");
            session.Execute("WFBUTTON selObjBtn 2");
            session.Execute("WFBUTTON checkBtn");
            // Building 2 has no entrances, so the check finds nothing.
            Assert.Contains("Message \"Check Object\": No Errors Found -> OK", output.ToString());

            session.Execute("WFBUTTON selObjBtn 1");
            session.Execute("WFBUTTON checkBtn");
            // Carriage returns are removed so the newline-only expected text matches either line
            // ending.
            Assert.Contains("Window \"Check results\" opened\n  Object Check Results\n    Entrance without number\n      LM_BU_ENTRANCE FID: 102", output.ToString().Replace("\r", ""));

            session.Execute($"RESULTACTION FEATURE_CHECKER_CREATE_REPORT {report}");
            var lines = File.ReadAllLines(report);
            File.Delete(report);
            // The first report line is skipped; the rest is a header, the column line, one
            // tab-separated row per finding and a closing empty line.
            Assert.Equal(new[] { "Report Check Header", "FID:\tFeature Class:", "102\tLM_BU_ENTRANCE", "" }, lines.Skip(1));
        }

        [Fact]
        public void CreatingALabelPlacesItAtThePickedPointAndOrientation()
        {
            var labels = session.Document.Connection.FeatureClasses["LM_BU_BUILDING_TX"];
            // Label definition 7 becomes the menu item lbldef7.
            labels.LabelDefinitions.Add(new LabelDef(labels, 7, "Name", true, true));
            session.Execute("WORKFLOW wfBuilding");
            session.Execute("WFBUTTON selObjBtn 1");

            // The label goes at 10,20, and the angle 30 is expected to be stored as ORIENTATION
            // 60.0.
            session.Execute("WFMENU \"LM_BU_BUILDING/FID: 1/LM_BU_BUILDING_TX\" lbldef7 10,20 30");

            Assert.Equal("1|POINT (10 20)|60.0", Scalar("SELECT FID_PARENT || '|' || GEOM || '|' || ORIENTATION FROM LM_BU_BUILDING_TX"));
            // The label takes FID 202, the next after 201.
            Assert.Contains("      FID: 202", Tree().SkipWhile(l => l != "    LM_BU_BUILDING_TX"));
        }

        [Fact]
        public void PickingAPartShowsItsCompoundObjectAndDigitizedPartsJoinIt()
        {
            // Surface 501 is a compound feature whose only part, 601, sits in LM_SO_SURFACE_PART
            // keyed by FID_PARENT.
            Sql(@"CREATE TABLE LM_SO_SINGLE_OBJECT (FID INTEGER PRIMARY KEY, GEOM POINT);
                  CREATE TABLE LM_SO_SURFACE (FID INTEGER PRIMARY KEY, GEOM COMPOUNDAREAFEATURE, FID_SO_SINGLE_OBJECT INTEGER REFERENCES LM_SO_SINGLE_OBJECT(FID));
                  CREATE TABLE LM_SO_SURFACE_PART (FID INTEGER PRIMARY KEY, GEOM POLYGON, FID_PARENT INTEGER REFERENCES LM_SO_SURFACE(FID));
                  INSERT INTO LM_SO_SINGLE_OBJECT VALUES (401, NULL);
                  INSERT INTO LM_SO_SURFACE VALUES (501, NULL, 401);
                  INSERT INTO LM_SO_SURFACE_PART VALUES (601, NULL, 501);");
            session.Execute("WORKFLOW wfSingleObject");

            // Picking part 601 opens its surface 501 and single object 401.
            session.Execute("WFBUTTON selObjBtn 601");
            // Semicolons separate the vertices of one polygon, unlike the spaces between separate
            // points in the entrance test.
            session.Execute("WFMENU \"LM_SO_SINGLE_OBJECT/FID: 401/LM_SO_SURFACE/FID: 501/LM_SO_SURFACE_PART\" digitize 0,0;4,0;4,3");

            // The new part takes FID 602, the next after 601, and joins surface 501.
            Assert.Equal("501|POLYGON ((0 0, 4 0, 4 3))", Scalar("SELECT FID_PARENT || '|' || GEOM FROM LM_SO_SURFACE_PART WHERE FID = 602"));
            Assert.Equal(new[] { "LM_SO_SINGLE_OBJECT", "  FID: 401", "    LM_SO_SURFACE", "      FID: 501", "        LM_SO_SURFACE_PART", "          FID: 601", "          FID: 602" }, Tree());
        }

        [Fact]
        public void AClassNotModifiableInTheJobRefusesNewFeatures()
        {
            // The flag is set on the connection's class before the workflow starts.
            session.Document.Connection.FeatureClasses["LM_BU_INSURANCE"].ModifiableInSelectedJob = false;
            session.Execute("WORKFLOW wfBuilding");
            session.Execute("WFBUTTON selObjBtn 1");

            session.Execute("WFMENU \"LM_BU_BUILDING/FID: 1/LM_BU_INSURANCE\" create");

            Assert.Contains("Message \"Create Feature\": Feature Class Not Modifiable -> OK", output.ToString());
            // Only the seeded insurance 201 remains.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM LM_BU_INSURANCE"));
        }

        [Fact]
        public void HighlightingShowsTheObjectAndItsFeaturesInTheMap()
        {
            session.Execute("WORKFLOW wfBuilding");
            session.Execute("WFBUTTON selObjBtn 1");

            session.Execute("WFBUTTON highlightAllBtn");
            // Building 1 and its entrances 101 and 102 are highlighted in that order; the building
            // has no insurance.
            Assert.Equal(new[] { 1L, 101, 102 }, session.Document.Map.HighlightedFids);
            session.Execute("WFBUTTON unHighlightAllBtn");
            Assert.Empty(session.Document.Map.HighlightedFids);
        }

        [Fact]
        public void NodesTakeOnlyChildrenRelatedToThemAndMultipleDigitizingOnlyBelowAParent()
        {
            var document = session.Document;
            var classes = document.Connection.FeatureClasses;
            var building = new WfFClassNode(document, classes["LM_BU_BUILDING"], null);
            var entrance = new WfFClassNode(document, classes["LM_BU_ENTRANCE"], document.Connection.Relations["LM_BU_ENTRANCE", "FID_BUILDING", "LM_BU_BUILDING", "FID"]);

            // The root has no relation, so multiple digitizing throws.
            Assert.Throws<ApplicationException>(() => building.DigitizeMultipleFeatures = true);
            // The insurance relation joins building and insurance, not entrance, so it cannot hang
            // below the entrance node.
            Assert.Throws<ArgumentException>(() => entrance.Nodes.Add(new WfFClassNode(document, classes["LM_BU_INSURANCE"], document.Connection.Relations["LM_BU_BUILDING", "FID_INSURANCE", "LM_BU_INSURANCE", "FID"])));
            // A child without a relation is refused.
            Assert.Throws<ArgumentException>(() => building.Nodes.Add(new WfFClassNode(document, classes["LM_BU_ENTRANCE"], null)));
            building.Nodes.Add(entrance);
            // Adding a fitting node sets its ParentNode.
            Assert.Same(building, entrance.ParentNode);
        }

        private string[] Tree()
        {
            // Takes the first TreeView found depth-first below the fly-in's control.
            var tree = Descendants(session.WorkflowSupport.WorkflowExplorerFlyIn.Control).OfType<TreeView>().First();
            return Lines(tree.Nodes, "").ToArray();
        }

        /// <summary>
        /// Walks the tree pre-order, giving each node's text and then its children two spaces
        /// further in.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<string> Lines(TreeNodeCollection nodes, string indent) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { indent + n.Text }.Concat(Lines(n.Nodes, indent + "  ")));

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        private void Sql(string sql)
        {
            // Runs on the document's own connection, so the host sees the same tables.
            using (var command = new SqliteCommand(sql, session.Document.Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row; SQLite integers come back as long, hence 202L
        /// and 1L in the tests.
        /// </summary>
        private object Scalar(string sql)
        {
            using (var command = new SqliteCommand(sql, session.Document.Connection.Database))
            {
                return command.ExecuteScalar();
            }
        }
    }
}
