/*
 * Drives the FID search fly-in through session commands on a hydrant stored twice: attribute row
 * 31 in WA_HYDRANT, and utility point 30 in UT_HYDRANT linked to it by FID_ATTR. Results are read
 * back from the fly-in's own controls, with the result tree flattened to one line of text.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using BELDERIX.IM.MAP.BOXtools.ObjectSearchFid;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.MAP.BOXtools.Tests
{
    /// <summary>
    /// The FID search fly-in on a hydrant (attribute feature 31) drawn by its utility point 30. The
    /// licence server refuses, so the fly-in is shown as the host shows a licensed one.
    /// </summary>
    public class FidSearchTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// Created with the instance; the constructor gives it the document before attaching it to
        /// the session.
        /// </summary>
        private readonly DocumentFlyInFidSearch flyIn = new DocumentFlyInFidSearch();

        public FidSearchTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(DocumentFlyInFidSearch).Assembly.Location });
            using (var command = new SqliteCommand(@"CREATE TABLE WA_HYDRANT (FID INTEGER PRIMARY KEY, NAME TEXT);
                CREATE TABLE UT_HYDRANT (FID INTEGER PRIMARY KEY, GEOM POINT, FID_ATTR INTEGER);
                INSERT INTO WA_HYDRANT VALUES (31, 'H1');
                INSERT INTO UT_HYDRANT VALUES (30, 'POINT (5 5)', 31);", session.Document.Connection.Database))
            {
                command.ExecuteNonQuery();
            }
            flyIn.Document = session.Document;
            session.AttachFlyIn(flyIn);
        }

        public void Dispose()
        {
            session.Stop();
            session.Document.Connection.Dispose();
        }

        /// <summary>
        /// Searches all nested controls by name; Single throws when the name is missing or appears
        /// twice.
        /// </summary>
        private T Control<T>(string name) where T : Control => (T)flyIn.Controls.Find(name, true).Single();

        /// <summary>
        /// Top-level nodes are joined by " | ", and each is followed by its subnodes as " &gt; "
        /// chains, e.g. "UT_HYDRANT FID: 30 &gt; WA_HYDRANT FID: 31".
        /// </summary>
        private string Tree() => string.Join(" | ", Control<FeatureExplorerUserControl>("ResultTreeView").Controller.Nodes.Select(Text));

        private static string Text(INodeInformation node) =>
            node.Text + string.Concat(node.GetSubnodes().Select(n => " > " + Text(n)));

        [Fact]
        public void PickInTheMapShowsTheAttributeFeatureOfThePickedGeometry()
        {
            // Picking point 30 in the map puts attribute FID 31 into the text box.
            session.Execute("FLYIN DocumentFlyInFidSearch chooseInMapButton 30");
            Assert.Equal("31", Control<TextBox>("searchFidTextBox").Text);
            Assert.Equal("WA_HYDRANT FID: 31", Tree());
        }

        [Fact]
        public void SearchOfATypedFidShowsTheUtilityWithItsAttributeFeatureOrSaysNothingWasFound()
        {
            Control<TextBox>("searchFidTextBox").Text = "30";
            session.Execute("FLYIN DocumentFlyInFidSearch searchButton");
            // The utility node carries its attribute feature as a child.
            Assert.Equal("UT_HYDRANT FID: 30 > WA_HYDRANT FID: 31", Tree());

            Control<TextBox>("searchFidTextBox").Text = "99";
            session.Execute("FLYIN DocumentFlyInFidSearch searchButton");
            // An unknown FID leaves a single node without any FID text.
            Assert.DoesNotContain("FID:", Tree());
            Assert.Single(Control<FeatureExplorerUserControl>("ResultTreeView").Controller.Nodes);
        }

        [Fact]
        public void FidSearchCommandSwitchesTheFlyInBetweenFlyInAndFlyOut()
        {
            session.Execute("GB_FIDSEARCH");
            session.Execute("GB_FIDSEARCH");
            // The first command leaves the fly-in flown out; the second, echoed before its result,
            // brings it back in.
            Assert.Contains("Fly-in FlyOut" + Environment.NewLine + "Command: GB_FIDSEARCH" + Environment.NewLine + "Fly-in FlyIn", output.ToString());
        }
    }
}
