/*
 * Tests the change-radius command. Each test loads the SQL resource into a new document, then runs
 * AC_COGOCHANGERADIUS with a feature FID and, optionally, a vertex index. It then drives the open
 * matrix form with MATRIX words: field=value entries, picked coordinates and $button clicks.
 * Finally it reads the stored WKT geometry back with Geometry. The form stays open across the
 * MATRIX calls of one test, so Dispose closes any form still open before the next test starts.
 */
using System;
using System.IO;
using System.Linq;
using BELDERIX.IM.CH.ConstructionTools.Commands;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.ConstructionTools.Tests
{
    /// <summary>
    /// Each test starts the host with this part loaded on a new document with the rows of
    /// Document.sql: line 1 (0,0)-(100,0)-(100,50), area 2 (a square with a square hole), point 3.
    /// </summary>
    public class ConstructionToolsTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public ConstructionToolsTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(AcCogoCommands).Assembly.Location });
            session.Start(null);
        }

        public void Dispose()
        {
            // The command keeps its form in a static field until the form closes.
            if (System.Windows.Forms.Application.OpenForms.OfType<Autodesk.Map.IM.Construct.MatrixForm>().Any())
            {
                session.Execute("MATRIX File/Close");
            }
        }

        private void LoadDocument()
        {
            // The whole script of the embedded resource runs as one command.
            // GetManifestResourceStream returns null if the resource name is not found in the test
            // assembly.
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("ConstructionTools043.sql")))
            using (var command = session.Document.Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
        }

        private string Geometry(string table, long fid)
        {
            using (var command = session.Document.Connection.Database.CreateCommand())
            {
                // Returns the GEOM column as WKT text, which the tests compare as exact strings.
                command.CommandText = $"SELECT GEOM FROM {table} WHERE FID = {fid}";
                return (string)command.ExecuteScalar();
            }
        }

        [Fact]
        public void ChangeRadiusTurnsThePickedSegmentIntoAnArcOfThatRadiusAndSavesTheLine()
        {
            LoadDocument();
            // "1,0" picks feature 1 and its segment from vertex 0, which runs from (0,0) to
            // (100,0).
            session.Execute("AC_COGOCHANGERADIUS 1,0");
            session.Execute("MATRIX \"Element|Rad=60\" $buttonCalculate");

            // With chord 100 and radius 60, the sagitta is 60 - sqrt(60² - 50²) = 60 - 33.166 =
            // 26.834. A positive radius therefore puts the arc's middle point at (50, -26.834).
            Assert.Contains("arc radius 60.000 through 50.000,-26.834", output.ToString());
            Assert.Equal("COMPOUNDCURVE (CIRCULARSTRING (0 0, 50 -26.833752096446, 100 0), (100 0, 100 50))", Geometry("GB_LINE", 1));
        }

        [Fact]
        public void ASavedArcCanBeChangedAgainAndStraightened()
        {
            LoadDocument();
            session.Execute("AC_COGOCHANGERADIUS 1,0");
            // For Rad=-80 the sagitta is 80 - sqrt(6400 - 2500) = 17.550, and the negative sign
            // puts the middle point at +17.550. This second calculation acts on the arc that was
            // already saved.
            session.Execute("MATRIX \"Element|Rad=60\" $buttonCalculate \"Element|Rad=-80\" $buttonCalculate");
            Assert.Equal("COMPOUNDCURVE (CIRCULARSTRING (0 0, 50 17.550020016016, 100 0), (100 0, 100 50))", Geometry("GB_LINE", 1));

            // A radius of 0 turns the arc back into a straight segment, giving the original line
            // string.
            session.Execute("MATRIX \"Element|Rad=0\" $buttonCalculate");
            Assert.Equal("LINESTRING (0 0, 100 0, 100 50)", Geometry("GB_LINE", 1));
        }

        [Fact]
        public void APickedMiddlePointMakesTheArcThroughItAndTheElementIsHighlighted()
        {
            LoadDocument();
            // Vertex 1 picks the segment from (100,0) to (100,50). "Mid|" followed by 150,25 gives
            // a third point, so the arc passes through all three: its centre is (125,25) and its
            // radius 25.
            session.Execute("AC_COGOCHANGERADIUS 1,1");
            session.Execute("MATRIX \"Element|\" \"Mid|\" 150,25 $buttonCalculate");

            Assert.Contains("Highlighted FIDs: 1", output.ToString());
            Assert.Equal("COMPOUNDCURVE ((0 0, 100 0), CIRCULARSTRING (100 0, 150 25, 100 50))", Geometry("GB_LINE", 1));
        }

        [Fact]
        public void AnEdgeOfAHoleIsChangedInThatHoleOnly()
        {
            LoadDocument();
            // Vertex 7: the outline's five vertices, then vertex 2 of the hole, (60,60)-(40,60).
            session.Execute("AC_COGOCHANGERADIUS 2,7");
            // The chord from (60,60) to (40,60) is 20 long, so the sagitta is 15 - sqrt(225 - 100)
            // = 3.820 and the middle point is (50, 63.820).
            session.Execute("MATRIX \"Element|Rad=15\" $buttonCalculate");

            Assert.Equal("CURVEPOLYGON ((0 0, 100 0, 100 100, 0 100, 0 0), COMPOUNDCURVE ((40 40, 60 40, 60 60), CIRCULARSTRING (60 60, 50 63.8196601125011, 40 60), (40 60, 40 40)))",
                Geometry("GB_AREA", 2));
            Assert.EndsWith("Point #: Easting 60.000, Northing 60.000" + Environment.NewLine + "  Point #: Easting 40.000, Northing 60.000" + Environment.NewLine
                + "  Mid: Easting 50.000, Northing 63.820" + Environment.NewLine, output.ToString());
        }

        [Fact]
        public void ARadiusTooSmallForTheSegmentChangesNothing()
        {
            LoadDocument();
            session.Execute("AC_COGOCHANGERADIUS 1,0");
            // A radius of 40 is less than the half chord of 50, so no arc can span the segment and
            // the line stays unchanged.
            session.Execute("MATRIX \"Element|Rad=40\" $buttonCalculate");

            Assert.DoesNotContain("arc radius", output.ToString());
            Assert.Equal("LINESTRING (0 0, 100 0, 100 50)", Geometry("GB_LINE", 1));
        }

        [Fact]
        public void APointFeatureIsRefused()
        {
            LoadDocument();
            // No vertex is given, and the point feature has no segment, so the command refuses it.
            session.Execute("AC_COGOCHANGERADIUS 3");

            Assert.Contains("Geometry type not supported.", output.ToString());
        }

        [Fact]
        public void AnUnsavedEditIsNotSavedOntoAPointFeaturePickedWithNew()
        {
            LoadDocument();
            session.Execute("AC_COGOCHANGERADIUS 1,0");
            // While the Rad=60 edit is still pending, $buttonNew picks point feature 3. The later
            // FEATURE listing must show the point unchanged at POINT (5 5).
            session.Execute("MATRIX \"Element|Rad=60\" $buttonNew 3 $buttonCalculate");

            session.Execute("FEATURE GB_POINT 3");

            Assert.Contains("Geometry type not supported.", output.ToString());
            Assert.EndsWith("GEOM = POINT (5 5)" + Environment.NewLine, output.ToString());
        }

        [Fact]
        public void WithoutTheCogoDataModelTheCommandOpensNoForm()
        {
            // LoadDocument is not called, so the document lacks what the command checks for: it
            // reports the missing extension and opens no matrix form.
            session.Execute("AC_COGOCHANGERADIUS 1,0");

            Assert.Contains("The industry model does not have a Geometry Construction Tools extension.", output.ToString());
            Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<Autodesk.Map.IM.Construct.MatrixForm>());
        }

        [Fact]
        public void TheDocumentPlugInQueuesTheRibbonPanel()
        {
            // The ribbon command is written during host start in the constructor, so no step of
            // the test itself is needed.
            Assert.Contains("Command: AcRibbon_CustomCogos", output.ToString());
        }
    }
}
