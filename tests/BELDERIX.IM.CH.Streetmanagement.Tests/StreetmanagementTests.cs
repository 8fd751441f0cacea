/*
 * Runs the street management module's form plug-ins, feature rules, option pages and workflows
 * inside a HostSession over a document whose tables were built by the module's own structure
 * update. Each test uses a fresh instance, so each one gets its own session and connection,
 * started in the constructor and stopped in Dispose. Tests seed rows with plain SQL, attach a form
 * definition where the plug-in needs named controls, and drive the host with scripted answers:
 * clicks, picked FIDs, typed points and dialog replies. They then read the outcome back as strings
 * from the database or from the session's text output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Workflows.Forms;
using Belderix.Host;
using BELDERIX.IM.CH.Streetmanagement.Controllers;
using BELDERIX.IM.CH.Streetmanagement.DataModel;
using BELDERIX.IM.CH.Streetmanagement.DialogPlugins;
using BELDERIX.IM.CH.Streetmanagement.ObjectRules;
using BELDERIX.IM.CH.Streetmanagement.Settings;
using BELDERIX.IM.CH.Streetmanagement.Workflows.Controls;
using BELDERIX.IM.CH.Streetmanagement.Workflows.Forms;
using Xunit;

namespace BELDERIX.IM.CH.Streetmanagement.Tests
{
    /// <summary>
    /// The street management module's jobs as the host starts them, on a document the module's data
    /// model update made. The licence server refuses, so the tests begin past each check.
    /// </summary>
    public class StreetmanagementTests : IDisposable
    {
        /// <summary>
        /// Collects everything the host session writes, such as clicks, dialog messages, opened
        /// forms and report previews, so tests can search it after the fact.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        private readonly DocumentStructure update;

        /// <summary>
        /// Runs before every test: the steps are ordered so the module's update runs on a started
        /// session, and class lookups happen only after that update.
        /// </summary>
        public StreetmanagementTests()
        {
            session = new HostSession(output);
            session.Start(null);
            // The dictionary table is created by hand before the structure update, so the update
            // starts on a document that already has this table.
            Sql("CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER PRIMARY KEY, F_CLASS_NAME TEXT, CAPTION TEXT, F_CLASS_TYPE TEXT, TOPIC_ID INTEGER, READ_ONLY INTEGER, REPRESENTATION TEXT)");
            update = new DocumentStructure(Connection);
            // Builds all module tables, searches, redirects, workflows and rules that the tests
            // below expect to exist.
            new StructureUpdatePlugIn().Update(update);
            // Reloads the meta tables after the update, so later lookups such as
            // FeatureClasses["SM_RS_SIGN"] see the classes the update added.
            Connection.LoadMetaTables(true);
        }

        /// <summary>
        /// Stops the session first and disposes the connection only afterwards, since the session
        /// still reaches it through its document while stopping.
        /// </summary>
        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
        }

        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// Runs one or more statements with no result. Several statements may be joined with
        /// semicolons, and the tests rely on that when seeding related rows.
        /// </summary>
        private void Sql(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns only the first column of each row, converted with Convert.ToString. A NULL
        /// concatenated with || in SQLite stays NULL, so queries that may meet NULL wrap the column
        /// in COALESCE to get an empty field, as in "2|".
        /// </summary>
        private string[] Rows(string sql)
        {
            var rows = new List<string>();
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(Convert.ToString(reader[0]));
                    }
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Registers a form definition for a class and returns that class's dialog, so a plug-in
        /// can find the named controls ($-prefixed) it looks for. Both arguments are pasted into a
        /// quoted SQL literal, so a definition must not contain single quotes. Because NAME is the
        /// primary key, each class can get a form only once per test. IF NOT EXISTS lets a test
        /// call this for two classes, as the route test does.
        /// </summary>
        private Dialog Form(string className, string definition)
        {
            Sql("CREATE TABLE IF NOT EXISTS TB_FORMS (NAME TEXT PRIMARY KEY, DEFINITION TEXT)");
            Sql($"INSERT INTO TB_FORMS VALUES ('{className}.xml', '<Forms><Form FeatureClass=\"{className}\">{definition}</Form></Forms>')");
            return session.Document.Dialogs.Item(Connection.FeatureClasses[className]);
        }

        [Fact]
        public void DataModelUpdateMakesTheTablesSearchesRedirectsWorkflowsAndRules()
        {
            Assert.Contains("SM_RS_ANCHOR_LINE", Rows("SELECT name FROM sqlite_master WHERE type = 'table'"));
            Assert.Equal(new[] { "6000", "6001", "6002", "6003", "6100", "6101" }, Rows("SELECT ID FROM TB_POSITION_FINDER ORDER BY ID"));
            Assert.Equal(new[] { "SM_CO_SECTION_L.FID_SECTION>SM_CO_SECTION.FID", "SM_ST_STREET_L.FID_ATTR>SM_ST_STREET.FID", "SM_CO_SECTION_A.FID_SECTION>SM_CO_SECTION.FID" },
                Rows("SELECT F_TABLE_NAME || '.' || F_COLUMN_NAME || '>' || DIALOG_TABLE_NAME || '.' || DIALOG_COLUMN_NAME FROM TB_GN_INFO_REDIRECT ORDER BY ID"));
            Assert.Equal(new[] { "GBSM_ACQUISITION", "SMStreetCreate", "SMCOSection Create", "RSPositionDetailCreate", "GBSM_ANALYZE", "GBSM_REPORT", "SMAnPrintReport" },
                Rows("SELECT NAME FROM TB_WORKFLOW ORDER BY ID"));
            Assert.Equal(8, Connection.RuleBases.Count(r => r.RuleDef.Name == "GB_Update_HelpLineBySign_AU"));
            Assert.Equal(new[] { "SM_RS_POSITION" }, Connection.RuleBases.Where(r => r.RuleDef.Name == "GB_Update_HelpLinesByPosition_AU").Select(r => r.FeatureClass.Name));

            // The steps ran once: a second update finds the document at the last version.
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
            // Counts are taken after a second update over a new DocumentStructure. If any step
            // inserted its rows again, these numbers would grow.
            Assert.Equal(3, Rows("SELECT ID FROM TB_GN_INFO_REDIRECT").Length);
            Assert.Equal(new[] { "33" }, Rows("SELECT count(*) FROM SM_RC_RECONST_MOD"));
        }

        /// <summary>
        /// Feeds the options page "control=value" answers. The section calculation is set to the
        /// first key of the calculation list, and the test below expects the first value of that
        /// same list to come back as the stored integer.
        /// </summary>
        private void SaveSettings(string autoCreateHelplines) =>
            session.UseOptionPage(new GbSmSettingsOptionPage { Document = session.Document }, new[] { "coBo_AutoCreateHelplines=" + autoCreateHelplines, "coBo_SetCoSectionsCalc=" + new SmCalcLists().getCoSectionsCalcList().Keys.First() });

        [Fact]
        public void SettingsPageStoresTheSectionCalculationAndTheHelpLineSwitch()
        {
            SaveSettings("Ja");

            Assert.Equal("True", session.Document.Settings.ReadString("ThemaStrassenmanagement", "AutoCreateHelplines", Dependency.PerUser));
            Assert.Equal(new SmCalcLists().getCoSectionsCalcList().Values.First(), session.Document.Settings.ReadInt32("ThemaStrassenmanagement", "Calculate.CoSections.Default", Dependency.PerUser, -1));
            Assert.True(StreetmanagementSettings.Instance.AutoCreateHelplines);
        }

        [Fact]
        public void HelpLineRulesDrawTheLineFromThePositionToItsSignAndFollowAMovedPosition()
        {
            var rules = new HelpLineFeatureRules { Connection = Connection };
            // A position at (0 0) and a sign at (3 4) linked through FID_RS_POSITION 1, which
            // gives an expected line from (0 0) to (3 4).
            Sql("INSERT INTO SM_RS_POSITION (FID, GEOM) VALUES (1, 'POINT (0 0)'); INSERT INTO SM_RS_SIGN (FID, GEOM, FID_RS_POSITION) VALUES (2, 'POINT (3 4)', 1)");
            var sign = Connection.FeatureClasses["SM_RS_SIGN"].GetFeature(2);

            // With the switch off, the sign rule must write nothing to SM_RS_ANCHOR_LINE.
            SaveSettings("Nein");
            rules.GB_Update_HelpLineBySign_AU(new[] { new FeatureEventArgs(sign) });
            Assert.Empty(Rows("SELECT FID FROM SM_RS_ANCHOR_LINE"));

            SaveSettings("Ja");
            rules.GB_Update_HelpLineBySign_AU(new[] { new FeatureEventArgs(sign) });
            // The line runs from the position to the sign. It stores both FIDs and sets
            // GB_SYSTEM_CREATED to 1, the flag the position rule below checks.
            Assert.Equal(new[] { "LINESTRING (0 0, 3 4)|1|2|1" }, Rows("SELECT GEOM || '|' || FID_RS_POSITION || '|' || FID_RS_SIGN || '|' || GB_SYSTEM_CREATED FROM SM_RS_ANCHOR_LINE"));

            Sql("UPDATE SM_RS_POSITION SET GEOM = 'POINT (1 1)'");
            // After the position moves to (1 1), the position rule redraws the line's start point
            // and leaves its end on the sign at (3 4).
            rules.GB_Update_HelpLinesByPosition_AU(new[] { new FeatureEventArgs(Connection.FeatureClasses["SM_RS_POSITION"].GetFeature(1)) });
            Assert.Equal(new[] { "LINESTRING (1 1, 3 4)" }, Rows("SELECT GEOM FROM SM_RS_ANCHOR_LINE"));

            // A line the user drew (no system flag) is left as it is.
            Sql("UPDATE SM_RS_ANCHOR_LINE SET GB_SYSTEM_CREATED = 0; UPDATE SM_RS_POSITION SET GEOM = 'POINT (2 2)'");
            rules.GB_Update_HelpLinesByPosition_AU(new[] { new FeatureEventArgs(Connection.FeatureClasses["SM_RS_POSITION"].GetFeature(1)) });
            Assert.Equal(new[] { "LINESTRING (1 1, 3 4)" }, Rows("SELECT GEOM FROM SM_RS_ANCHOR_LINE"));
        }

        [Fact]
        public void StreetFormCopiesTheShownLengthIntoTheStreet()
        {
            Sql("INSERT INTO SM_ST_STREET (FID, NAME_NUMBER) VALUES (1, 'Bahnhofstrasse')");
            var dialog = Form("SM_ST_STREET", "<Button Name=\"$SMCOPYLENGTHGEOM\" />");
            dialog.Controls.Add(new Autodesk.Map.IM.Forms.DialogControls.Control("$length") { Value = "123.5" });

            session.ShowForm(dialog, new DialogPlugIn[] { new SmCoStreetDialogPlugIn() }, new[] { 1L }, new[] { "$SMCOPYLENGTHGEOM" });

            Assert.Equal(new[] { "123.5" }, Rows("SELECT LENGTH FROM SM_ST_STREET"));
        }

        [Fact]
        public void ReconstructionFormLinksTheStreetChosenInTheAddWindowOnce()
        {
            Sql("INSERT INTO SM_ST_STREET (FID, NAME_NUMBER) VALUES (1, 'Bahnhofstrasse'), (2, 'Seestrasse'); INSERT INTO SM_RC_RECONSTR (FID, NAME_NUMBER) VALUES (10, 'Sanierung 2026')");
            var dialog = Form("SM_RC_RECONSTR", "<TreeView Name=\"$APISTREETDETAILLIST\" /><Button Name=\"$APIBTNADDSTREET\" />");

            session.ShowForm(dialog, new DialogPlugIn[] { new SmRcReconstrDialogPlugIn() }, new[] { 10L },
                new[] { "$APIBTNADDSTREET", "textBoxSearch=see", "buttonSearch", "listBoxFeatures=Seestrasse", "buttonOk", "$APIBTNADDSTREET", "listBoxFeatures=Seestrasse", "buttonOk" });

            // A single row 10|2 shows that the second choice of the same street for project 10
            // added no duplicate.
            Assert.Equal(new[] { "10|2" }, Rows("SELECT FID_RECONSTRUCTION || '|' || FID_STREET FROM SM_RC_STREET_RECONSTR"));
        }

        [Fact]
        public void ReconstructionFormLinksAStreetOfAnotherProjectAndUnlinksItFromThisProjectOnly()
        {
            Sql("INSERT INTO SM_ST_STREET (FID, NAME_NUMBER, STREET_NAME, STREET_NUMBER) VALUES (2, 'Seestrasse', 'Seestrasse', '7'); INSERT INTO SM_RC_RECONSTR (FID, NAME_NUMBER) VALUES (10, 'Sanierung 2026'), (11, 'Sanierung 2025');" +
                "INSERT INTO SM_RC_STREET_RECONSTR (FID, FID_RECONSTRUCTION, FID_STREET) VALUES (50, 11, 2)");
            var dialog = Form("SM_RC_RECONSTR", "<TreeView Name=\"$APISTREETDETAILLIST\" /><Button Name=\"$APIBTNADDSTREET\" />");

            var plugIn = new SmRcReconstrDialogPlugIn();
            session.ShowForm(dialog, new DialogPlugIn[] { plugIn }, new[] { 10L }, new[] { "$APIBTNADDSTREET", "listBoxFeatures=Seestrasse", "buttonOk" });
            Assert.Equal(new[] { "10|2", "11|2" }, Rows("SELECT FID_RECONSTRUCTION || '|' || FID_STREET FROM SM_RC_STREET_RECONSTR ORDER BY FID_RECONSTRUCTION"));

            // The form shows the record again with its new street, which the user unlinks.
            plugIn.OnRecordChecking(dialog, new RecordCheckingEventArgs());
            var tree = (TreeView)dialog.Controls.ApiItem("$APISTREETDETAILLIST");
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            // The menu path names the tree, the node text built from STREET_NAME and
            // STREET_NUMBER, and the remove entry, so the seeded name 'Seestrasse' and number '7'
            // must match this text.
            session.ClickTreeNodeMenu(dialog, new[] { "$APISTREETDETAILLIST", "Strassenname/Seestrasse( 7 )", "Das Element aus Ansicht entfernen" });
            Assert.Equal(new[] { "11|2" }, Rows("SELECT FID_RECONSTRUCTION || '|' || FID_STREET FROM SM_RC_STREET_RECONSTR"));
        }

        [Fact]
        public void SectionFormCalculatesTheAreaAndTellsWhatIsMissing()
        {
            Sql("INSERT INTO SM_CO_SECTION (FID, LENGTH, WIDTH) VALUES (1, 100, 6.5), (2, 80, NULL)");
            var dialog = Form("SM_CO_SECTION", "<Button Name=\"$SMCALCSECTION\" />");

            session.ShowForm(dialog, new DialogPlugIn[] { new SmCoSectionDialogPlugIn() }, new[] { 1L }, new[] { "Flächenberechnung/CoSectionArea" });
            session.ShowForm(dialog, new DialogPlugIn[] { new SmCoSectionDialogPlugIn() }, new[] { 2L }, new[] { "Flächenberechnung/CoSectionArea", "OK" });

            Assert.Equal(new[] { "1|650", "2|" }, Rows("SELECT FID || '|' || COALESCE(AREA, '') FROM SM_CO_SECTION ORDER BY FID"));
            // Only the output after the last click is searched, so the message about the missing
            // area must belong to the run on section 2.
            Assert.Contains("Fläche", output.ToString().Substring(output.ToString().LastIndexOf("Clicked")));
        }

        [Fact]
        public void SectionFormNamesTheSectionsAfterTheirStreetOverwritingOnlyWhenAsked()
        {
            Sql("INSERT INTO SM_ST_STREET (FID, STREET_NAME) VALUES (100, 'Bahnhofstrasse');" +
                "INSERT INTO SM_CO_SECTION (FID, FID_STREET, SECTION_NUMBER, SECTION_NAME) VALUES (200, 100, '1', NULL), (201, 100, '2', 'Alt')");
            var dialog = Form("SM_CO_SECTION", "<Button Name=\"$APIBTNGENERATESECTIONNAME\" />");
            var clicks = new[] { "Admin/Abschnittnamen generieren", "No", "allInFilterRadioButton", "okButton", "OK" };

            // Answering "No" fills only the empty name of section 200 and keeps "Alt" on section
            // 201.
            session.ShowForm(dialog, new DialogPlugIn[] { new SmCoSectionDialogPlugIn() }, new[] { 200L, 201L }, clicks);
            Assert.Equal(new[] { "Bahnhofstrasse 1", "Alt" }, Rows("SELECT SECTION_NAME FROM SM_CO_SECTION ORDER BY FID"));

            // The same click sequence runs again, now answering "Yes", so section 201's existing
            // name is replaced as well.
            clicks[1] = "Yes";
            session.ShowForm(dialog, new DialogPlugIn[] { new SmCoSectionDialogPlugIn() }, new[] { 200L, 201L }, clicks);
            Assert.Equal(new[] { "Bahnhofstrasse 1", "Bahnhofstrasse 2" }, Rows("SELECT SECTION_NAME FROM SM_CO_SECTION ORDER BY FID"));
        }

        [Fact]
        public void InspectionFormCalculatesTheConditionValueOfTheBituminousDamages()
        {
            Sql("INSERT INTO SM_CO_INSPECTION (FID, ID_DAM_EXT_COATING_DAMAGE, ID_DAM_SEV_COATING_DAMAGE, ID_DAM_EXT_PATCH, ID_DAM_SEV_PATCH) VALUES (1, 2, 3, 1, 2);" +
                "INSERT INTO SM_CO_INSPECTION (FID, ID_DAM_EXT_COATING_DAMAGE, ID_DAM_SEV_COATING_DAMAGE, ID2_DAM_EXT_PATCH, ID2_DAM_SEV_PATCH) VALUES (2, 2, 3, 1, 1);" +
                "INSERT INTO SM_CO_INSPECTION (FID, ID_DAM_EXT_STRUCTURAL_DAMAGE, ID_DAM_SEV_STRUCTURAL_DAMAGE) VALUES (3, 5, 5)");
            var dialog = Form("SM_CO_INSPECTION", "<Button Name=\"$APICALCCONDITIONVALUE\" />");
            var button = (Button)null;
            // Each record gets its own show, switch to edit mode and button click. The click's
            // message box is answered "OK" so the loop does not stop on it.
            foreach (var fid in new[] { 1L, 2L, 3L })
            {
                session.ShowForm(dialog, new DialogPlugIn[] { new SmCoInspectionDialogPlugIn() }, new[] { fid }, new string[0]);
                button = (Button)dialog.Controls.ApiItem("$APICALCCONDITIONVALUE");
                dialog.ChangeMode(DialogMode.Edit);
                RunWithAnswers(button.PerformClick, "OK");
            }

            // (2 * 3 * 2 + 1 * 2 * 1) / 10; concrete and bituminous damages together are refused; at most 5.
            Assert.Equal(new[] { "1|1.4", "2|", "3|5.0" }, Rows("SELECT FID || '|' || COALESCE(CONDITION_VALUE, '') FROM SM_CO_INSPECTION ORDER BY FID"));
        }

        [Fact]
        public void SignFormToolBarDrawsTheHelpLineAndMovesTheSignToANewPosition()
        {
            Sql("INSERT INTO SM_RS_POSITION (FID, GEOM) VALUES (1, 'POINT (0 0)'); INSERT INTO SM_RS_SIGN (FID, GEOM, FID_RS_POSITION) VALUES (2, 'POINT (3 4)', 1)");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["SM_RS_SIGN"]);

            session.ShowFormToolBar(dialog, new DialogPlugIn[] { new SmRsSignDialogPlugIn() }, new[] { 2L },
                new[] { "Hilfslinie erstellen", "Hilfslinie erstellen", "Post neue Signalposition erstellen", "10,10" });

            Assert.Equal(new[] { "LINESTRING (0 0, 3 4)" }, Rows("SELECT GEOM FROM SM_RS_ANCHOR_LINE"));
            // The join checks that the sign now points at a position located at (10 10) with the
            // generated name, not at the old position 1.
            Assert.Equal(new[] { "POINT (10 10)|GeneratedSignPosition" },
                Rows("SELECT p.GEOM || '|' || p.NAME_NUMBER FROM SM_RS_POSITION p JOIN SM_RS_SIGN s ON s.FID_RS_POSITION = p.FID"));
        }

        [Fact]
        public void PatchFormDigitizesAnAreaOfThePatchAndCalculatesItsArea()
        {
            Sql("INSERT INTO SM_PA_PATCH (FID, PATCH_LENGTH, PATCH_WIDTH) VALUES (1, 4, 2.5)");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["SM_PA_PATCH"]);

            session.ShowFormToolBar(dialog, new DialogPlugIn[] { new SmPaPatchDialogPlugIn() }, new[] { 1L }, new[] { "Geometrie digital erfassen", "0,0;4,0;4,3;0,3" });
            session.ShowForm(dialog, new DialogPlugIn[] { new SmPaPatchDialogPlugIn() }, new[] { 1L }, new[] { "Flächenberechnung/CoSectionArea", "okButton", "OK" });

            Assert.Equal(new[] { "POLYGON ((0 0, 4 0, 4 3, 0 3))|1" }, Rows("SELECT GEOM || '|' || FID_PA_PATCH FROM SM_PA_PATCH_A"));
            Assert.Equal(new[] { "10" }, Rows("SELECT PATCH_AREA FROM SM_PA_PATCH"));
        }

        [Fact]
        public void RouteFormsWriteTheDecimalColourOfAChangedOrNewColour()
        {
            Sql("INSERT INTO SM_CS_PA_ROUTE (FID, NAME_NUMBER) VALUES (1, 'Parkleitroute'); INSERT INTO SM_WS_DRIVING_ROUTE (FID, NAME_NUMBER) VALUES (1, 'Winterdienst')");
            foreach (var (className, plugIn) in new (string, DialogPlugIn)[] { ("SM_CS_PA_ROUTE", new SmCsPaRouteDialogPlugIn()), ("SM_WS_DRIVING_ROUTE", new SmWsDrivingRouteDialogPlugIn()) })
            {
                var dialog = Form(className, "<TreeView Name=\"$APITVROUTES\" /><TreeView Name=\"$APITVSIGNS\" /><TreeView Name=\"$APITVINFOS\" /><Button Name=\"$APIBTNHIGHLIGHTLINES\" />" +
                    "<Button Name=\"$APIBTNUNHIGHLIGHTLINES\" /><Button Name=\"$APIBTNLINESSELECTINMAP\" /><Button Name=\"$APIBTNSIGNSSELECTINMAP\" />");
                // ValueChanged is set to true so the update handler treats the colour as edited.
                // Without it, the update leaves the decimal value unchanged, as the second update
                // below shows.
                dialog.Controls.Add(new Autodesk.Map.IM.Forms.DialogControls.Control("DISPLAY_COLOR") { Value = "#00FF00", ValueChanged = true });
                dialog.Controls.Add(new Autodesk.Map.IM.Forms.DialogControls.Control("DISPLAY_COLOR_DECIMAL"));
                session.ShowForm(dialog, new[] { plugIn }, new[] { 1L }, new string[0]);

                plugIn.OnRecordUpdating(dialog, new RecordModifyCancelEventArgs());
                // "#00FF00" is expected as the hex digits with FF in front, read in base 16:
                // 0xFF00FF00 = 4278255360.
                Assert.Equal(Convert.ToInt64("FF00FF00", 16).ToString(), dialog.Controls.Item("DISPLAY_COLOR_DECIMAL").Value);

                dialog.Controls.Item("DISPLAY_COLOR").Value = "#0000FF";
                dialog.Controls.Item("DISPLAY_COLOR").ValueChanged = false;
                plugIn.OnRecordUpdating(dialog, new RecordModifyCancelEventArgs());
                // The colour was changed to blue, but ValueChanged is false, so the update keeps
                // the old decimal.
                Assert.Equal(Convert.ToInt64("FF00FF00", 16).ToString(), dialog.Controls.Item("DISPLAY_COLOR_DECIMAL").Value);
                plugIn.OnRecordInserting(dialog, new RecordModifyCancelEventArgs());
                // An insert converts the colour even though ValueChanged is false: 0xFF0000FF =
                // 4278190335.
                Assert.Equal(Convert.ToInt64("FF0000FF", 16).ToString(), dialog.Controls.Item("DISPLAY_COLOR_DECIMAL").Value);
            }
        }

        [Fact]
        public void ParkingRouteFormLinksTheRouteLineAndSignpostPickedInTheMap()
        {
            Sql("INSERT INTO SM_CS_PA_ROUTE (FID, NAME_NUMBER) VALUES (1, 'P1'); INSERT INTO SM_CS_PA_ROUTE_L (FID, NAME_NUMBER) VALUES (500, 'Strecke A');" +
                "INSERT INTO SM_CS_PA_SIGNPOST (FID, NAME_NUMBER) VALUES (600, 'Wegweiser 3')");
            var dialog = Form("SM_CS_PA_ROUTE", "<TreeView Name=\"$APITVROUTES\" /><TreeView Name=\"$APITVSIGNS\" /><Button Name=\"$APIBTNHIGHLIGHTLINES\" />" +
                "<Button Name=\"$APIBTNUNHIGHLIGHTLINES\" /><Button Name=\"$APIBTNLINESSELECTINMAP\" /><Button Name=\"$APIBTNSIGNSSELECTINMAP\" />");

            session.ShowForm(dialog, new DialogPlugIn[] { new SmCsPaRouteDialogPlugIn() }, new[] { 1L }, new[] { "$APIBTNLINESSELECTINMAP", "500", "$APIBTNSIGNSSELECTINMAP", "600", "$APIBTNSIGNSSELECTINMAP", "500" });

            // The link row's name joins the route name and the picked feature's name with a hyphen
            // ("P1" + "-" + "Strecke A").
            Assert.Equal(new[] { "P1-Strecke A|1|500" }, Rows("SELECT NAME_NUMBER || '|' || FID_CS_PA_ROUTE || '|' || FID_CS_PA_ROUTE_L FROM SM_CS_PA_ROUTE_LINE"));
            Assert.Equal(new[] { "P1-Wegweiser 3|1|600" }, Rows("SELECT NAME_NUMBER || '|' || FID_CS_PA_ROUTE || '|' || FID_CS_PA_SIGNPOST FROM SM_CS_PA_ROUTE_SIGNPOST"));
        }

        /// <summary>Shows the choice of two kinds as the workflow does, checks one and confirms with the answers given.</summary>
        private void RunChoiceWorkflow(string closedHandler, string key, string[][] items, string chosen, string answers)
        {
            var plugIn = new GBStreetmanagementWorkflows { WorkflowSupport = session.WorkflowSupport };
            var data = new RadioButtonData(session.WorkflowSupport, key, "Bitte auswählen:", "ThemaStrassenmanagement", key)
            {
                AvailableItems = items.Select(i => new RadioButtonData.DataItem(i[0], i[1])).ToArray(),
            };
            var control = new RadioButtonControlDesktop(data);
            var closed = typeof(GBStreetmanagementWorkflows).GetMethod(closedHandler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            ShowContainer((EventHandler)Delegate.CreateDelegate(typeof(EventHandler), plugIn, closed), control);
            ((System.Windows.Forms.RadioButton)control.Controls.Find(chosen, true)[0]).Checked = true;
            session.Execute("WFBUTTON OK " + answers);
        }

        [Fact]
        public void SectionWorkflowDigitizesTheSectionLineAndMakesItsSection()
        {
            RunChoiceWorkflow("wfSecCrCont_Closed", "CreateGeomType", new[] { new[] { "Abschnittfläche", "area" }, new[] { "Abschnittlinie", "line" } }, "line", "0,0;20,0");

            var section = Assert.Single(Rows("SELECT FID FROM SM_CO_SECTION"));
            Assert.Equal(new[] { "LINESTRING (0 0, 20 0)|" + section }, Rows("SELECT GEOM || '|' || FID_SECTION FROM SM_CO_SECTION_L"));
            // The fly-in message must name the new section's FID, so the workflow hands the
            // created record to the display.
            Assert.Contains($"Workflow fly-in registers SM_CO_SECTION {section} for display", output.ToString());
        }

        [Fact]
        public void StreetWorkflowMakesAStreetWithoutGeometry()
        {
            RunChoiceWorkflow("wfStrCrCont_Closed", "CreateStreetType", new[] { new[] { "Strasse MIT Geometrie", "geom" }, new[] { "Strasse OHNE Geometrie", "without" } }, "without", "");

            Assert.Single(Rows("SELECT FID FROM SM_ST_STREET"));
            Assert.Empty(Rows("SELECT FID FROM SM_ST_STREET_L"));
            Assert.EndsWith("Workflow fly-in hidden", output.ToString().TrimEnd());
        }

        [Fact]
        public void ReconstructionDetailFormCalculatesTheCostsOfAllRecordsOfTheFilter()
        {
            Sql("INSERT INTO SM_RC_RECONSTR_DETAIL (FID, QUANTITY, COST_PER_UNIT) VALUES (1, 10, 12.5), (2, 3, 4), (3, NULL, 4)");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["SM_RC_RECONSTR_DETAIL"]);

            session.ShowForm(dialog, new DialogPlugIn[] { new SmRcReconstrDetailDialogPlugIn() }, new[] { 1L, 2L, 3L },
                new[] { "Berechnungen/Kosten berechnen", "allInFilterRadioButton", "okButton", "OK" });

            Assert.Equal(new[] { "1|125", "2|12", "3|" }, Rows("SELECT FID || '|' || COALESCE(COST_DETAIL, '') FROM SM_RC_RECONSTR_DETAIL ORDER BY FID"));
        }

        [Fact]
        public void AutofieldsPageSwitchesTheCreationStampsOfTheModulesRules()
        {
            session.UseOptionPage(new OptionPageSaveDate { Document = session.Document, IsWriteable = true }, new[] { "dateCreationCheckBox=True", "userCreationCheckBox=True" });
            var street = Connection.FeatureClasses["SM_ST_STREET"].CreateFeature();

            new DateCreationFeatureRule { Connection = Connection }.GB_Insert_DateCreation_BI(new[] { new FeatureCancelEventArgs(street) }, "DATE_CREATION");
            new UserCreationFeatureRule { Connection = Connection }.GB_Insert_UserCreation_BI(new[] { new FeatureCancelEventArgs(street) }, "USER_CREATION");

            // The switch is stored in the config scope under the module's settings section, not
            // per user.
            Assert.Equal("True", session.Document.Settings.ReadString("ThemaStrassenmanagement", "DateSet.DateCreationAutoSetEnabled.Default", Dependency.Config));
            // The creation date must lie within a minute before now. The user only has to be set,
            // since the signed-in name depends on the machine.
            Assert.InRange(DateTime.Now - street.Attributes["DATE_CREATION"].ValueDateTime, TimeSpan.Zero, TimeSpan.FromMinutes(1));
            Assert.False(street.Attributes["USER_CREATION"].IsDBNull);
        }

        [Fact]
        public void InterlisAndReportPagesStoreTheirSettings()
        {
            var logo = Path.Combine(Path.GetTempPath(), "h032-logo.png");
            using (var bitmap = new System.Drawing.Bitmap(300, 60))
            {
                bitmap.SetResolution(96, 96);
                bitmap.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
            }
            foreach (var (name, words) in new[] { ("OptionPageIli2", new[] { "oidTypeComboBox=STANDARDOID", "prefixTextBox=CH1234AB" }), ("OptionPageReport", new[] { "ReOpHeaRow01=Strassenmanagement", "LogoPath=" + logo }) })
            {
                // Both pages are created by full type name from the assembly that holds
                // OptionPageSaveDate. A name missing from it makes GetType return null, and
                // CreateInstance then throws.
                var page = (DocumentOptionPage)Activator.CreateInstance(typeof(OptionPageSaveDate).Assembly.GetType("BELDERIX.IM.CH.Streetmanagement." + name));
                page.Document = session.Document;
                session.UseOptionPage(page, words);
            }

            // The OID checker reads back what the Interlis page stored and must accept it,
            // returning the typed prefix.
            Assert.True(new BELDERIX.IM.API.Interlis2OID.Ili2OidChecker().GetAndCheckOidTypeAndPrefix(session.Document.Settings, out _, out var prefix));
            Assert.Equal("CH1234AB", prefix);
            Assert.Equal("Strassenmanagement", session.Document.Settings.ReadString("BELDERIX.Reports.Options", "ReOpHeaRow01", Dependency.ALL));
        }

        [Fact]
        public void PositionFormListsTheSignsOfThePositionAndDigitizesANewOne()
        {
            Sql("INSERT INTO SM_RS_POSITION (FID, GEOM) VALUES (1, 'POINT (0 0)'); INSERT INTO SM_RS_SIGN (FID, GEOM, FID_RS_POSITION, MOUNTING_ORDER) VALUES (2, 'POINT (3 4)', 1, 1)");
            // The class caption of the data model, which the tree shows and the digitize menu looks for.
            Connection.FeatureClasses["SM_RS_SIGN"].Caption = "Anzeigeschilder";
            // The application's system connection (the host leaves it unset): the signed-in user is no system user.
            session.Document.Application.Connection = Connection.TBSysConnection;
            var dialog = Form("SM_RS_POSITION", "<TreeView Name=\"$APITVPOSITIONS\" />");
            session.ShowForm(dialog, new DialogPlugIn[] { new SmRsPositionDialogPlugIn() }, new[] { 1L }, new string[0]);
            // A local function, because the tree is rebuilt after digitizing. It is looked up
            // again on each call instead of keeping a stale node.
            TreeNode Signs() => ((TreeView)dialog.Controls.ApiItem("$APITVPOSITIONS")).Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Anzeigeschilder");

            Assert.Equal(1, Signs().Nodes.Count);
            RunWithAnswers(Signs().ContextMenu.MenuItems.OfType<MenuItem>().Single(m => m.Text == "Geometrie").PerformClick, "5,5");

            Assert.Equal(new[] { "1", "1" }, Rows("SELECT FID_RS_POSITION FROM SM_RS_SIGN"));
            Assert.Equal(2, Signs().Nodes.Count);
        }

        [Fact]
        public void CrossroadFormShowsTheCoordinatesOfItsPoint()
        {
            Sql("INSERT INTO SM_ST_CROSSROAD (FID, NAME_NUMBER) VALUES (1, 'Kreuzung Post'); INSERT INTO SM_ST_CROSSROAD_P (FID, GEOM, FID_ATTR) VALUES (5, 'POINT (2600123.25 1200456.5)', 1)");
            var dialog = Form("SM_ST_CROSSROAD", "<Label Name=\"$APISHOWCOORDINATE\" />");

            session.ShowForm(dialog, new DialogPlugIn[] { new SmStCrossroadDialogPlugIn() }, new[] { 1L }, new string[0]);

            Assert.Equal("2’600’123.250 / 1’200’456.500", ((Label)dialog.Controls.ApiItem("$APISHOWCOORDINATE")).Text);
        }

        [Fact]
        public void CarParkFormListsFeesAndOpeningsAndDeletesTheSelectedFee()
        {
            Sql("INSERT INTO SM_CS_CAR_PARK (FID, NAME_NUMBER) VALUES (1, 'Parkhaus Mitte');" +
                "INSERT INTO SM_CS_CAR_PARK_FEES (FID, FID_CAR_PARK, DESCRIPTION, COST, ORDERING) VALUES (10, 1, 'Nacht', 1, 2), (11, 1, 'Tag', 2.5, 1);" +
                "INSERT INTO SM_CS_CAR_PARK_OPENING (FID, FID_CAR_PARK, DESCRIPTION, TIME_FROM, TIME_TO, ORDERING) VALUES (20, 1, 'Werktags', 6.3, 22, 1)");
            var dialog = Form("SM_CS_CAR_PARK", "<TreeView Name=\"$APITVFEES\" /><TreeView Name=\"$APITVOPENING\" />");
            session.ShowForm(dialog, new DialogPlugIn[] { new SmCsCarParkDialogPlugIn() }, new[] { 1L }, new string[0]);
            var fees = (TreeView)dialog.Controls.ApiItem("$APITVFEES");
            var openings = (TreeView)dialog.Controls.ApiItem("$APITVOPENING");

            Assert.Equal(new[] { "Tag", "Nacht" }, fees.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text.Split(' ')[0]));
            Assert.Equal("Werktags : 06:30-22:00", openings.Nodes[0].Nodes[0].Text);

            // The second fee node is "Nacht", FID 10. Its context menu has a single entry, which
            // must delete only that fee.
            fees.SelectedNode = fees.Nodes[0].Nodes[1];
            fees.SelectedNode.ContextMenu.MenuItems.OfType<MenuItem>().Single().PerformClick();

            Assert.Equal(new[] { "11" }, Rows("SELECT FID FROM SM_CS_CAR_PARK_FEES"));
        }

        [Fact]
        public void RoadSignFormListsItsMarkingsAndDigitizesLinesOfTheSign()
        {
            Sql("INSERT INTO SM_RS_ROAD_SIGN (FID) VALUES (1); INSERT INTO SM_RS_MARK_TYPE_TBD (ID, VALUE) VALUES (3, 'Sperrfläche');" +
                "INSERT INTO SM_RS_ROAD_SIGN_A (FID, GEOM, FID_RS_ROAD_SIGN, ID_MARK_TYPE) VALUES (40, 'POLYGON ((0 0, 1 0, 1 1, 0 0))', 1, 3)");
            var dialog = Form("SM_RS_ROAD_SIGN", "<TreeView Name=\"$APITVROADSIGN\" />");

            session.ShowFormToolBar(dialog, new DialogPlugIn[] { new SmRsRoadSignDialogPluigIn() }, new[] { 1L }, new[] { "Linie digitalisieren", "0,0;5,0", "0,2;5,2" });

            Assert.Equal(new[] { "LINESTRING (0 0, 5 0)|1", "LINESTRING (0 2, 5 2)|1" }, Rows("SELECT GEOM || '|' || FID_RS_ROAD_SIGN FROM SM_RS_ROAD_SIGN_L ORDER BY FID"));
            var classes = ((TreeView)dialog.Controls.ApiItem("$APITVROADSIGN")).Nodes[0].Nodes.Cast<TreeNode>().ToList();
            Assert.Equal("Sperrfläche (40)", classes.Single(n => n.Text == "SM_RS_ROAD_SIGN_A").Nodes[0].Text);
        }

        [Fact]
        public void SignDetailWorkflowDigitizesASignOfTheChosenTypeAtTheChosenPosition()
        {
            Sql("INSERT INTO SM_RS_POSITION (FID, NAME_NUMBER) VALUES (1, 'Post'); INSERT INTO SM_RS_SIGN_TYPE_TBD (ID, VALUE) VALUES (7, 'Vortritt'), (8, 'Halt')");
            var support = session.WorkflowSupport;
            var container = WorkflowContainerFactory.Create(support, ContainerButtons.Close, "ThemaStrassenmanagement", false);
            var control = new WorkflowCreateSignalDetail(new WorkflowCreateSignalDetailData(support, "workflowCreateSignalDetailData", null, null), container);
            container.AddUserControl(control);
            support.WorkflowExplorerFlyIn.ShowWorkflowContainer(container);

            // The quoted word keeps "Post (1)", which contains spaces, as a single control answer.
            session.Execute("WFCONTROL tbxSearch=vor \"coboLocation=Post (1)\"");
            var tree = (System.Windows.Forms.TreeView)control.Controls.Find("tvItems", true)[0];
            var signTypes = tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Single(n => (string)n.Tag == "SM_RS_SIGN").Nodes;
            Assert.Equal(new[] { "Vortritt" }, signTypes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
            tree.SelectedNode = signTypes[0];
            session.Execute("WFCONTROL btnDigitize 5,5");

            Assert.Equal(new[] { "POINT (5 5)|7|1" }, Rows("SELECT GEOM || '|' || ID_TYPE || '|' || FID_RS_POSITION FROM SM_RS_SIGN"));
        }

        [Fact]
        public void InspectionFormShowsTheGroupValuesOfTheSingleDamages()
        {
            Sql("INSERT INTO SM_CO_DAM_EXTEND_TBD (ID, VALUE) VALUES (1, 'E1'), (2, 'E2'), (3, 'E3'), (4, 'E4'); INSERT INTO SM_CO_DAM_SEVERITY_TBD (ID, VALUE) VALUES (1, 'S1'), (2, 'S2'), (3, 'S3');" +
                "INSERT INTO SM_CO_INSPECTION (FID, ID_ABRASION_EXT, ID_TEMPERING_EXT, ID_POTHOLE_EXT, ID_WILD_CRACK_EXT, ID_ABRASION_SEV, ID_POTHOLE_SEV) VALUES (1, 2, 2, 2, 1, 3, 1)");
            var dialog = Form("SM_CO_INSPECTION", "<Label Name=\"$APIBITBERBELAGSA\" /><Label Name=\"$APIBITBERBELAGSS\" />");
            session.ShowForm(dialog, new DialogPlugIn[] { new SmCoInspectionDialogPlugIn() }, new[] { 1L }, new string[0]);

            // The group values show while the record is edited: three damages at the highest extent (2) raise the group's extent by one.
            dialog.ChangeMode(DialogMode.Edit);
            Assert.Equal(("E3", "S3"), (((Label)dialog.Controls.ApiItem("$APIBITBERBELAGSA")).Text, ((Label)dialog.Controls.ApiItem("$APIBITBERBELAGSS")).Text));
        }

        [Fact]
        public void InspectionFormCopiesTheGroupValuesIntoTheRecordAndCalculatesTheConditionValueFromThem()
        {
            Sql("INSERT INTO SM_CO_DAM_EXTEND_TBD (ID, VALUE) VALUES (1, 'E1'), (2, 'E2'), (3, 'E3'); INSERT INTO SM_CO_DAM_SEVERITY_TBD (ID, VALUE) VALUES (1, 'S1'), (2, 'S2'), (3, 'S3');" +
                "INSERT INTO SM_CO_INSPECTION (FID, ID_POLISHING_EXT, ID_POLISHING_SEV) VALUES (1, 2, 3)");
            var dialog = Form("SM_CO_INSPECTION", "<Button Name=\"$APIBITBEROBERFCOPY\" /><Button Name=\"$APICALCCONDITIONVALUE\" />");
            session.ShowForm(dialog, new DialogPlugIn[] { new SmCoInspectionDialogPlugIn() }, new[] { 1L }, new string[0]);
            dialog.ChangeMode(DialogMode.Edit);

            ((Button)dialog.Controls.ApiItem("$APIBITBEROBERFCOPY")).PerformClick();
            RunWithAnswers(((Button)dialog.Controls.ApiItem("$APICALCCONDITIONVALUE")).PerformClick, "OK");

            // The copied extent 2 and severity 3 of the surface smoothness give (2 * 3 * 2) / 10.
            Assert.Equal(new[] { "2|3|1.2" }, Rows("SELECT ID_DAM_EXT_SURFACE_SMOOTHNESS || '|' || ID_DAM_SEV_SURFACE_SMOOTHNESS || '|' || CONDITION_VALUE FROM SM_CO_INSPECTION"));
        }

        [Fact]
        public void InspectionMenuCalculatesTheGroupValuesAndKeepsTheOneItCannotCalculate()
        {
            Sql("INSERT INTO SM_CO_DAM_EXTEND_TBD (ID, VALUE) VALUES (1, 'E1'), (2, 'E2'), (3, 'E3'); INSERT INTO SM_CO_DAM_SEVERITY_TBD (ID, VALUE) VALUES (1, 'S1'), (2, 'S2'), (3, 'S3');" +
                "INSERT INTO SM_CO_INSPECTION (FID, ID_POLISHING_EXT, ID2_DAM_SEV_CRACK_BREAK) VALUES (1, 2, 3)");
            var dialog = Form("SM_CO_INSPECTION", string.Empty);

            session.ShowForm(dialog, new DialogPlugIn[] { new SmCoInspectionDialogPlugIn() }, new[] { 1L }, new[] { "Berechnungen/Gruppenwerte berechnen" });

            // The crack and break severity group names an empty source attribute, so it is never ready and its stored value stays.
            Assert.Equal(new[] { "2|3" }, Rows("SELECT ID_DAM_EXT_SURFACE_SMOOTHNESS || '|' || ID2_DAM_SEV_CRACK_BREAK FROM SM_CO_INSPECTION"));
        }

        [Fact]
        public void RouteLineAndSignFormsOpenTheFormOfTheirStreetOrPosition()
        {
            Sql("INSERT INTO SM_ST_STREET (FID, NAME_NUMBER) VALUES (100, 'Bahnhofstrasse'); INSERT INTO SM_WS_DRIVING_ROUTE_L (FID, FID_STREET) VALUES (300, 100);" +
                "INSERT INTO SM_RS_POSITION (FID) VALUES (400); INSERT INTO SM_RS_SIGN_POST (FID, FID_RS_POSITION) VALUES (500, 400)");
            foreach (var (className, fid, plugIn) in new (string, long, DialogPlugIn)[] { ("SM_WS_DRIVING_ROUTE_L", 300, new SmWsDrivingRouteLDialogPlugIn()), ("SM_RS_SIGN_POST", 500, new SmRsSignPostDialogPlugIn()) })
            {
                var dialog = Form(className, "<Button Name=\"$APIBTNSELECTINMAP\" /><Button Name=\"$APIBTNOPENFORM\" />");
                session.ShowForm(dialog, new[] { plugIn }, new[] { fid }, new[] { "$APIBTNOPENFORM" });
            }

            // The host records each opened form with its FIDs, and these lines show which parent
            // records the buttons found.
            Assert.Contains("Form SM_ST_STREET shows FIDs: 100", output.ToString());
            Assert.Contains("Form SM_RS_POSITION shows FIDs: 400", output.ToString());
        }

        [Fact]
        public void RouteLineFormPicksItsStreetInTheMap()
        {
            Sql("INSERT INTO SM_ST_STREET (FID, NAME_NUMBER) VALUES (100, 'Bahnhofstrasse'); INSERT INTO SM_WS_DRIVING_ROUTE_L (FID) VALUES (300)");
            var dialog = Form("SM_WS_DRIVING_ROUTE_L", "<Button Name=\"$APIBTNSELECTINMAP\" />");

            session.ShowForm(dialog, new[] { new SmWsDrivingRouteLDialogPlugIn() }, new[] { 300L }, new[] { "$APIBTNSELECTINMAP", "100" });

            // The host runs as AutoCAD Map 3D (Product.Map): the pick button is enabled.
            Assert.DoesNotContain("(disabled)", output.ToString());
            Assert.Equal(new[] { "100" }, Rows("SELECT FID_STREET FROM SM_WS_DRIVING_ROUTE_L WHERE FID = 300"));
        }

        [Fact]
        public void ReportWorkflowPreviewsTheChosenReportAndCancelOnlyHides()
        {
            Sql("CREATE TABLE TB_REPORT (ID INTEGER PRIMARY KEY, NAME TEXT); INSERT INTO TB_REPORT VALUES (1, 'Strassenzustand'), (2, 'Signale')");
            var plugIn = new GBStreetmanagementWorkflows { WorkflowSupport = session.WorkflowSupport };
            var reports = new ChooseReportData(plugIn.WorkflowSupport, "reportData", session.Document.ReportEngine.Reports(), "ThemaStrassenmanagement", "GenerateReportData");
            ShowContainer(plugIn.wfGenerateReport_Closed, (IWorkflowUserControl)WorkflowUserControlFactory.Create(reports));
            session.Execute("WFBUTTON Cancel");
            ShowContainer(plugIn.wfGenerateReport_Closed, (IWorkflowUserControl)WorkflowUserControlFactory.Create(reports));

            session.Execute("WFCONTROL reportDataListBox=Signale");
            session.Execute("WFBUTTON OK");

            // "Strassenzustand" was never confirmed in the first workflow, so its preview must not
            // appear before the inspection part below.
            Assert.DoesNotContain("Report preview: Strassenzustand", output.ToString());
            Assert.Contains("Report preview: Signale", output.ToString());

            // The inspection workflow offers the same choice in its own control.
            var inspection = new ChooseReportData(plugIn.WorkflowSupport, "ShowReports", session.Document.ReportEngine.Reports(), "BELDERIX.SM.Modul", "ShowReports");
            var closed = typeof(GBStreetmanagementWorkflows).GetMethod("wfSecInspCont_Closed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            ShowContainer((EventHandler)Delegate.CreateDelegate(typeof(EventHandler), plugIn, closed), new ChooseReportControlDesktop(inspection));
            session.Execute("WFCONTROL ShowReportsListBox=Strassenzustand");
            session.Execute("WFBUTTON OK");
            Assert.Contains("Report preview: Strassenzustand", output.ToString());
        }

        /// <summary>
        /// Queued editor answers serve prompts such as digitized points, and DialogAnswerer replies
        /// to message boxes while the action runs. The queue is cleared first so answers left over
        /// from an earlier call cannot be used here.
        /// </summary>
        private void RunWithAnswers(Action action, params string[] answers)
        {
            Editor.Answers.Clear();
            answers.ToList().ForEach(Editor.Answers.Enqueue);
            using (new DialogAnswerer(output))
            {
                action();
            }
        }

        /// <summary>
        /// The Closed handler is attached before the container is shown, so it also runs when a
        /// scripted OK or Cancel closes the container.
        /// </summary>
        private void ShowContainer(EventHandler closed, IWorkflowUserControl control)
        {
            var container = WorkflowContainerFactory.Create(session.WorkflowSupport, ContainerButtons.OkCancel, "Strassenmanagement", false);
            container.AddUserControl(control);
            container.Closed += closed;
            session.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(container);
        }
    }
}
