/*
 * Runs the AC_MAPTOACAD command in a host session and fills its dialog through named controls,
 * after MAPFEATURE has placed the map features. Each test checks the written drawing file read as
 * text lines: the template's text comes first if one is used, and each entity takes one line
 * ending in its layer name. Tests also check which drawings stay open, the session output and the
 * settings kept in the registry. Each test works in its own temp folder, which the constructor
 * creates and Dispose removes.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Gis.Map.Platform;
using BELDERIX.IM.CH.AcMapToAcad;
using Belderix.Host;
using Microsoft.Win32;
using Xunit;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BELDERIX.IM.CH.AcMapToAcad.Tests
{
    /// <summary>Each test starts the host with this part loaded and a new drawing and document open.</summary>
    public class AcMapToAcadTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// A GUID in the name gives each test instance its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "h001-" + Guid.NewGuid().ToString("N"));

        public AcMapToAcadTests()
        {
            Directory.CreateDirectory(folder);
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(AcMapToAcadLoader).Assembly.Location });
            session.Start(null);
        }

        /// <summary>
        /// Removes the folder and every drawing or template written into it after each test.
        /// </summary>
        public void Dispose() => Directory.Delete(folder, true);

        [Fact]
        public void MapToAcadExportsTheMapAtTheChosenScaleFromTheTemplateAndRestoresTheScale()
        {
            var template = Path.Combine(folder, "plan.dwt");
            var drawing = Path.Combine(folder, "plan.dwg");
            File.WriteAllText(template, "template");
            // The view scale before the export, rounded, so it can be compared once the command
            // has restored it.
            var scale = Math.Round(AcMapMap.GetCurrentMap().GetViewScale());
            session.Execute("MAPFEATURE ROADS \"LINESTRING (0 0, 3 4)\"");

            // Template and target paths are quoted; the export uses a scale of 250 and leaves the
            // drawing closed.
            session.Execute($"AC_MAPTOACAD \"textBox_SelectDrawing_Template={template}\" \"textBox_FileLocation={drawing}\" checkBox_openAfterCreated=False radioButton_UseScale textBox_Scale=250 button_Export");

            var lines = File.ReadAllLines(drawing);
            Assert.Equal("template", lines[0]);
            // After the template's line comes exactly one entity: the polyline 0,0 to 3,4 on
            // ROADS, following a first field the pattern leaves open.
            Assert.Matches("^\\S+ Polyline 0,0,0 3,4,0 ROADS$", Assert.Single(lines.Skip(1)));
            // The zoom to the chosen scale is sent as a command, and afterwards the map's scale is
            // back to its earlier value to six digits.
            Assert.Contains("Command: Ac_MapToAcad_SetViewScaleWithZoom", output.ToString());
            Assert.Equal(scale, AcMapMap.GetCurrentMap().GetViewScale(), 6);
            // The dialog's settings are kept for the next time.
            using (var key = Registry.CurrentUser.OpenSubKey(@"Software\BELDERIX\SwissApps\AcMapToAcad"))
            {
                // The registry keeps the target path as text and the scale as the number 250.
                Assert.Equal(drawing, key.GetValue("SaveFilePath"));
                Assert.Equal(250, key.GetValue("Scale"));
            }
        }

        [Fact]
        public void MapToAcadWithAWindowOpensTheDrawingDrawsTheWindowOnItsLayerAndTrimsToIt()
        {
            var drawing = Path.Combine(folder, "window.dwg");
            session.Execute("MAPFEATURE ROADS \"LINESTRING (20 15, 30 20)\" \"LINESTRING (0 20, 40 20)\" \"LINESTRING (100 100, 120 120)\"");

            // The two points after radioButton_UseSelectedWindow are the window corners 10,10 and
            // 60,40; the drawing is opened, the window drawn and the features clipped.
            session.Execute($"AC_MAPTOACAD \"textBox_FileLocation={drawing}\" textBox_SelectDrawing_Template= radioButton_UseScaleActual radioButton_UseSelectedWindow 10,10 60,40 checkBox_openAfterCreated=True checkBox_DrawExtents=True checkBox_Clip=True button_Export");

            // The opened drawing is found by its path among the open documents.
            var opened = AcApplication.DocumentManager.Cast<Autodesk.AutoCAD.ApplicationServices.Document>().Single(d => d.Name == drawing);
            using (var tr = opened.Database.TransactionManager.StartTransaction())
            {
                var blockTable = (BlockTable)tr.GetObject(opened.Database.BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                var polylines = modelSpace.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<Polyline>().ToList();
                // The window is the only polyline on layer Ac_MapToAcad_Extents and has its four
                // corners.
                var window = Assert.Single(polylines, p => p.Layer == "Ac_MapToAcad_Extents");
                Assert.Equal(4, window.NumberOfVertices);
                // The feature inside stays, the crossing one is cut at the window, the one outside is gone.
                Assert.Equal(new[] { "(20,15) (30,20)", "(10,20) (40,20)" }, polylines.Where(p => p.Layer == "ROADS")
                    .Select(p => string.Join(" ", Enumerable.Range(0, p.NumberOfVertices).Select(p.GetPoint2dAt))));
            }
            // The trim outline runs 10,10, 10,40, 60,40, 60,10 and back to 10,10, and no _close is
            // sent because the drawing stays open.
            Assert.Contains("_maptrim _define 10,10 10,40 60,40 60,10 10,10", output.ToString());
            Assert.DoesNotContain("_close", output.ToString());
            Assert.Equal(3, File.ReadAllLines(drawing).Length);
        }

        [Fact]
        public void MapToAcadWithAWindowNeitherClippedNorOpenedSavesTheCutDrawingAndClosesIt()
        {
            var drawing = Path.Combine(folder, "cut.dwg");
            session.Execute("MAPFEATURE ROADS \"LINESTRING (20 15, 30 20)\" \"LINESTRING (100 100, 120 120)\"");

            session.Execute($"AC_MAPTOACAD \"textBox_FileLocation={drawing}\" textBox_SelectDrawing_Template= radioButton_UseScaleActual radioButton_UseSelectedWindow 10,10 60,40 checkBox_openAfterCreated=False checkBox_DrawExtents=False checkBox_Clip=False button_Export");

            // The file keeps only the feature inside the window, and the drawing is closed.
            Assert.Matches("^\\S+ Polyline 20,15,0 30,20,0 ROADS$", Assert.Single(File.ReadAllLines(drawing)));
            // When the drawing is neither opened nor clipped, it is not left among the open
            // documents.
            Assert.DoesNotContain(AcApplication.DocumentManager.Cast<Autodesk.AutoCAD.ApplicationServices.Document>(), d => d.Name == drawing);

            // The next time the dialog opens with the extents box as it was left, so the window is again not drawn.
            session.Execute($"AC_MAPTOACAD \"textBox_FileLocation={drawing}\" textBox_SelectDrawing_Template= radioButton_UseSelectedWindow 10,10 60,40 checkBox_openAfterCreated=False checkBox_Clip=False button_Export");
            Assert.Matches("^\\S+ Polyline 20,15,0 30,20,0 ROADS$", Assert.Single(File.ReadAllLines(drawing)));
        }

        [Fact]
        public void MapToAcadWithAWindowThatNoFeatureTouchesErasesTheFeaturesOutside()
        {
            var drawing = Path.Combine(folder, "empty.dwg");
            session.Execute("MAPFEATURE ROADS \"LINESTRING (100 100, 120 120)\"");

            // The window 10,0 to 60,40 misses the only feature at 100..120, so everything is
            // erased and an empty file is still saved.
            session.Execute($"AC_MAPTOACAD \"textBox_FileLocation={drawing}\" textBox_SelectDrawing_Template= radioButton_UseSelectedWindow 10,0 60,40 checkBox_openAfterCreated=False checkBox_DrawExtents=False checkBox_Clip=False button_Export");

            Assert.Contains($"Saved {drawing}", output.ToString());
            Assert.Empty(File.ReadAllLines(drawing));
        }

        [Fact]
        public void MapToAcadAtAScaleSavesTheOpenedDrawingAsTheExportedFile()
        {
            var drawing = Path.Combine(folder, "scaled.dwg");
            session.Execute("MAPFEATURE ROADS \"LINESTRING (0 0, 3 4)\"");

            session.Execute($"AC_MAPTOACAD \"textBox_FileLocation={drawing}\" textBox_SelectDrawing_Template= checkBox_openAfterCreated=True radioButton_UseScale textBox_Scale=250 button_Export");

            // No Unknown command appears, so saving the opened drawing used only commands the host
            // accepts.
            Assert.DoesNotContain("Unknown command", output.ToString());
            Assert.Contains($"Saved {drawing}", output.ToString());
            Assert.Matches("^\\S+ Polyline 0,0,0 3,4,0 ROADS$", Assert.Single(File.ReadAllLines(drawing)));
        }

        [Fact]
        public void MapToAcadRefusesAFileWhoseExtensionIsNotTheChosenFormats()
        {
            var drawing = Path.Combine(folder, "plan.dxf");

            // A .dxf target does not fit the chosen formats, so the export neither prints
            // Export... nor writes a file.
            session.Execute($"AC_MAPTOACAD textBox_SelectDrawing_Template= \"textBox_FileLocation={drawing}\" button_Export");

            Assert.DoesNotContain("Export...", output.ToString());
            Assert.False(File.Exists(drawing));
        }
    }
}
