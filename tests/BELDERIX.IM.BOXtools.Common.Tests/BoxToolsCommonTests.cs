/*
 * Exercises the FDO helpers and the map filter inside a host session. Each test instance starts
 * the host with the helper assembly loaded, then runs the embedded Document.sql on the document's
 * database before the test body runs. GetTopobaseConnection and ConnectToFdo find or store feature
 * sources in the resource service. DrawDefaultLayer and DrawCustomLayer build layer definitions on
 * such a source and add layers to the current map. Filter turns a feature class dialog's filter,
 * or its shown FIDs, into a layer filter expression.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Gis.Map.Platform;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.BOXtools.Common.Fdo;
using Belderix.Host;
using OSGeo.MapGuide;
using Xunit;
using Filter = BELDERIX.IM.BOXtools.Common.Map.Filter;

namespace BELDERIX.IM.BOXtools.Common.Tests
{
    /// <summary>
    /// Each test opens a new drawing and in-memory document with the classes of Document.sql in the
    /// host, and calls the part as 059 and 061 do: connect, then draw layers, filtered by a form.
    /// </summary>
    public class BoxToolsCommonTests
    {
        /// <summary>
        /// The host writes its output into this writer; no test here reads it.
        /// </summary>
        private readonly HostSession session = new HostSession(new StringWriter());

        public BoxToolsCommonTests()
        {
            // The order is load, start, then run the schema script: the script runs on
            // session.Document's connection, which the tests read only after Start.
            session.LoadAssemblies(new[] { typeof(FdoTools).Assembly.Location });
            session.Start(null);
            // Document.sql is a resource embedded in this test assembly. If the name does not
            // match, the stream is null and the StreamReader constructor throws, so every test in
            // the class fails in setup.
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
        }

        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// A static property read again on each use, casting the service factory's result to the
        /// resource service.
        /// </summary>
        private static MgResourceService Resources => (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);

        /// <summary>
        /// Reads a stored resource back as XML, so tests can check what the helpers wrote, such as
        /// the Provider and LongTransaction elements.
        /// </summary>
        private static XElement Content(MgResourceIdentifier id) => XElement.Parse(Resources.GetResourceContent(id).ToString());

        /// <summary>The callers' Connect: the stored source is found again, else a new one is stored.</summary>
        private MgResourceIdentifier Connect() => FdoTools.GetTopobaseConnection(Connection) ?? FdoTools.ConnectToFdo(Connection);

        [Fact]
        public void ConnectStoresTheDocumentsFeatureSourceOnceAndFindsItAgain()
        {
            // The repository starts with no stored source matching the document, so the first
            // Connect has to store one.
            Assert.Null(FdoTools.GetTopobaseConnection(Connection));
            // Selecting job 7 is what makes the stored source carry LongTransaction 7, which is
            // checked below.
            Connection.Jobs.Selected = new Autodesk.Map.IM.Data.Jobs3.Job(7);

            // The lookup returns null, so ConnectToFdo stores the source under the first free
            // name, Topobase_1.
            var first = Connect();

            Assert.Equal("Library://Topobase_1.FeatureSource", first.ToString());
            var source = Content(first);
            Assert.Equal("Autodesk.Topobase.SQLite.FeatureProvider", (string)source.Element("Provider"));
            Assert.Equal("7", (string)source.Element("LongTransaction"));
            // The second Connect finds the stored source and returns the same identifier instead
            // of storing a Topobase_2.
            Assert.Equal(first.ToString(), Connect().ToString());
        }

        [Fact]
        public void OnlyATopobaseSourceOfTheSameStoreIsTakenAndNewSourcesGetFreeNames()
        {
            // Two sources are stored beforehand that must not match. Topobase_1 has the right
            // provider but DataStore set to OTHER; Topobase_2 has another provider.
            var other = new MgResourceIdentifier("Library://Topobase_1.FeatureSource");
            // Each connection parameter becomes a Parameter element. DataStore gets OTHER and
            // every other value is lowercased, so the later match also covers case-insensitive
            // comparison.
            var parameters = string.Join("", Connection.FdoConnectionParameters.Select(p => $"<Parameter><Name>{p.Key}</Name><Value>{(p.Key == "DataStore" ? "OTHER" : p.Value.ToLower())}</Value></Parameter>"));
            Resources.SetResource(other, new MgByteReader($"<FeatureSource><Provider>Autodesk.Topobase.SQLite.FeatureProvider</Provider>{parameters}</FeatureSource>", "text/xml"), null);
            var sdf = new MgResourceIdentifier("Library://Topobase_2.FeatureSource");
            Resources.SetResource(sdf, new MgByteReader("<FeatureSource><Provider>OSGeo.SDF</Provider></FeatureSource>", "text/xml"), null);

            Assert.Null(FdoTools.GetTopobaseConnection(Connection));
            // With Topobase_1 and Topobase_2 taken, the new source gets the next free name,
            // Topobase_3.
            Assert.Equal("Library://Topobase_3.FeatureSource", FdoTools.ConnectToFdo(Connection).ToString());

            // The case of the values does not matter.
            Resources.SetResource(other, new MgByteReader(Content(other).ToString().Replace("OTHER", Connection.DocumentName.ToLower()), "text/xml"), null);
            // Once DataStore names this document in lowercase, the lookup returns Topobase_1, even
            // though Topobase_3 was also stored for this document.
            Assert.Equal(other.ToString(), FdoTools.GetTopobaseConnection(Connection).ToString());
        }

        [Fact]
        public void DrawDefaultLayerPutsAFilteredLayerOfTheClassOnTopOfTheMap()
        {
            var fdoConn = Connect();
            var pipe = Connection.FeatureClasses["WA_PIPE"];

            // The same class and name are drawn twice. The second layer gets suffix 1 on both its
            // layer name and its definition, and has no filter.
            var layer = FdoTools.DrawDefaultLayer(pipe, fdoConn, "FID = 5", "Pipes/Main");
            var again = FdoTools.DrawDefaultLayer(pipe, fdoConn, null, "Pipes/Main");

            var layers = AcMapMap.GetCurrentMap().GetLayers();
            // The later layer comes first in GetLayers: each new layer is placed on top.
            Assert.Equal(new MgLayerBase[] { again, layer }, layers);
            // The slash in Pipes/Main becomes an underscore in the layer name.
            Assert.Equal(new[] { "Pipes_Main1", "Pipes_Main" }, layers.Select(l => l.Name));
            Assert.Equal("WA_PIPE", layer.GetFeatureClassName());
            Assert.Equal("FID = 5", layer.GetFilter());
            Assert.Equal("Library://WA_PIPE.LayerDefinition", layer.GetLayerDefinition().ToString());
            Assert.Equal("Library://WA_PIPE1.LayerDefinition", again.GetLayerDefinition().ToString());
            // The layer definition holds exactly one ResourceId, and it points at the feature
            // source from Connect.
            Assert.Equal(fdoConn.ToString(), (string)Content(layer.GetLayerDefinition()).Descendants("ResourceId").Single());
        }

        [Fact]
        public void DrawCustomLayerDrawsWithTheSymbolInTheColourGiven()
        {
            var fdoConn = Connect();
            var symbol = XElement.Parse("<SymbolInstance><SimpleSymbolDefinition /><ParameterOverrides><Override><ParameterIdentifier>COLOR</ParameterIdentifier><ParameterValue>FF00FF00</ParameterValue></Override></ParameterOverrides></SymbolInstance>");

            // Color.Red is written as ARGB hex, FFFF0000. Color.Transparent keeps the symbol's own
            // FF00FF00. The raster class takes the grid path.
            var red = FdoTools.DrawCustomLayer(Connection.FeatureClasses["WA_PIPE"], fdoConn, string.Empty, "Red", symbol, Color.Red);
            var own = FdoTools.DrawCustomLayer(Connection.FeatureClasses["WA_PIPE"], fdoConn, string.Empty, "Own", symbol, Color.Transparent);
            var grid = FdoTools.DrawCustomLayer(Connection.FeatureClasses["BG_RASTER"], fdoConn, string.Empty, "Raster", symbol, Color.FromArgb(0x7F, 0x12, 0x34, 0x56));

            Assert.Equal("FFFF0000", (string)Content(red.GetLayerDefinition()).Descendants("ParameterValue").Single());
            Assert.Equal("FF00FF00", (string)Content(own.GetLayerDefinition()).Descendants("ParameterValue").Single());
            // A grid takes the colour without its alpha into its symbol's parameter.
            Assert.Equal("00123456", (string)Content(grid.GetLayerDefinition()).Descendants("ParameterValueDictionary").Single().Element("ParameterValue"));
            // After the three calls the caller's symbol element still holds FF00FF00, so the red
            // colour was not written into it.
            Assert.Equal("FF00FF00", (string)symbol.Descendants("ParameterValue").Single());
        }

        [Fact]
        public void GroupNamesAreMadeUnique()
        {
            // Inserting a group named Water makes that name taken; Gas is still free and comes
            // back unchanged.
            AcMapMap.GetCurrentMap().GetLayerGroups().Insert(0, new MgLayerGroup("Water"));

            Assert.Equal("Water1", FdoTools.GetUniqueGroupName("Water"));
            Assert.Equal("Gas", FdoTools.GetUniqueGroupName("Gas"));
        }

        [Fact]
        public void GetFilterSelectsTheFormsFeaturesThroughTbSql()
        {
            var pipes = session.Document.Dialogs[Connection.FeatureClasses["WA_PIPE"]];
            var hydrants = session.Document.Dialogs[Connection.FeatureClasses["WA_HYDRANT"]];
            pipes.Filter = "MATERIAL = 'Steel'";
            hydrants.Filter = "KIND = 'Pillar'";

            // For a plain class, the dialog filter is put in parentheses inside a TB_SQL subquery,
            // its single quotes doubled, and tied to the layer row by g.FID.
            Assert.Equal("TB_SQL ('select to_char(1) from WA_PIPE where (MATERIAL = ''Steel'') and FID = g.FID') = '1'", new Filter(session.Document, pipes).GetFilter());
            // A utility class's layer shows the geometry rows of the attribute rows selected.
            Assert.Equal("TB_SQL ('select to_char(1) from WA_HYDRANT_G a where exists (select FID from WA_HYDRANT where (KIND = ''Pillar'') and a.FID_ATTR = FID) and a.FID = g.FID') = '1'", new Filter(session.Document, hydrants).GetFilter());
            // With an empty dialog filter, the condition on the attribute table drops out and only
            // the FID_ATTR join remains.
            hydrants.Filter = string.Empty;
            Assert.Equal("TB_SQL ('select to_char(1) from WA_HYDRANT_G a where exists (select FID from WA_HYDRANT where a.FID_ATTR = FID) and a.FID = g.FID') = '1'", new Filter(session.Document, hydrants).GetFilter());
        }

        [Fact]
        public void AFormShowingChosenFeaturesGivesTheirGeometriesByFid()
        {
            var hydrants = session.Document.Dialogs[Connection.FeatureClasses["WA_HYDRANT"]];
            // Showing chosen hydrants 20 and 21 switches from a TB_SQL filter to a list of FIDs.
            // The list holds their geometry rows, three of them, not the attribute FIDs.
            hydrants.Show(new long[] { 20, 21 });

            Assert.Equal("FID in (30,31,32)", new Filter(session.Document, hydrants).GetFilter());
        }

        [Fact]
        public void LongFidListsAreSplitIntoHundreds()
        {
            using (var command = Connection.Database.CreateCommand())
            {
                // A recursive CTE inserts pipes 100 to 349, 250 rows, so that every FID shown
                // below exists.
                command.CommandText = "WITH RECURSIVE n(i) AS (SELECT 100 UNION ALL SELECT i + 1 FROM n WHERE i < 349) INSERT INTO WA_PIPE (FID, GEOM) SELECT i, 'POINT (0 0)' FROM n";
                command.ExecuteNonQuery();
            }
            var pipes = session.Document.Dialogs[Connection.FeatureClasses["WA_PIPE"]];
            pipes.Show(Enumerable.Range(100, 250).Select(i => (long)i).ToArray());

            // Splitting on " or " gives one FID-in clause per chunk.
            var clauses = new Filter(session.Document, pipes).GetFilter().Split(new[] { " or " }, System.StringSplitOptions.None);

            // The 250 FIDs fall into chunks of 100, 100 and 50, counted as commas plus one.
            Assert.Equal(new[] { 100, 100, 50 }, clauses.Select(c => c.Split(',').Length));
            Assert.StartsWith("FID in (100,", clauses[0]);
            Assert.EndsWith(",349)", clauses[2]);
        }
    }
}
