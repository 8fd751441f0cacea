/*
 * Runs the BOXtools document and dialog plug-ins in a host session whose document gets a WA_VALVE
 * table in the constructor. Each case then checks the session output or the valves' TYPE values.
 * For global updates, reference rows are written through the data API before the form is shown,
 * because the toolbar button depends on them.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.MAP.BOXtools.DocumentPlugin;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.MAP.BOXtools.Tests
{
    /// <summary>
    /// The MAP BOXtools jobs on a document with two valves. The licence server refuses, so the tests
    /// begin past the check: the plug-ins are attached as the host attaches licensed ones.
    /// </summary>
    public class BoxToolsTests : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public BoxToolsTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(BOXtoolsDocumentPlugin).Assembly.Location });
            // Creates three valves: 1 is Schieber, 2 and 3 are Klappe. The global update form
            // covers only 1 and 2, so valve 3 shows what stays untouched.
            using (var command = new SqliteCommand(@"CREATE TABLE WA_VALVE (FID INTEGER PRIMARY KEY, GEOM POINT, TYPE TEXT);
                INSERT INTO WA_VALVE VALUES (1, NULL, 'Schieber'), (2, NULL, 'Klappe'), (3, NULL, 'Klappe');", Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
        }

        /// <summary>
        /// Each access goes back to the session's current document.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        private FeatureClass Valves => Connection.FeatureClasses["WA_VALVE"];

        [Fact]
        public void CloseAllButtonOfTheStandardToolBarAsksTheHostToCloseItsWindows()
        {
            // The plug-in is added directly to the session's document plug-ins so that its toolbar
            // buttons exist.
            session.DocumentPlugIns.Add(new BOXtoolsDocumentPlugin { Document = session.Document });
            session.Execute("TOOLBAR Standard \"Close all\"");
            Assert.Contains("Asked to close all Industry Model windows.", output.ToString());
        }

        [Fact]
        public void GlobalUpdateWithReferenceRowWritesTheChosenRowIntoAllRecordsOfTheForm()
        {
            AddReferenceRow("Standard", "Hydrant");
            AddReferenceRow("Spezial", "Ventil");
            var dialog = session.Document.Dialogs.Item(Valves);
            // Clicks the toolbar image, picks the reference row Spezial in the combo box and
            // confirms; the form holds records 1 and 2.
            session.ShowFormToolBar(dialog, new DialogPlugIn[] { new ChangeGlobalWithReferenceRow.ChangeGlobalWithReferenceRow() },
                new long[] { 1, 2 }, new[] { "BTGlobalUpdate_light_16.png", "availableValuesComboBox=Spezial", "okButton" });
            Assert.Equal(DialogMode.GlobalUpdate, dialog.Mode);
            // Spezial's Ventil lands in both form records, while valve 3 keeps Klappe.
            Assert.Equal(new[] { "Ventil", "Ventil", "Klappe" }, new long[] { 1, 2, 3 }.Select(fid => Valves.GetFeature(fid).Attributes["TYPE"].ValueString));
        }

        [Fact]
        public void FormWithoutReferenceRowsGetsNoGlobalUpdateButton()
        {
            session.ShowFormToolBar(session.Document.Dialogs.Item(Valves), new DialogPlugIn[] { new ChangeGlobalWithReferenceRow.ChangeGlobalWithReferenceRow() },
                new long[] { 1 }, new string[0]);
            // Without any reference row, the toolbar image is never reported.
            Assert.DoesNotContain("BTGlobalUpdate_light_16.png", output.ToString());
        }

        private void AddReferenceRow(string name, string type)
        {
            // Create comes before the attribute is added, and Update then writes it, giving a
            // named row that sets TYPE.
            var row = new ReferenceRow(Valves) { Name = name };
            row.Create();
            row.ReferenceAttributes.Add(new Autodesk.Map.IM.Data.Attribute(Valves.Attributes["TYPE"]) { Value = type });
            row.Update();
        }
    }
}
