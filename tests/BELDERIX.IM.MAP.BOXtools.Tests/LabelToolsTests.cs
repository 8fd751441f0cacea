using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.MAP.BOXtools.Labels;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.MAP.BOXtools.Tests
{
    /// <summary>
    /// The label commands on two pipe labels (angles in the document's unit, degrees) and a pipe.
    /// The licence server refuses, so the plug-in is loaded as the host loads a licensed one.
    /// </summary>
    public class LabelToolsTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public LabelToolsTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(LabelEditPlugIn).Assembly.Location });
            using (var command = new SqliteCommand(@"CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, GEOM LINESTRING);
                CREATE TABLE WA_PIPE_TBL (FID INTEGER PRIMARY KEY, GEOM LABEL, FID_PARENT INTEGER, ORIENTATION REAL, HORIZONTAL_ALIGNMENT TEXT, VERTICAL_ALIGNMENT TEXT);
                INSERT INTO WA_PIPE VALUES (20, 'LINESTRING (0 0, 0 10, 10 10)');
                INSERT INTO WA_PIPE_TBL VALUES (10, 'POINT (1 1)', 20, 0, 'Center', 'Baseline'), (11, 'POINT (2 2)', 20, 0, 'Center', 'Baseline');", session.Document.Connection.Database))
            {
                command.ExecuteNonQuery();
            }
            var plugIn = new LabelEditPlugIn { Document = session.Document };
            _ = session.CommandRegistry;
            plugIn.OnLoad(session.Document, EventArgs.Empty);
            session.DocumentPlugIns.Add(plugIn);
        }

        public void Dispose()
        {
            session.Stop();
            session.Document.Connection.Dispose();
        }

        private Feature Label(long fid) => session.Document.Connection.FeatureClasses["WA_PIPE_TBL"].GetFeature(fid);

        private double Orientation(long fid) => Math.Round(Label(fid).Attributes["ORIENTATION"].ValueDouble, 6);

        [Fact]
        public void OrientationOfOneLabelIsThePickedAngleInGonsWrittenInDegrees()
        {
            session.Execute("GB_LABEL_ORIENTATION 10 50");
            Assert.Equal(45, Orientation(10));
            Assert.Equal(0, Orientation(11));
        }

        [Fact]
        public void OrientationOfSeveralLabelsTakesTheAngleOfTheDialogAndFoldsTheUpperHalfTurn()
        {
            session.Execute("GB_LABEL_ORIENTATION 10,11 absoluteNumericUpDown=300 btnApply");
            Assert.Equal(new[] { 90.0, 90.0 }, new[] { Orientation(10), Orientation(11) });
        }

        [Fact]
        public void AlignmentWritesTheChosenBasePointIntoEveryLabel()
        {
            session.Execute("GB_LABEL_ALIGNMENT 10,11 rbtnRightTop btnApply");
            Assert.All(new[] { Label(10), Label(11) }, label =>
                Assert.Equal("Right Top", label.Attributes["HORIZONTAL_ALIGNMENT"].ValueString + " " + label.Attributes["VERTICAL_ALIGNMENT"].ValueString));
        }

        [Fact]
        public void InfoOpensTheFormOfTheSelectedLabels()
        {
            session.Execute("GB_LABEL_INFO 10,11,20");
            Assert.Contains("shows FIDs: 10, 11", output.ToString());
        }

        [Fact]
        public void LabelCommandRunsTheToolOfTheKeywordTyped()
        {
            session.Execute("GBLABEL ORIENTATION 11 250");
            Assert.Equal(45, Orientation(11));
            session.Execute("GBLABEL NOSUCHTOOL 10 50");
            Assert.Equal(0, Orientation(10));
        }
    }
}
