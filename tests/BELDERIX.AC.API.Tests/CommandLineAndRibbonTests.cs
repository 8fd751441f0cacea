/*
 * Tests of the AutoCAD API helpers run inside a Belderix.Host HostSession, which Start sets up
 * with the API assembly and this test assembly loaded. Commands, the ribbon handler, map trim and
 * zoom window put their text into the current document's PostedStrings. That text runs only when
 * the test calls session.RunPostedStrings, so assertions made before that call see the queue and
 * not its effect. TestCommands.Words is static and is shared across sessions, and Start clears it.
 * The ribbon tests swap in a fresh RibbonControl and create panels through a small
 * RibbonPanelBasis subclass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using BELDERIX.AC.API.AcApplication;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Area;
using BELDERIX.AC.API.Edit;
using BELDERIX.AC.API.Entities;
using BELDERIX.AC.API.Ribbons;
using Belderix.Host;
using Xunit;

namespace BELDERIX.AC.API.Tests
{
    /// <summary>A command of the tests' own: takes one word from the command line.</summary>
    public static class TestCommands
    {
        /// <summary>
        /// Static, so it survives from one session to the next; Start clears it, so a test sees
        /// only the words its own commands added.
        /// </summary>
        public static List<string> Words { get; } = new List<string>();

        /// <summary>
        /// Found as a command because Start loads this assembly; the answer comes from the text
        /// posted after the command name, so "H015_ECHO first" adds "first".
        /// </summary>
        [CommandMethod("H015_ECHO")]
        public static void Echo() => Words.Add(Editor.NextAnswer("Word:"));
    }

    public class CommandLineAndRibbonTests
    {
        /// <summary>A host session with this part and the tests' command loaded and a new drawing open.</summary>
        internal static (HostSession Session, StringWriter Output) Start()
        {
            var output = new StringWriter();
            var session = new HostSession(output);
            // Assemblies are given by file location: the one holding AcHelper and this test
            // assembly, so H015_ECHO is registered alongside the API's own commands.
            session.LoadAssemblies(new[] { typeof(AcHelper).Assembly.Location, typeof(TestCommands).Assembly.Location });
            session.Start(null);
            // Cleared after the session starts, so words from an earlier test do not count.
            TestCommands.Words.Clear();
            return (session, output);
        }

        [Fact]
        public void SentCommandsRunWithTheirAnswersOnceTheRunningCommandHasEnded()
        {
            var (session, _) = Start();
            // Neither call runs the command yet: both only queue text, and both queued entries end
            // in exactly one newline, whether or not the caller supplied it.
            AcHelper.SendStringToExecute("H015_ECHO first");
            AcHelper.SendStringToExecuteD("H015_ECHO second\n");
            Assert.Equal(new[] { "H015_ECHO first\n", "H015_ECHO second\n" }, AcHelper.Doc().PostedStrings);

            // Runs the queued strings in order, so the first command takes "first" and the second
            // takes "second".
            session.RunPostedStrings();
            Assert.Equal(new[] { "first", "second" }, TestCommands.Words);
        }

        [Fact]
        public void PostedCommandsRunFromTheCommandLineOnceTheRunningCommandHasEnded()
        {
            var (session, _) = Start();
            // Posting from the unmanaged helper also only queues, which is why Words is still
            // empty until the next line runs the queue.
            AcUtilsUnmanaged.AcedPostCommand("H015_ECHO posted\n");
            Assert.Empty(TestCommands.Words);
            session.RunPostedStrings();
            Assert.Equal(new[] { "posted" }, TestCommands.Words);
        }

        [Fact]
        public void ClickingARibbonButtonRunsItsCommandAndAnEmptyOneNothing()
        {
            var (session, _) = Start();
            var handler = new AcRibbonCommandHandler();
            // The trailing space ends the answer, so the word read is "clicked"; the button with
            // an empty parameter adds no word at all.
            handler.Execute(new RibbonButton { CommandParameter = "H015_ECHO clicked " });
            handler.Execute(new RibbonButton { CommandParameter = string.Empty });
            session.RunPostedStrings();
            Assert.Equal(new[] { "clicked" }, TestCommands.Words);
        }

        [Fact]
        public void MessagesAreWrittenOnNewLinesAndAppendedToTheCurrentOne()
        {
            var (_, output) = Start();
            // The first call starts a new line and the append continues it; the error starts its
            // own line as "Error: ", the context, ": " and the exception message.
            AcHelper.WriteMessageToCmdLine("Processing");
            AcHelper.AppendMessage(" [3]");
            AcHelper.ErrorToCmdLine(new System.Exception("failed"), "MgLayer: X");
            Assert.EndsWith("\nProcessing [3]\nError: MgLayer: X: failed", output.ToString());
        }

        [Fact]
        public void ColoursAreReadFromHexadecimalTextOrNamesAndOtherTextIsByLayer()
        {
            // Eight hex digits give red 255, green 0, blue 0, so the last six digits are read as
            // red, green and blue.
            var red = AcHelper.ConvertColor("ffff0000");
            Assert.Equal((ColorMethod.ByColor, (byte)255, (byte)0, (byte)0), (red.ColorMethod, red.Red, red.Green, red.Blue));
            // Surrounding spaces, quotes and the 0x prefix are all accepted: "0x0000FF" gives blue
            // 255.
            var blue = AcHelper.ConvertColor(" \"0x0000FF\" ");
            Assert.Equal((byte)255, blue.Blue);
            // A colour name also works: "Green" gives a green component of 128.
            Assert.Equal((byte)128, AcHelper.ConvertColor("Green").Green);
            // Text that is neither hex nor a known name falls back to ByLayer instead of throwing.
            Assert.Equal(ColorMethod.ByLayer, AcHelper.ConvertColor("Lookup(TYPE").ColorMethod);
            Assert.Equal(5, AcHelper.FromColorIndex(5).ColorIndex);
        }

        [Fact]
        public void MapTrimKeepsWhatLiesInsideTheRoundedBoxSavesAndClosesTheDrawingUnlessKeptOpen()
        {
            var (session, output) = Start();
            var drawing = Path.Combine(Path.GetTempPath(), "h015-maptrim.dwg");
            // Adds the drawing at this path, and the polylines below are created in it.
            Application.DocumentManager.Add(drawing);
            // This polyline runs from x 1.5 to 3 at y 3, inside the box, so it is the one kept;
            // the next one, at x 5 to 6, lies outside it.
            var kept = new AcPolyline(new Point2dCollection { new Point2d(1.5, 3), new Point2d(3, 3) }).CreateAndAppendToDatabase();
            new AcPolyline(new Point2dCollection { new Point2d(5, 3), new Point2d(6, 3) }).CreateAndAppendToDatabase();
            // The corners 1.00049 and 4.0006 are posted as 1 and 4.001, so the boundary is written
            // to three decimals; false means the drawing is saved and closed.
            AcEditorUtils.MapTrim(new WExtents(new Point2d(1.00049, 2), new Point2d(3.5, 4.0006)), false);
            var posted = AcHelper.Doc().PostedStrings.ToList();
            Assert.Equal(2, posted.Count);
            // The script turns command dialogs off with CMDDIA 0 before the trim, and the boundary
            // closes by repeating its first point, 1,2.
            Assert.StartsWith("_cmddia 0 _maptrim _define 1,2 1,4.001 3.5,4.001 3.5,2 1,2 \n _no _no _Outside", posted[0]);
            // Dialogs are turned back on before the quick save and the close, so CMDDIA is 1 again
            // after the script runs.
            Assert.EndsWith("_cmddia 1 _qsave _close _no\n", posted[0]);
            // An escape character is queued as a separate second string after the script.
            Assert.Equal("\x1B", posted[1]);

            session.RunPostedStrings();
            Assert.DoesNotContain("Unknown command", output.ToString());
            // The host saves the drawing as lines of text, one per entity, so the file shows that
            // only the inside polyline is left.
            Assert.Equal(new[] { $"{kept} Polyline 1.5,3,0 3,3,0 0" }, File.ReadAllLines(drawing));
            // The saved drawing is closed, so it is no longer the current document; Doc() may be
            // null here.
            Assert.NotEqual(drawing, AcHelper.Doc()?.Name);
            Assert.Equal((short)1, Application.GetSystemVariable("CMDDIA"));
        }

        [Fact]
        public void ZoomExtentsFitsTheDrawingIntoTheViewAndZoomPreviousGoesBack()
        {
            Start();
            new AcPolyline(new Point2dCollection { new Point2d(10, 20), new Point2d(50, 30) }).CreateAndAppendToDatabase();
            // Saved so the test can check that zoom previous restores exactly this view.
            var (centre, size) = (Application.GetSystemVariable("VIEWCTR"), Application.GetSystemVariable("VIEWSIZE"));
            AcUtilsUnmanaged.Invoke_ZoomExtents();
            // The centre is the midpoint of the extents: (10+50)/2 = 30 and (20+30)/2 = 25.
            Assert.Equal(new Point3d(30, 25, 0), (Point3d)Application.GetSystemVariable("VIEWCTR"));
            // VIEWSIZE is the view height. The extents are only 10 high, so a size of 30 comes
            // from fitting their 40-unit width.
            Assert.Equal(30.0, (double)Application.GetSystemVariable("VIEWSIZE"));
            AcUtilsUnmanaged.Invoke_ZoomPrevious();
            Assert.Equal((centre, size), (Application.GetSystemVariable("VIEWCTR"), Application.GetSystemVariable("VIEWSIZE")));
        }

        [Fact]
        public void ZoomingToExtentsCentresTheViewOnThem()
        {
            var (session, _) = Start();
            // ZoomWindow only queues a command, so the view changes only once the queue is run.
            AcEditorUtils.ZoomWindow(new WExtents(new Point2d(10, 20), new Point2d(30, 60)));
            session.RunPostedStrings();
            // Centre (20, 40) is the midpoint of the window; VIEWSIZE 40 is its height, 60 - 20,
            // and its 20-unit width already fits.
            Assert.Equal(new Point3d(20, 40, 0), (Point3d)Application.GetSystemVariable("VIEWCTR"));
            Assert.Equal(40.0, (double)Application.GetSystemVariable("VIEWSIZE"));
        }

        [Fact]
        public void RibbonPanelsAreAddedOnceInTheOrderOfTheirPositionsAndComeBackAfterAWorkspaceSwitch()
        {
            Start();
            // A new ribbon, so panels created by earlier tests are not counted.
            ComponentManager.Ribbon = new RibbonControl();
            // Created in the order C, A, B, B: panel B is created twice but is added once, and the
            // tab lists the panels by position.
            new TestPanel("C", 3, false);
            var a = new TestPanel("A", 1, false);
            new TestPanel("B", 2, true);
            new TestPanel("B", 2, true);
            var tab = Assert.Single(ComponentManager.Ribbon.Tabs);
            // A panel source id is its position, an underscore, then the panel id.
            Assert.Equal(new[] { "1_A", "2_B", "3_C" }, tab.Panels.Select(p => p.Source.Id));

            var panelB = tab.Panels[1];
            // Changing the colour theme rebuilds panel B, which is created with theme support, so
            // the tab then holds a different instance.
            Application.SetSystemVariable("COLORTHEME", (short)1);
            Assert.NotSame(panelB, tab.Panels[1]);

            // A removed panel comes back when the workspace changes, in its place by position.
            tab.Panels.RemoveAt(0);
            Application.SetSystemVariable("WSCURRENT", "Other");
            Assert.Equal(new[] { "1_A", "2_B", "3_C" }, tab.Panels.Select(p => p.Source.Id));
            // Strips the leading number and underscore: "12_Tools" gives "Tools".
            Assert.Equal("Tools", a.IdWithoutPosition("12_Tools"));
            // An id that already looks like "position_id" is refused when no position is given.
            Assert.Throws<ArgumentException>(() => new TestPanel("3_X", null, false));
        }

        [Fact]
        public void ClosingDiscardsTheDrawingsAndOnlyChangedOnesCountAsChanged()
        {
            Start();
            var unchanged = AcHelper.Doc();
            // A second Start leaves two drawings open, with the second one current, so only that
            // one gets the new layer.
            Start();
            var changed = AcHelper.Doc();
            new BELDERIX.AC.API.Entities.AcLayer("CHANGE").Create();
            Assert.Contains(changed, AcApplicationHelper.GetDocumentsWithChanges());
            Assert.DoesNotContain(unchanged, AcApplicationHelper.GetDocumentsWithChanges());

            // Closes every drawing without saving; afterwards none is open and there is no current
            // document.
            AcApplicationHelper.CloseAndDiscardAllDocuments();
            Assert.Equal(0, Application.DocumentManager.Count);
            Assert.Null(AcHelper.Doc());
        }

        /// <summary>
        /// Sets the tab, id, position and theme flag before registering events and creating the
        /// panel, since those two calls work with these values.
        /// </summary>
        private class TestPanel : RibbonPanelBasis
        {
            public TestPanel(string id, int? position, bool themeSupport)
            {
                RibbonTabId = "TAB_H015";
                RibbonPanelId = id;
                RibbonPanelPosition = position;
                ThemeSupport = themeSupport;
                RegisterDefaultEvents();
                CreateRibbonPanelIfNotExisting();
            }

            /// <summary>
            /// Exposes the protected id helper so the test can call it.
            /// </summary>
            public string IdWithoutPosition(string id) => GetRibbonPanelIdWithoutPosition(id);

            /// <summary>
            /// An empty source, enough to test where panels go and how many are added.
            /// </summary>
            protected override RibbonPanelSource CreateRibbonPanelSource() => CreateEmptyRibbonPanelSource();
        }
    }
}
