/*
 * Runs the SDF and shapefile batch export and the batch configuration helper through a host
 * session. The constructor starts the host with no file, loads the add-in and creates the tables
 * straight through the session's database connection. Each test then sends BATCH or DOCMENU
 * commands through Execute. It checks the console text, the single export log in the temp folder
 * and the files written there. Dispose stops the session and deletes the folder. Expected texts
 * come from the add-in's Resources, so the assertions follow whatever those strings hold.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.Data.Export.SDF.DocumentPlugIns;
using BELDERIX.IM.Data.Export.SDF.Model;
using BELDERIX.IM.Data.Export.SDF.Properties;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.Data.Export.SDF.Tests
{
    /// <summary>
    /// The SDF/SHP batch export and the batch configuration helper, started from the host on a
    /// document with pipes (two with a line, one without geometry), a valve (a 300 character text
    /// column) and a zone (polygon).
    /// </summary>
    public class ExportSdfTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// A GUID keeps each instance's folder apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sdftests-" + Guid.NewGuid().ToString("N"));

        public ExportSdfTests()
        {
            Directory.CreateDirectory(folder);
            session = new HostSession(output);
            // Start comes before LoadAssemblies and the table SQL. Pipe 3 has no geometry, the
            // valve's KIND is declared 300 characters long, and WA_NOTE is an annotation class
            // with no rows.
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(BatchConfiguratorHelperDocumentPlugIn).Assembly.Location });
            using (var command = new SqliteCommand(
                @"CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, GEOM LINESTRING_2, NAME VARCHAR(50), BUILT DATE);
                  INSERT INTO WA_PIPE VALUES (1, 'LINESTRING (0 0, 10 5)', 'Haupt', '2020-05-01'), (2, 'LINESTRING (3 3, 4 8)', 'Neben', NULL), (3, NULL, 'Ohne', NULL);
                  CREATE TABLE WA_VALVE (FID INTEGER PRIMARY KEY, GEOM POINT_2, KIND VARCHAR(300));
                  INSERT INTO WA_VALVE VALUES (5, 'POINT (2 3)', 'Schieber');
                  CREATE TABLE WA_ZONE (FID INTEGER PRIMARY KEY, GEOM POLYGON_2, NAME TEXT);
                  INSERT INTO WA_ZONE VALUES (7, 'POLYGON ((0 0, 10 0, 10 10, 0 0))', 'Z1');
                  CREATE TABLE WA_NOTE (FID INTEGER PRIMARY KEY, GEOM ANNOTATION);", session.Document.Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            session.Stop();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Single fails when no run wrote a log or when more than one exists.
        /// </summary>
        private string Log => File.ReadAllText(Directory.GetFiles(folder, "*_OISDFExport.log").Single());

        [Fact]
        public void SdfExportWritesOneFilePerClassWithItsFeaturesAndSpatialContext()
        {
            // Pipe 3 has no geometry, so the run ends with errors, logs FID 3 and writes only
            // pipes 1 and 2.
            session.Execute($"BATCH BatchExport OutputDirectory={folder} ExportFormat=sdf FeatureClassNames=WA_PIPE,WA_VALVE");

            Assert.Contains(Resources.ExportFinishedWithErrors, output.ToString());
            Assert.Contains("FID 3 - " + Resources.LoggerFeatureWithoutGeometryError, Log);
            using (var sdf = new SqliteConnection("Data Source=" + Path.Combine(folder, "WA_PIPE.sdf")))
            {
                sdf.Open();
                // OI_EXPORT_ID, a column the export adds, matches the FID here. Both stored lines
                // have two vertices, so their geometry blobs have the same length.
                using (var command = new SqliteCommand("SELECT group_concat(OI_EXPORT_ID || ':' || FID || ':' || NAME || ':' || length(GEOM), ' ') FROM WA_PIPE", sdf))
                {
                    Assert.Equal("1:1:Haupt:44 2:2:Neben:44", command.ExecuteScalar());
                }
                // The extent spans the written pipes: X 0..10 from pipe 1 (0 0, 10 5) and Y 0..8
                // with 8 from pipe 2's (4 8). Pipe 3 adds nothing.
                using (var command = new SqliteCommand("SELECT NAME || ' ' || MINX || ' ' || MAXX || ' ' || MINY || ' ' || MAXY FROM FDO_SPATIAL_CONTEXT", sdf))
                {
                    Assert.Equal("Default 0.0 10.0 0.0 8.0", command.ExecuteScalar());
                }
            }
            Assert.True(File.Exists(Path.Combine(folder, "WA_VALVE.sdf")));
        }

        [Fact]
        public void ShapeExportWritesAFileSetPerClassAndCutsLongTexts()
        {
            // The 300-character KIND column leads to a warning, not an error.
            session.Execute($"BATCH BatchExport OutputDirectory={folder} ExportFormat=SHP FeatureClassNames=WA_VALVE,WA_ZONE");

            Assert.Contains(Resources.ExportFinishedWithWarnings, output.ToString());
            Assert.Contains(Resources.ConverterAttributLengthWarning, Log);
            foreach (var extension in new[] { ".shp", ".shx", ".dbf", ".cpg" })
            {
                Assert.True(File.Exists(Path.Combine(folder, "WA_ZONE" + extension)), extension);
            }
            var shp = File.ReadAllBytes(Path.Combine(folder, "WA_ZONE.shp"));
            // In the shapefile header the integer at byte 32 is the shape type; 5 means polygon.
            Assert.Equal(5, BitConverter.ToInt32(shp, 32));
            var dbf = File.ReadAllBytes(Path.Combine(folder, "WA_VALVE.dbf"));
            // In the dBASE header the integer at byte 4 is the record count: one valve.
            Assert.Equal(1, BitConverter.ToInt32(dbf, 4));
            // Field descriptors are 32 bytes each and start at byte 32, and byte 16 of a
            // descriptor is the field length. So this reads the third field, cut from the declared
            // 300 to 255.
            Assert.Equal(255, dbf[32 * 3 + 16]);
        }

        [Fact]
        public void BatchRefusesAMissingFolderOrUnknownFormatAndStopsAtAnUnknownClass()
        {
            // Three runs on one session: a missing folder, an unknown format, then a list with an
            // annotation class, an unknown class and a valid zone.
            session.Execute($"BATCH BatchExport OutputDirectory={folder}/none ExportFormat=SDF FeatureClassNames=WA_PIPE");
            session.Execute($"BATCH BatchExport OutputDirectory={folder} ExportFormat=DXF FeatureClassNames=WA_PIPE");
            session.Execute($"BATCH BatchExport OutputDirectory={folder} ExportFormat=SDF FeatureClassNames=WA_NOTE,NO_CLASS,WA_ZONE");

            Assert.Contains(string.Format(Resources.BatchExportWriteOutputDirectoryError, folder + "/none"), output.ToString());
            Assert.Contains(Resources.BatchExportWrongExportFormatError, output.ToString());
            Assert.Contains(string.Format(Resources.ConverterFeatureClassTypeIsNotSupportetError, "Annotation"), Log);
            Assert.Contains(string.Format(Resources.ExportContollerErrorFeatureClassNotFound, "NO_CLASS"), Log);
            Assert.False(File.Exists(Path.Combine(folder, "WA_NOTE.sdf")));
            // No WA_ZONE.sdf is written although the zone is valid, because the run stops at
            // NO_CLASS, which comes before it.
            Assert.False(File.Exists(Path.Combine(folder, "WA_ZONE.sdf")));
        }

        [Fact]
        public void AdminMenuOffersTheBatchConfigurationHelperWhoseModelWritesTheClassList()
        {
            // Past the licence check: the plug-in is attached as the host attaches a licensed one.
            var plugIn = new BatchConfiguratorHelperDocumentPlugIn { Document = session.Document };
            // Added to the host's plug-in list, so DOCMENU Admin reaches it.
            session.DocumentPlugIns.Add(plugIn);

            session.Execute("DOCMENU Admin");

            Assert.Contains($"Menu Admin: {Resources.CtxMenuRootMenuName}, {Resources.CtxMenuRootMenuName}/{Resources.DocPlugInBatchConfigHelperMenuItemText}", output.ToString());
            var model = new BatchConfigWindowModel(session.Document);
            // WA_NOTE, the annotation class, is not offered; the three others appear in table
            // order.
            Assert.Equal(new[] { "WA_PIPE", "WA_VALVE", "WA_ZONE" }, model.FeatureClassList.Select(c => c.Name));
            // Toggles WA_ZONE, then rebuilds the preview from the current selection.
            model.FeatureClassList[2].ChangeSelected();
            model.SelectionChangedWriteXML();
            // Carriage returns are stripped, so the check holds with either line ending.
            Assert.Equal("<FeatureClassNames>\n\t<FeatureClassName value=\"WA_ZONE\" />\n</FeatureClassNames>\n", model.XmlPreviewText.Replace("\r", string.Empty));
            // SelectAll updates the preview without a separate write call, giving one entry per
            // class.
            model.SelectAll();
            Assert.Equal(3, model.XmlPreviewText.Split('\n').Count(l => l.Contains("FeatureClassName value")));
        }
    }
}
