/*
 * Drives the BOXtools label commands through a host session on pipe 20 and its labels 10 and 11 in
 * WA_PIPE_TBL. Both labels start at orientation 0, Center/Baseline alignment and no label
 * definition. The constructor loads the plug-in into the session before any command runs. Results
 * are read back from the label rows, with orientations rounded to six places.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.MAP.BOXtools.Labels;
using BELDERIX.IM.MAP.BOXtools.Labels.EditLabelDef;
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
            // WA_PIPE_TBL holds the labels, their parent in FID_PARENT, and the alignment,
            // definition and text columns the commands write.
            using (var command = new SqliteCommand(@"CREATE TABLE WA_PIPE (FID INTEGER PRIMARY KEY, GEOM LINESTRING);
                CREATE TABLE WA_PIPE_TBL (FID INTEGER PRIMARY KEY, GEOM LABEL, FID_PARENT INTEGER, ORIENTATION REAL, HORIZONTAL_ALIGNMENT TEXT, VERTICAL_ALIGNMENT TEXT, LABEL_DEF_ID INTEGER, LABEL_TEXT TEXT);
                INSERT INTO WA_PIPE VALUES (20, 'LINESTRING (0 0, 0 10, 10 10)');
                INSERT INTO WA_PIPE_TBL VALUES (10, 'POINT (1 1)', 20, 0, 'Center', 'Baseline', NULL, NULL), (11, 'POINT (2 2)', 20, 0, 'Center', 'Baseline', NULL, NULL);", session.Document.Connection.Database))
            {
                command.ExecuteNonQuery();
            }
            var plugIn = new LabelEditPlugIn { Document = session.Document };
            // The registry is read before OnLoad, and this order is kept so the plug-in loads into
            // a session whose command registry already exists.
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

        /// <summary>
        /// Rounding hides floating error from the gon-to-degree conversion, e.g. 50 × 0.9.
        /// </summary>
        private double Orientation(long fid) => Math.Round(Label(fid).Attributes["ORIENTATION"].ValueDouble, 6);

        [Fact]
        public void OrientationOfOneLabelIsThePickedAngleInGonsWrittenInDegrees()
        {
            // Label 10 gets the picked 50 gons as 45 degrees; label 11 is untouched.
            session.Execute("GB_LABEL_ORIENTATION 10 50");
            Assert.Equal(45, Orientation(10));
            Assert.Equal(0, Orientation(11));
        }

        [Fact]
        public void OrientationOfSeveralLabelsTakesTheAngleOfTheDialogAndFoldsTheUpperHalfTurn()
        {
            // Read as gons, 300 is 270 degrees; taking off the upper half turn gives the asserted
            // 90 for both labels.
            session.Execute("GB_LABEL_ORIENTATION 10,11 absoluteNumericUpDown=300 btnApply");
            Assert.Equal(new[] { 90.0, 90.0 }, new[] { Orientation(10), Orientation(11) });
        }

        [Fact]
        public void AlignmentWritesTheChosenBasePointIntoEveryLabel()
        {
            // rbtnRightTop sets horizontal Right and vertical Top.
            session.Execute("GB_LABEL_ALIGNMENT 10,11 rbtnRightTop btnApply");
            Assert.All(new[] { Label(10), Label(11) }, label =>
                Assert.Equal("Right Top", label.Attributes["HORIZONTAL_ALIGNMENT"].ValueString + " " + label.Attributes["VERTICAL_ALIGNMENT"].ValueString));
        }

        [Fact]
        public void InfoOpensTheFormOfTheSelectedLabels()
        {
            // Pipe 20 is in the selection, but only labels 10 and 11 reach the form.
            session.Execute("GB_LABEL_INFO 10,11,20");
            Assert.Contains("shows FIDs: 10, 11", output.ToString());
        }

        [Fact]
        public void LabelCommandRunsTheToolOfTheKeywordTyped()
        {
            // 250 gons are 225 degrees, folded to 45. The unknown keyword on the next line leaves
            // label 10 at 0.
            session.Execute("GBLABEL ORIENTATION 11 250");
            Assert.Equal(45, Orientation(11));
            session.Execute("GBLABEL NOSUCHTOOL 10 50");
            Assert.Equal(0, Orientation(10));
        }

        [Fact]
        public void LabelDefinitionCommandWithoutAChosenDefinitionAsksToCompleteTheSettings()
        {
            // Apply with no definition chosen shows the settings error and writes nothing.
            session.Execute("GB_LABEL_LABELDEF 10 applyButton");
            Assert.Contains("The check of the settings yielded the following errors.", output.ToString());
            Assert.True(Label(10).Attributes["LABEL_DEF_ID"].IsDBNull);
        }

        [Fact]
        public void LabelDefinitionMenuOfLabelFormsOpensTheEditorOnTheFormsRecords()
        {
            var dialog = session.Document.Dialogs.Item(session.Document.Connection.FeatureClasses["WA_PIPE_TBL"]);
            // Follows the menu path of the form's plug-in, then cancels the editor.
            session.ShowForm(dialog, new DialogPlugIn[] { new LabelEditDefPlugIn() }, new long[] { 10, 11 },
                new[] { "NORLAVAN Label Definition Editor/Change applied Label Definition", "cancelButton" });
            Assert.Contains("Window \"Edit Label Definition\" -> Cancel", output.ToString());
        }

        [Fact]
        public void ApplyingALabelDefinitionWritesItAndTheTextItSelectsForTheParentIntoEachLabel()
        {
            var labels = session.Document.Connection.FeatureClasses["WA_PIPE_TBL"];
            // Definition 7 selects "DN " followed by the parent's FID, with $id as the parent's
            // FID; for parent 20 that gives "DN 20".
            var definition = new LabelDef(labels, 7, "Durchmesser", true, false) { SelectStatement = "SELECT 'DN ' || FID FROM WA_PIPE WHERE FID = $id" };
            session.Document.Connection.FeatureClasses["WA_PIPE"].LabelDefinitions.Add(definition);
            using (var editor = new DialogEditLabelDef(session.Document, new[] { Label(10), Label(11) }))
            {
                ((DataGridView)editor.Controls.Find("dataGridOptions", true).Single()).Rows[0].Cells[1].Value = definition;
                // Control.OnClick is protected, so reflection raises Click directly. PerformClick
                // would do nothing here, because the editor is never shown and its button cannot
                // be selected.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(editor.Controls.Find("applyButton", true).Single(), new object[] { EventArgs.Empty });
                Assert.Equal(DialogResult.OK, editor.DialogResult);
            }
            // Both labels get id 7 and the text "DN 20" selected for their parent 20.
            Assert.All(new[] { Label(10), Label(11) }, label => Assert.Equal("7 DN 20", label.Attributes["LABEL_DEF_ID"].ValueString + " " + label.Attributes["LABEL_TEXT"].ValueString));
        }
    }
}
