/*
 * Runs the job map renderer commands through a host session and checks what they draw into model
 * space. Deleted features are marked with block references on lm_ErasedElements, and area and
 * number texts are written as MText on the property and intersection label layers. The constructor
 * loads the renderer, starts the session, runs the embedded SQL and adds two boundary points: a
 * deleted one at (10,10) and a new one at (20,20). Each test selects a job with JOB, runs
 * AC_JOBMAPRENDERER or ac_JobRenderer at scale 500 and then reads entities back by layer. Some
 * tests first write a renderer configuration to the sample path; Dispose removes that folder and
 * the label manager instance after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using BELDERIX.AC.API.AcUtils;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.JobMapRenderer.Tests
{
    /// <summary>
    /// Each test starts the host with this part loaded on a new document with the rows of
    /// Document.sql: job 3 turns parcels 100 and 102 into 100 and 101.
    /// </summary>
    public class JobMapRendererTests : IDisposable
    {
        /// <summary>
        /// The unit suffix expected after every area text: a space, m, and an MText unicode escape
        /// for superscript two.
        /// </summary>
        private const string Squared = @" m{\U+00B2}";

        /// <summary>
        /// Collects the session's console output, so tests can look for processing messages and for
        /// registered commands.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        /// <summary>Where the renderer looks for its configuration when the document names none.</summary>
        private static readonly string SampleFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template", "Modules", "Land Management CH", "CH", "JobMapRenderer_Sample.xml");

        public JobMapRendererTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(JMRendererCommands).Assembly.Location });
            session.Start(null);
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("JobMapRenderer048.sql")))
            using (var command = session.Document.Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
            // Both points have SYSTEM_CREATED=0; only the deleted one at (10,10) should get a
            // marker, and the single-marker checks rely on that.
            session.Execute("MAPFEATURE TB:LM_OW_BOUNDARYPOINT \"POINT (10 10)\" JOB_OPERATION=deleted SYSTEM_CREATED=0 \"POINT (20 20)\" JOB_OPERATION=new SYSTEM_CREATED=0");
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs after every test.
        /// </summary>
        public void Dispose()
        {
            // The scale prompt makes 021's label manager, which then keeps the layers of this drawing.
            BELDERIX.IM.API.Modules.DynamicLabels.LayerLabelManager.Instance = null;
            // Only the tests that write a configuration create the sample file; the whole Template
            // folder is deleted with it so that no later test reads that configuration.
            if (File.Exists(SampleFile))
            {
                Directory.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template"), true);
            }
        }

        /// <summary>
        /// Opens its own read transaction on the active drawing and collects the model space
        /// entities of one layer into a list before the transaction ends.
        /// </summary>
        private List<Entity> Entities(string layer)
        {
            using (var tr = AcHelper.TM().StartTransaction())
            {
                var blockTable = (BlockTable)tr.GetObject(AcHelper.DB().BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                return modelSpace.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<Entity>().Where(e => e.Layer == layer).ToList();
            }
        }

        /// <summary>
        /// Formats each MText as its contents with the location rounded to whole units, sorted
        /// ordinally so the expected arrays do not depend on drawing order.
        /// </summary>
        private IEnumerable<string> Texts(string layer) =>
            Entities(layer).OfType<MText>().Select(t => $"{t.Contents} ({t.Location.X:0},{t.Location.Y:0})").OrderBy(t => t, StringComparer.Ordinal);

        [Fact]
        public void JobMapRendererMarksTheDeletedFeaturesAndWritesTheAreasOfTheSelectedJob()
        {
            // Job 3 is the job whose parcel changes the script sets up; the renderer draws for the
            // selected job.
            session.Execute("JOB 3");
            session.Execute("AC_JOBMAPRENDERER 500");

            // Only the map renderer command runs the dynamic labels step; the plain renderer test
            // checks that this message is absent.
            Assert.Contains("*** Processing Dynamic labels ***", output.ToString());
            // Exactly one marker is drawn, at the deleted point's own position; the new point at
            // (20,20) gets none.
            var marker = Assert.IsType<BlockReference>(Assert.Single(Entities("lm_ErasedElements")));
            Assert.Equal((10, 10), (marker.Position.X, marker.Position.Y));
            // Number texts and area texts are compared together after the ordinal sort, which
            // places "1000 m…" between "100" and "101" because '0' sorts before '1'.
            Assert.Equal(new[] { "100 (31,35)", "1000" + Squared + " (30,30)", "101 (71,75)", "102 (81,25)", "200" + Squared + " (80,20)", "600" + Squared + " (30,30)", "600" + Squared + " (70,70)" },
                Texts("lm_PropertyAreaLabels"));
            // Intersection areas go to their own layer; this job has three of them.
            Assert.Equal(new[] { "200" + Squared + " (90,25)", "401" + Squared + " (80,5)", "600" + Squared + " (30,5)" }, Texts("lm_IntersectionAreaLabels"));
        }

        [Fact]
        public void JobRendererWritesTheSameWithoutDynamicLabels()
        {
            session.Execute("JOB 3");
            session.Execute("ac_JobRenderer 500");

            // ac_JobRenderer skips the dynamic labels step but draws the same counts as above: one
            // marker, seven property texts and three intersection texts.
            Assert.DoesNotContain("Dynamic labels", output.ToString());
            Assert.Single(Entities("lm_ErasedElements"));
            Assert.Equal(7, Texts("lm_PropertyAreaLabels").Count());
            Assert.Equal(3, Texts("lm_IntersectionAreaLabels").Count());
        }

        [Fact]
        public void TheDocumentPlugInQueuesTheRibbonCommandWhichIsRegistered()
        {
            // No command is run here; the queued ribbon command appears in the output from session
            // start alone, and the host did not report it as unknown.
            Assert.Contains("Command: AcRibbon_JobMapRenderer", output.ToString());
            Assert.DoesNotContain("Unknown command", output.ToString());
        }

        [Fact]
        public void AJobBelowThreeDrawsNothing()
        {
            // With job 2 selected, neither labels nor markers appear, even though the
            // constructor's deleted point exists.
            session.Execute("JOB 2");
            session.Execute("ac_JobRenderer 500");

            Assert.Empty(Entities("lm_PropertyAreaLabels"));
            Assert.Empty(Entities("lm_ErasedElements"));
        }

        [Fact]
        public void DeletedSystemLinesAreMarkedOnlyWhereNoNewSystemLineCoversThem()
        {
            // A deleted system line runs from x 0 to 40 and a new one from 0 to 20, both at y 60;
            // the marker is expected at x 30.05, inside the uncovered stretch from 20 to 40.
            session.Execute("MAPFEATURE TB:LM_OW_REAL_ESTATE_L \"LINESTRING (0 60, 40 60)\" JOB_OPERATION=deleted SYSTEM_CREATED=1 \"LINESTRING (0 60, 20 60)\" JOB_OPERATION=new SYSTEM_CREATED=1");
            session.Execute("JOB 3");
            session.Execute("ac_JobRenderer 500");

            // The point marker at (10,10) is on the same layer, so the line marker is picked out
            // by its y of 60.
            var lineMarker = Entities("lm_ErasedElements").OfType<BlockReference>().Single(b => b.Position.Y == 60);
            Assert.Equal(30.05, lineMarker.Position.X, 2);
        }

        [Fact]
        public void ALayerWhoseClassNameHasNoSchemaIsMarkedAsWell()
        {
            // LM_CP_PCP is given without the TB: prefix; its deleted point at (40,40) is marked
            // alongside the boundary point at (10,10).
            session.Execute("MAPFEATURE LM_CP_PCP \"POINT (40 40)\" JOB_OPERATION=deleted");
            session.Execute("JOB 3");
            session.Execute("ac_JobRenderer 500");

            Assert.Equal(new[] { 10.0, 40.0 }, Entities("lm_ErasedElements").OfType<BlockReference>().Select(b => b.Position.X).OrderBy(x => x));
        }

        [Fact]
        public void DeletedSystemLinesAreMarkedWhenNoNewSystemLineExists()
        {
            // With no new system line, the whole line from 0 to 40 is uncovered, and its marker is
            // expected at x 20, the middle.
            session.Execute("MAPFEATURE TB:LM_OW_REAL_ESTATE_L \"LINESTRING (0 60, 40 60)\" JOB_OPERATION=deleted SYSTEM_CREATED=1");
            session.Execute("JOB 3");
            session.Execute("ac_JobRenderer 500");

            var lineMarker = Entities("lm_ErasedElements").OfType<BlockReference>().Single(b => b.Position.Y == 60);
            Assert.Equal(20, lineMarker.Position.X, 2);
        }

        [Fact]
        public void APropertyLabelDrawnAgainReplacesTheSameTextAtItsPlace()
        {
            // Two "101" texts are put on layer 0 before rendering: one at (72,75), next to where
            // the renderer writes its own 101 at (71,75), and one far off at (90,75).
            using (var tr = AcHelper.TM().StartTransaction())
            {
                var blockTable = (BlockTable)tr.GetObject(AcHelper.DB().BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                foreach (var (text, x) in new[] { ("101", 72.0), ("101", 90.0) })
                {
                    var mText = new MText { Contents = text, Location = new Autodesk.AutoCAD.Geometry.Point3d(x, 75, 0) };
                    modelSpace.AppendEntity(mText);
                    tr.AddNewlyCreatedDBObject(mText, true);
                }
                tr.Commit();
            }
            session.Execute("JOB 3");
            session.Execute("ac_JobRenderer 500");

            // Only the distant text at x 90 is left on layer 0; the one at x 72 is gone after
            // rendering.
            Assert.Equal(new[] { "101 (90,75)" }, Texts("0"));
        }

        [Fact]
        public void ModifiedLabelsWithoutOwnTextPropertiesAreDrawnWhenNewLabelsAreOff()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SampleFile));
            // A version 1.0.2 configuration that turns off old and new areas and labels and turns
            // on only modified labels; of the parcels, only 100 is written, at its usual place.
            File.WriteAllText(SampleFile, @"<JM_Renderer><FileVersion>1.0.2</FileVersion>
  <PropertyAreaLabels><OldArea><WriteArea>false</WriteArea></OldArea><NewArea><WriteArea>false</WriteArea></NewArea>
    <OldLabel><WriteLabel>false</WriteLabel></OldLabel><NewLabel><WriteLabel>false</WriteLabel><JM_TextProperties><JM_Overline /><JM_Midline /><JM_Underline /><JM_Frame /></JM_TextProperties></NewLabel>
    <ModifiedLabel><WriteLabel>true</WriteLabel></ModifiedLabel></PropertyAreaLabels>
</JM_Renderer>");
            session.Execute("JOB 3");
            session.Execute("ac_JobRenderer 500");

            Assert.Equal(new[] { "100 (31,35)" }, Texts("lm_PropertyAreaLabels"));
        }

        [Fact]
        public void TheConfiguredAttachmentPointAnchorsTheLabels()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SampleFile));
            // Only the intersection labels get text properties here, with TopLeft attachment, and
            // every MText on that layer must carry it.
            File.WriteAllText(SampleFile, @"<JM_Renderer><FileVersion>1.0.2</FileVersion>
  <IntersectionAreaLabels><JM_TextProperties><AttachmentPoint>TopLeft</AttachmentPoint><JM_Overline /><JM_Midline /><JM_Underline /><JM_Frame /></JM_TextProperties></IntersectionAreaLabels>
</JM_Renderer>");
            session.Execute("JOB 3");
            session.Execute("ac_JobRenderer 500");

            Assert.All(Entities("lm_IntersectionAreaLabels").OfType<MText>(), t => Assert.Equal(AttachmentPoint.TopLeft, t.Attachment));
        }

        [Fact]
        public void AnOlderConfigurationIsReadUpdatedAndDecidesWhatIsWritten()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SampleFile));
            // A version 1.0.1 file: property areas are off, DrawOnlyAreaMax is false for
            // intersections, and LM_CP_PCP is the only point class for marking deleted features.
            File.WriteAllText(SampleFile, @"<JM_Renderer><FileVersion>1.0.1</FileVersion>
  <PropertyAreaLabels><OldArea><WriteArea>false</WriteArea></OldArea><NewArea><WriteArea>false</WriteArea></NewArea></PropertyAreaLabels>
  <IntersectionAreaLabels><DrawOnlyAreaMax>false</DrawOnlyAreaMax><JM_TextProperties><JM_Overline /><JM_Midline /><JM_Underline /><JM_Frame /></JM_TextProperties></IntersectionAreaLabels>
  <MarkDeletedFeatures><LineFeatureClasses /><PointFeatureClasses><FeatureClass>LM_CP_PCP</FeatureClass></PointFeatureClasses></MarkDeletedFeatures>
</JM_Renderer>");
            session.Execute("JOB 3");
            session.Execute("ac_JobRenderer 500");

            // The file on disk has been rewritten as version 1.0.2 by the time the command
            // returns.
            Assert.Contains("<FileVersion>1.0.2</FileVersion>", File.ReadAllText(SampleFile));
            // The deleted boundary point gets no marker, since the point class list names only
            // LM_CP_PCP and no such feature exists here.
            Assert.Empty(Entities("lm_ErasedElements"));
            // Only the three number texts remain, because both area kinds are switched off.
            Assert.Equal(new[] { "100 (31,35)", "101 (71,75)", "102 (81,25)" }, Texts("lm_PropertyAreaLabels"));
            // With DrawOnlyAreaMax off, a 1 m² area at (91,91) appears, and 400 is written where
            // the default run wrote 401.
            Assert.Equal(new[] { "1" + Squared + " (91,91)", "200" + Squared + " (90,25)", "400" + Squared + " (80,5)", "600" + Squared + " (30,5)" }, Texts("lm_IntersectionAreaLabels"));
        }
    }
}
