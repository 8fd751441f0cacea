/*
 * Runs the water plug-ins end to end inside a host session, against a document built by the
 * structure update plug-in and filled with a small fixed network. The constructor starts the
 * session, runs the data model update and then seeds dictionary class numbers, two overlapping
 * pressure zones, one pipe with two lines, two valves, a hydrant and a site. Each test drives one
 * rule, dialog plug-in, workflow or settings page, either directly or through the session's
 * scripted clicks and queued editor answers. It then checks the database through raw SQLite
 * queries or the text the host wrote to the shared output. xUnit builds a new instance per test
 * and disposes it afterwards, so every test starts from freshly seeded data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.CH.Water.DataModel;
using BELDERIX.IM.CH.Water.DialogPlugIns;
using BELDERIX.IM.CH.Water.ObjectRules;
using Belderix.Host;
using Mono.Data.Sqlite;
using Xunit;

namespace BELDERIX.IM.CH.Water.Tests
{
    /// <summary>
    /// The water jobs started from the host on a document that the part's own data model update
    /// made (its steps run past the licence check, which the licence server refuses).
    /// </summary>
    public class WaterTests : IDisposable
    {
        /// <summary>
        /// Collects everything the host reports, such as closed windows, messages, opened forms and
        /// report previews; several tests assert on its text.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        /// <summary>
        /// Order matters: the plug-in assembly must be loaded and the update run before the seeding
        /// SQL, because the update creates the tables that SQL fills. The dictionary class numbers
        /// are set before the rows that store them in F_CLASS_ID_ATTR (101 for pipe, 102 for
        /// valve).
        /// </summary>
        public WaterTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            session.Application.Connection = Connection.TBSysConnection;
            // Builds every table, redirect, workflow and feature rule that the tests below rely
            // on.
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
            // The classes that the rows below name get the numbers and captions of the test.
            Sql(@"WITH t (ID, NAME, CAPTION) AS (VALUES (101, 'WA_PI_PIPE', 'Leitung'), (102, 'WA_PO_VA_VALVE', 'Schieber'), (103, 'WA_PO_HY_HYDRANT', 'Hydrant'),
                    (110, 'WA_LINE', 'Linie'), (111, 'WA_POINT', 'Punkt'), (120, 'WA_SI_SITE', 'Anlage'), (130, 'WA_AD_PRESSUREZONE', 'Druckzone'))
                  UPDATE TB_DICTIONARY SET F_CLASS_ID = (SELECT ID FROM t WHERE NAME = F_CLASS_NAME), CAPTION = (SELECT CAPTION FROM t WHERE NAME = F_CLASS_NAME) WHERE F_CLASS_NAME IN (SELECT NAME FROM t);
                  INSERT INTO WA_AD_PRESSUREZONE (FID, GEOM, NAME_NUMBER) VALUES (501, 'POLYGON ((0 0, 10 0, 10 10, 0 10, 0 0))', 'Zone Nord'), (502, 'POLYGON ((8 0, 20 0, 20 10, 8 10, 8 0))', 'Zone Ost');
                  INSERT INTO WA_PI_PIPE (FID, NAME_NUMBER) VALUES (10, 'L-10');
                  INSERT INTO WA_LINE (FID, GEOM, FID_ATTR, F_CLASS_ID_ATTR, LENGTH) VALUES (1000, 'LINESTRING (1 1, 5 1)', 10, 101, 4.0), (1001, 'LINESTRING (5 1, 5 3.5)', 10, 101, 2.5);
                  INSERT INTO WA_PO_VA_VALVE (FID, NAME_NUMBER) VALUES (20, 'S-20'), (21, 'S-21');
                  INSERT INTO WA_POINT (FID, GEOM, FID_ATTR, F_CLASS_ID_ATTR) VALUES (2000, 'POINT (3 1)', 20, 102), (2001, 'POINT (9 5)', 21, 102);
                  INSERT INTO WA_PO_HY_HYDRANT (FID, NAME_NUMBER, EXTRACTION, PRESSURE_OPERATING, PRESSURE_SUPPLY) VALUES (30, 'H-30', 1600, 6.5, 4.25);
                  INSERT INTO WA_SI_SITE (FID, NAME_NUMBER, ID_TYPE) VALUES (40, 'Reservoir Berg', 2);");
        }

        /// <summary>
        /// Stops the session first, then disposes the document connection read through the property
        /// below.
        /// </summary>
        public void Dispose()
        {
            session.Stop();
            Connection.Dispose();
        }

        /// <summary>
        /// Reads the current document's connection on every access rather than caching it.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// Checks a sample of what the update created: a feature class, a label redirect from the
        /// site label table to the site dialog, a workflow's parent, a rule bound to WA_LINE, and a
        /// location definition.
        /// </summary>
        [Fact]
        public void DataModelUpdateMakesTheModelWithRedirectsWorkflowsAndFeatureRules()
        {
            Assert.NotNull(Connection.FeatureClasses["WA_PI_PIPE"]);
            Assert.Equal("WA_SI_SITE|FID", Scalar("SELECT DIALOG_TABLE_NAME || '|' || DIALOG_COLUMN_NAME FROM TB_GN_INFO_REDIRECT WHERE F_TABLE_NAME = 'WA_SI_SITE_TBL'"));
            Assert.Equal("GBWA_ACQUISITION", Scalar("SELECT P.NAME FROM TB_WORKFLOW W JOIN TB_WORKFLOW P ON P.ID = W.ID_PARENT WHERE W.NAME = 'waCreateSite'"));
            Assert.Contains(Connection.RuleBases, r => r.FeatureClass.Name == "WA_LINE" && r.RuleDef.Name == "GB_WA_SetPressureZone_G_BI");
            Assert.Contains(Connection.LocationDefs, l => l.Name == "GEN UeP");
        }

        [Fact]
        public void PressureZoneRulesGiveANewValveTheZoneItsPointLiesInAndAskWhenZonesOverlap()
        {
            // The rules are called directly with hand-made event arguments, not through a real
            // insert.
            var rules = new WelbeTroFeatureRules { Connection = Connection };
            var valve = Connection.FeatureClasses["WA_PO_VA_VALVE"].GetFeature(20);
            // The geometry rule runs first on the valve's point (3,1), which lies only in zone 501
            // (the 0–10 square). The attribute rule then gives valve 20 that zone.
            rules.GB_WA_SetPressureZone_G_BI(new[] { new FeatureCancelEventArgs(Connection.FeatureClasses["WA_POINT"].GetFeature(2000)) });
            rules.GB_WA_SetPressureZone_A_BI(new[] { new FeatureCancelEventArgs(valve) });
            Assert.Equal(501L, valve.Attributes["FID_PRESSUREZONE"].ValueLong);

            // The point of valve 21 lies in both zones: the user is asked and cancels.
            var other = Connection.FeatureClasses["WA_PO_VA_VALVE"].GetFeature(21);
            // Point (9,5) falls in both 501 (x 0–10) and 502 (x 8–20), so the attribute rule must
            // ask.
            rules.GB_WA_SetPressureZone_G_BI(new[] { new FeatureCancelEventArgs(Connection.FeatureClasses["WA_POINT"].GetFeature(2001)) });
            // The answerer handles the window the rule opens and logs its closing to output, which
            // the assertion below looks for.
            using (new DialogAnswerer(output))
            {
                rules.GB_WA_SetPressureZone_A_BI(new[] { new FeatureCancelEventArgs(other) });
            }
            Assert.Contains("Window \"Welbe Tro Feature Rules Print Zone Selection\" closed", output.ToString());
            // Cancelling leaves the zone column NULL instead of picking one of the two zones.
            Assert.True(other.Attributes["FID_PRESSUREZONE"].IsDBNull);
        }

        [Fact]
        public void PressureZoneAttributeRuleJoinsNoGeometryOfAnotherFeatureNorOfAnEarlierInsert()
        {
            var rules = new WelbeTroFeatureRules { Connection = Connection };
            Sql(@"INSERT INTO WA_PI_PIPE (FID, NAME_NUMBER) VALUES (11, 'L-11');
                  INSERT INTO WA_POINT (FID, GEOM, FID_ATTR, F_CLASS_ID_ATTR) VALUES (2002, 'POINT (15 5)', 21, 102);
                  INSERT INTO WA_LINE (FID, GEOM) VALUES (1002, 'LINESTRING (12 1, 15 1)')");
            var points = Connection.FeatureClasses["WA_POINT"];
            var pipe = Connection.FeatureClasses["WA_PI_PIPE"].GetFeature(11);
            var hydrant = Connection.FeatureClasses["WA_PO_HY_HYDRANT"].GetFeature(30);

            // The points of two valves in two zones inserted together: the hydrant, linked to neither, is asked no zone.
            using (new DialogAnswerer(output))
            {
                // Two geometries in two different zones arrive in one call. Hydrant 30 is linked
                // to neither, so the attribute rule must not ask it to choose between 501 and 502.
                rules.GB_WA_SetPressureZone_G_BI(new[] { new FeatureCancelEventArgs(points.GetFeature(2000)), new FeatureCancelEventArgs(points.GetFeature(2002)) });
                rules.GB_WA_SetPressureZone_A_BI(new[] { new FeatureCancelEventArgs(hydrant) });
            }
            // A line inserted before it is linked (as the pipe workflow does) serves the next pipe, not a later hydrant.
            rules.GB_WA_SetPressureZone_G_BI(new[] { new FeatureCancelEventArgs(Connection.FeatureClasses["WA_LINE"].GetFeature(1002)) });
            rules.GB_WA_SetPressureZone_A_BI(new[] { new FeatureCancelEventArgs(pipe) });
            // The same line's zone must not carry over to the hydrant that follows.
            rules.GB_WA_SetPressureZone_A_BI(new[] { new FeatureCancelEventArgs(hydrant) });

            // No zone-selection window may have opened anywhere in this test.
            Assert.DoesNotContain("Window \"Welbe Tro Feature Rules Print Zone Selection\" closed", output.ToString());
            Assert.Equal(502L, pipe.Attributes["FID_PRESSUREZONE"].ValueLong);
            Assert.True(hydrant.Attributes["FID_PRESSUREZONE"].IsDBNull);
        }

        [Fact]
        public void NewHydrantLabelGetsItsComplexTextFromTheHydrant()
        {
            // Adds a label row for hydrant 30 with no text yet; 5233 is the label definition the
            // complex-label rule acts on.
            Sql("INSERT INTO WA_PO_HY_HYDRANT_TBL (FID, GEOM, FID_PARENT, LABEL_DEF_ID) VALUES (300, 'POINT (12 12)', 30, 5233)");
            var label = Connection.FeatureClasses["WA_PO_HY_HYDRANT_TBL"].GetFeature(300);

            new WelbeTroFeatureRulesComplexLabels { Connection = Connection }.GB_WA_ComplexLabel_AI(new[] { new FeatureEventArgs(label) });

            // Built from hydrant 30's row: supply pressure 4.25 shown as 4.3, then after the \P
            // separator extraction 1600 and operating pressure 6.5, two spaces apart.
            Assert.Equal("4.3\\P1600  6.5", Scalar("SELECT LABEL_TEXT FROM WA_PO_HY_HYDRANT_TBL WHERE FID = 300"));
        }

        [Fact]
        public void HydrantAdminMenuRenewsTheComplexLabelsForTheSystemUser()
        {
            // The label starts with the text 'old', so the assertion shows the menu rewrote it.
            Sql("INSERT INTO WA_PO_HY_HYDRANT_TBL (FID, GEOM, FID_PARENT, LABEL_DEF_ID, LABEL_TEXT) VALUES (300, 'POINT (12 12)', 30, 5233, 'old')");
            var labelClass = Connection.FeatureClasses["WA_PO_HY_HYDRANT_TBL"];
            // The form's admin menu works through the class's label definitions, so definition
            // 5233 is registered in memory here.
            labelClass.LabelDefinitions.Add(new LabelDef(labelClass, 5233, "Hydrant", true, false));
            var systemFile = Path.GetTempFileName();
            // A throwaway SQLite system database whose only table makes TBSYS an admin user; the
            // menu runs as that user.
            var system = new Autodesk.Map.IM.Data.Sys.SysConnection(new Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.SQLite { FileName = systemFile });
            system.Open();
            using (var command = new SqliteCommand("CREATE TABLE TB_USER (ID TEXT, NAME TEXT, ISADMIN INTEGER); INSERT INTO TB_USER VALUES ('" + Guid.NewGuid() + "', 'TBSYS', 1)", system.Database))
            {
                command.ExecuteNonQuery();
            }
            system.SetSelectedUser("TBSYS", string.Empty);
            // The application connection is switched to this system connection only while the form
            // runs, and then restored to the document's own system connection.
            session.Application.Connection = system;

            // The menu path is the caption chain clicked in order: the admin submenu, then its
            // refresh item.
            ShowForm("WA_PO_HY_HYDRANT", 30, new HydrantDialogPlugIn(), "Dlg Menu Admin Functions/Dlg Menu Admin Refresh Complex Label");
            session.Application.Connection = Connection.TBSysConnection;
            system.Close();
            File.Delete(systemFile);

            Assert.Equal("4.3\\P1600  6.5", Scalar("SELECT LABEL_TEXT FROM WA_PO_HY_HYDRANT_TBL WHERE FID = 300"));
        }

        [Fact]
        public void PipeFormMenuCopiesTheLengthOfItsLinesAndWarnsWhenTheyDiffer()
        {
            // The copy-length item sums the lines of pipe 10: 4.0 + 2.5 = 6.5.
            var plugIn = new PipeDialogPlugIn();
            ShowForm("WA_PI_PIPE", 10, plugIn, "Dialog Plugin Pipe Mneu Calculate Title/Dialog Plugin Pipe Menu Copy Length");
            Assert.Equal(6.5, Convert.ToDouble(Scalar("SELECT PIPE_LENGTH FROM WA_PI_PIPE WHERE FID = 10")));

            // A PIPE_LENGTH control holding 7.0 differs from the 6.5 of the geometry, so the
            // record check warns on that column.
            plugIn.Dialog.Controls.Add(new Autodesk.Map.IM.Forms.DialogControls.Control("PIPE_LENGTH") { ColumnValue = 7.0 });
            var check = new RecordCheckingEventArgs();
            plugIn.OnRecordChecking(plugIn.Dialog, check);
            Assert.Equal(new[] { "PIPE_LENGTH: Pipe Dialog Plugin Length Is Not Geom Length Warning" }, check.Warnings.Select(w => w.Key + ": " + w.Value));
        }

        [Fact]
        public void NameNumberChecksWarnOfADuplicateAndOfAMissingOneWhereItIsRequired()
        {
            // Hydrant 31 gets the same name number as hydrant 30, so the check sees a duplicate.
            Sql("INSERT INTO WA_PO_HY_HYDRANT (FID, NAME_NUMBER) VALUES (31, 'H-30')");
            var plugIn = new HydrantDialogPlugIn();
            ShowForm("WA_PO_HY_HYDRANT", 31, plugIn);
            plugIn.Dialog.Controls.Add(new Autodesk.Map.IM.Forms.DialogControls.Control("NAME_NUMBER") { ColumnValue = "H-30" });

            var check = new RecordCheckingEventArgs();
            plugIn.OnRecordChecking(plugIn.Dialog, check);

            Assert.Equal(new[] { "NAME_NUMBER: gen Name Number Already Exists Warning" }, check.Warnings.Select(w => w.Key + ": " + w.Value));

            // A hydraulic node must have a name number; a hydrant may lack one.
            var hydraulic = new HydraulicPDialogPlugIn();
            // Hydrant 30 is shown with the hydraulic-node plug-in and an empty NAME_NUMBER
            // control.
            ShowForm("WA_PO_HY_HYDRANT", 30, hydraulic);
            hydraulic.Dialog.Controls.Add(new Autodesk.Map.IM.Forms.DialogControls.Control("NAME_NUMBER"));
            var empty = new RecordCheckingEventArgs();
            hydraulic.OnRecordChecking(hydraulic.Dialog, empty);
            var hydrantEmpty = new RecordCheckingEventArgs();
            // The hydrant plug-in is checked again after the hydraulic run and must report
            // nothing.
            plugIn.OnRecordChecking(plugIn.Dialog, hydrantEmpty);
            Assert.Equal(new[] { "NAME_NUMBER: gen Name Number Is Empty Warning" }, empty.Warnings.Select(w => w.Key + ": " + w.Value));
            Assert.Empty(hydrantEmpty.Warnings);
        }

        [Fact]
        public void PressureZoneFormKeepsTheDecimalColourInStepWithTheHexColour()
        {
            var plugIn = new PressureZoneDialogPlugIn();
            ShowForm("WA_AD_PRESSUREZONE", 501, plugIn);
            // The hex control is flagged as changed; that flag is what makes the update handler
            // recompute the decimal value.
            var hex = new Autodesk.Map.IM.Forms.DialogControls.Control("DISPLAY_COLOR") { Value = "#1A2B3C", ValueChanged = true };
            var decimalColour = new Autodesk.Map.IM.Forms.DialogControls.Control("DISPLAY_COLOR_DECIMAL");
            plugIn.Dialog.Controls.Add(hex);
            plugIn.Dialog.Controls.Add(decimalColour);

            plugIn.OnRecordUpdating(plugIn.Dialog, new RecordModifyCancelEventArgs());

            // 4279905084 is 0xFF1A2B3C, the hex colour with a full alpha byte in front.
            Assert.Equal("4279905084", decimalColour.Value);
        }

        [Fact]
        public void SiteFormAddsTheChosenNetworkPointToTheSite()
        {
            // The tree and button are added before the form is shown so the plug-in finds them by
            // their API names.
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WA_SI_SITE"]);
            dialog.Controls.Add(new Autodesk.Map.IM.Forms.TreeView("$APITreeviewPoints"));
            dialog.Controls.Add(new Autodesk.Map.IM.Forms.Button("$APIADDPOINT"));

            // Clicks are played in order: open the add dialog, pick valve 21 in its list, then
            // confirm.
            session.ShowForm(dialog, new[] { new SiteDialogPlugIn() }, new[] { 40L }, new[] { "$APIADDPOINT", "listBox_Points=WA_PO_VA_VALVE 21", "button_Add" });

            // Valve 21's point 2001 is linked to site 40; valve 20's point 2000 stays free.
            Assert.Equal(40L, Scalar("SELECT FID_SITE FROM WA_POINT WHERE FID = 2001"));
            Assert.Equal(DBNull.Value, Scalar("SELECT FID_SITE FROM WA_POINT WHERE FID = 2000"));
            // The site's tree groups its points under a node named after their class.
            Assert.Equal("WA_PO_VA_VALVE", ((Autodesk.Map.IM.Forms.TreeView)dialog.Controls.ApiItem("$APITreeviewPoints")).Nodes[0].Text);
        }

        [Fact]
        public void SiteFormUnlinksThePointChosenInItsTree()
        {
            // Every point starts out linked to site 40, so the tree lists both valves.
            Sql("UPDATE WA_POINT SET FID_SITE = 40");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WA_SI_SITE"]);
            var tree = new Autodesk.Map.IM.Forms.TreeView("$APITreeviewPoints");
            dialog.Controls.Add(tree);
            session.ShowForm(dialog, new[] { new SiteDialogPlugIn() }, new[] { 40L }, new string[0]);

            // Selects valve 21's node, shown as name number and FID, under the first class node.
            tree.SelectedNode = tree.Nodes[0].Nodes.OfType<Autodesk.Map.IM.Forms.TreeNode>().Single(node => node.Text == "S-21 (21)");
            session.ClickTreeNodeMenu(dialog, new[] { "$APITreeviewPoints", "WA_PO_VA_VALVE/S-21 (21)", "Dialog Plugin Site Context Menu Remove Item" });

            Assert.Equal(DBNull.Value, Scalar("SELECT FID_SITE FROM WA_POINT WHERE FID = 2001"));
            Assert.Equal(40L, Scalar("SELECT FID_SITE FROM WA_POINT WHERE FID = 2000"));
        }

        [Fact]
        public void CreateSiteWorkflowMakesASiteWithTheDigitizedArea()
        {
            // One queued answer is the closed polygon digitized as the site's area.
            Answers("0,0;4,0;4,4;0,4;0,0");
            Workflows().CreateSite();

            // The new site's FID is the table maximum, so it must differ from the seeded site 40.
            var siteFid = Scalar("SELECT MAX(FID) FROM WA_SI_SITE");
            Assert.NotEqual(40L, siteFid);
            Assert.Equal(siteFid, Scalar("SELECT FID_SITE FROM WA_SI_SITE_CA"));
            Assert.StartsWith("POLYGON", (string)Scalar("SELECT GEOM FROM WA_SI_SITE_CA"));
        }

        [Fact]
        public void RemovePressureZoneWorkflowDeletesThePickedZoneAndFreesItsFeatures()
        {
            // Each valve is put in one zone, so removing 501 should free only valve 20.
            Sql("UPDATE WA_PO_VA_VALVE SET FID_PRESSUREZONE = 501 WHERE FID = 20; UPDATE WA_PO_VA_VALVE SET FID_PRESSUREZONE = 502 WHERE FID = 21");
            Answers("501");
            Workflows().RemovePressurezone();

            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM WA_AD_PRESSUREZONE WHERE FID = 501"));
            Assert.Equal(DBNull.Value, Scalar("SELECT FID_PRESSUREZONE FROM WA_PO_VA_VALVE WHERE FID = 20"));
            Assert.Equal(502L, Scalar("SELECT FID_PRESSUREZONE FROM WA_PO_VA_VALVE WHERE FID = 21"));
        }

        [Fact]
        public void CreateDamageWorkflowLinksADamageOnAPipeAndRefusesOneBesideIt()
        {
            Answers("20,20", "3,1");
            Workflows().CreateDamages();

            // group_concat joins every damage's pipe, so "10" proves exactly one damage was
            // stored.
            Assert.Equal("10", Convert.ToString(Scalar("SELECT group_concat(FID_PIPE) FROM WA_PI_DAMAGE")));
            Assert.Contains("wf Msg Damage Not On APipe", output.ToString());
        }

        [Fact]
        public void NonSplitPointWorkflowHighlightsPointsInsideAPipeButNotAtItsEnds()
        {
            Sql("INSERT INTO WA_POINT (FID, GEOM, FID_ATTR, F_CLASS_ID_ATTR) VALUES (2002, 'POINT (5 1)', 22, 102)");
            Workflows().HighlightNonSplitPoints();

            Assert.Equal(new[] { 2000L }, session.Document.Map.HighlightedFids);
        }

        [Fact]
        public void SettingsPageStoresPositiveDistancesAndTheHelpLineChoiceForTheDocument()
        {
            // The page is run through its life cycle: init, create, first activation, edits, then
            // unload without cancelling, which saves the values.
            using (var page = new BELDERIX.IM.CH.Water.Settings.GBWASettingsOptionPage { Document = session.Document })
            {
                page.OnInitPage();
                page.CreateControl();
                page.RaiseActivatedFirstTime();
                page.Controls.Find("SpreadDistance", true)[0].Text = "2.5";
                // A negative snap radius is refused, so that setting stays empty while 2.5 is
                // stored.
                page.Controls.Find("SnapRadius", true)[0].Text = "-1";
                ((System.Windows.Forms.CheckBox)page.Controls.Find("cbxComplexLabels", true)[0]).Checked = true;
                page.RaiseUnload(false);
            }

            var settings = session.Document.Settings;
            Assert.Equal("2.5", settings.ReadString("gen Settings Thema", "Spread.Distance", Autodesk.Map.IM.Settings.Dependency.Document));
            Assert.True(string.IsNullOrEmpty(settings.ReadString("gen Settings Thema", "Spread.Snap.Radius", Autodesk.Map.IM.Settings.Dependency.Document)));
            Assert.True(settings.ReadBoolean("gen Settings Thema", "ComplexLabels.Line", Autodesk.Map.IM.Settings.Dependency.Document));
        }

        [Fact]
        public void LoggerFormLinksTheLinePickedOnTheMapAndRefusesOtherObjects()
        {
            // The logger at (2,2) starts with no line.
            Sql("INSERT INTO WA_MI_LOGGER (FID, GEOM, NAME_NUMBER) VALUES (60, 'POINT (2 2)', 'LOG-60')");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WA_MI_LOGGER"]);
            dialog.Controls.Add(new Autodesk.Map.IM.Forms.Button("$WAMAPSELECTLINE"));

            session.ShowForm(dialog, new[] { new LoggerDialogPlugIn() }, new[] { 60L }, new[] { "%View", "$WAMAPSELECTLINE", "2000", "$WAMAPSELECTLINE", "1000" });

            Assert.Equal(1000L, Scalar("SELECT FID_LINE FROM WA_MI_LOGGER WHERE FID = 60"));
            Assert.Contains("Gen Wrong Objects Error", output.ToString());
        }

        [Fact]
        public void DamageFormTakesThePipeOfTheLinePickedOnTheMap()
        {
            Sql("INSERT INTO WA_PI_DAMAGE (FID, GEOM, NAME_NUMBER) VALUES (70, 'POINT (2 1)', 'D-70')");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WA_PI_DAMAGE"]);
            dialog.Controls.Add(new Autodesk.Map.IM.Forms.Button("$WAMAPSELECTPIPE"));

            session.ShowForm(dialog, new[] { new DamageDialogPlugIn() }, new[] { 70L }, new[] { "%Edit", "$WAMAPSELECTPIPE", "1001" });

            Assert.Equal(10L, Scalar("SELECT FID_PIPE FROM WA_PI_DAMAGE WHERE FID = 70"));
        }

        [Fact]
        public void ValveFormShowsTheSiteOfItsPointAndOpensItsForm()
        {
            // Only valve 20's point is put on site 40.
            Sql("UPDATE WA_POINT SET FID_SITE = 40 WHERE FID = 2000");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WA_PO_VA_VALVE"]);
            dialog.Controls.Add(new Autodesk.Map.IM.Forms.Label("$APILABELSITE"));
            dialog.Controls.Add(new Autodesk.Map.IM.Forms.Button("$APIBTNSITEFORM"));

            // The label is filled when the form shows; the button then opens the site form for FID
            // 40.
            session.ShowForm(dialog, new[] { new ValveDialogPlugIn() }, new[] { 20L }, new[] { "%Insert", "$APIBTNSITEFORM" });

            Assert.Equal("Reservoir Berg", ((Autodesk.Map.IM.Forms.Label)dialog.Controls.ApiItem("$APILABELSITE")).Text);
            Assert.Contains("Form WA_SI_SITE shows FIDs: 40", output.ToString());
        }

        [Fact]
        public void ArmatureSpreadPutsTheNearbyValveOntoTheOverviewPlanAtTheSpreadDistance()
        {
            // Gives the armature class a class number, adds the utility table naming the water
            // line and point classes, and places valve 26's point 0.5 east of the armature's
            // point.
            Sql(@"UPDATE TB_DICTIONARY SET F_CLASS_ID = 104 WHERE F_CLASS_NAME = 'WA_PO_AR_ARMATURE';
                  CREATE TABLE TB_UTILITY (NAME TEXT, LINE_FEATURE_CLASS TEXT, POINT_FEATURE_CLASS TEXT);
                  INSERT INTO TB_UTILITY VALUES ('WASSER', 'WA_LINE', 'WA_POINT');
                  INSERT INTO WA_PO_AR_ARMATURE (FID, NAME_NUMBER, ID_TYPE) VALUES (25, 'A-25', 15);
                  INSERT INTO WA_PO_VA_VALVE (FID, NAME_NUMBER) VALUES (26, 'S-26');
                  INSERT INTO WA_POINT (FID, GEOM, FID_ATTR, F_CLASS_ID_ATTR, ORIENTATION) VALUES (2005, 'POINT (50 50)', 25, 104, 0), (2006, 'POINT (50.5 50)', 26, 102, 90);");
            // Spread distance 2 and snap radius 1: the valve at distance 0.5 is within the radius.
            session.Document.Settings.Write("gen Settings Thema", "Spread.Distance", Autodesk.Map.IM.Settings.Dependency.Document, "2");
            session.Document.Settings.Write("gen Settings Thema", "Spread.Snap.Radius", Autodesk.Map.IM.Settings.Dependency.Document, "1");

            ShowForm("WA_PO_AR_ARMATURE", 25, new ArmatureDialogPlugIn(), "Dialog Plugin AR mnu Spread/Dialog Plugin AR mnu Spread UP");

            Assert.Equal("26|102|2006|90", Scalar("SELECT FID_ATTR || '|' || F_CLASS_ID_ATTR || '|' || FID_GEOM || '|' || ORIENTATION FROM WA_GEN_UP_P"));
            // The valve's 50.5 moved by the spread distance 2 gives x = 52.5; its class, FID and
            // orientation 90 are copied unchanged.
            Assert.Equal("POINT (52.5 50)", Scalar("SELECT GEOM || '' FROM WA_GEN_UP_P"));
            Assert.Contains("Dialog Plugin AR Function Success", output.ToString());
        }

        [Fact]
        public void SiteFormToolBarDigitizesAreasOfTheSite()
        {
            // The toolbar is shown without a scripted form; two closed polygons are digitized
            // after the mouse-over item.
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WA_SI_SITE"]);

            session.ShowFormToolBar(dialog, new DialogPlugIn[] { new SiteDialogPlugIn() }, new[] { 40L }, new[] { "Dialog Plugin Site CA Mouse Over", "0,0;4,0;4,4;0,0", "10,10;12,10;12,12;10,10" });

            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM WA_SI_SITE_CA WHERE FID_SITE = 40"));
        }

        [Fact]
        public void DigitizeWorkflowsInsertUntilEscapeAndStopWhereTheClassIsMissing()
        {
            // Two lines are queued; after the second, the answers run out and the workflow stops.
            Answers("0,0;2,0", "2,0;2,2");
            Workflows().DigitizeUntilEscape("WA_LINE", "digitize");
            Workflows().DigitizeUntilEscape("WA_NO_CLASS", "digitize");

            // Two seeded lines plus the two digitized ones give 4.
            Assert.Equal(4L, Scalar("SELECT COUNT(*) FROM WA_LINE"));
            Assert.Equal("LINESTRING (2 0, 2 2)", Scalar("SELECT GEOM || '' FROM WA_LINE ORDER BY FID DESC LIMIT 1"));
            // A class that does not exist ends the workflow with the data-model message.
            Assert.Contains("wf Msg Error Data Model Invalid", output.ToString());
        }

        [Fact]
        public void NetworkWorkflowsGiveEachGeometryANewAttributeFeatureSoADamageOnANewPipeGetsIt()
        {
            // The workflows take answers from one queue in order: the pipe's line, an empty
            // answer, the valve class and its point, and finally a damage at (25,0), which lies on
            // the new pipe from (20,0) to (30,0).
            Answers("20,0;30,0", "", "WA_PO_VA_VALVE", "40,40", "41,41;52,40", "25,0");
            Workflows().CreateNetworkPipe();
            Workflows().CreateNetworkPoints();
            Workflows().CreateDamages();

            // Joins the damage to its pipe and the pipe to its line, proving each new geometry got
            // a new attribute feature of class 101.
            Assert.Equal("LINESTRING (20 0, 30 0)|101", Scalar("SELECT L.GEOM || '|' || L.F_CLASS_ID_ATTR FROM WA_LINE L JOIN WA_PI_PIPE P ON P.FID = L.FID_ATTR JOIN WA_PI_DAMAGE D ON D.FID_PIPE = P.FID"));
            // Valves above 21 are the ones created here; exactly one, at (40,40), is expected.
            Assert.Equal("POINT (40 40)|102", Scalar("SELECT group_concat(G.GEOM || '|' || G.F_CLASS_ID_ATTR) FROM WA_POINT G JOIN WA_PO_VA_VALVE V ON V.FID = G.FID_ATTR WHERE V.FID > 21"));
        }

        [Fact]
        public void HelpLineWorkflowDrawsAHandMadeLineForThePickedLabelAndThenMovesIt()
        {
            Sql("INSERT INTO WA_PO_HY_HYDRANT_TBL (FID, GEOM, FID_PARENT, LABEL_DEF_ID) VALUES (300, 'POINT (12 12)', 30, 5233)");
            // Label 300 is picked twice: first with a line to (3,3), then with one to (4,4).
            Answers("300", "12,12;3,3", "300", "12,12;4,4");
            Workflows().CreateCustomHelpLine();
            Workflows().CreateCustomHelpLine();

            // The line ends at the second pick's (4,4), and GB_SYSTEM_CREATED is expected to be 0.
            Assert.Equal("LINESTRING (12 12, 4 4)|300|0", Scalar("SELECT GEOM || '|' || FID_PARENT || '|' || GB_SYSTEM_CREATED FROM WA_PO_HY_ANCHOR_LINE"));
        }

        [Fact]
        public void GeneralizationWorkflowPutsTheSelectedPointOntoTheChosenPlanWhereItIsDigitized()
        {
            // The plans' point classes are numbered by the update that made them.
            Sql("UPDATE WA_POINT SET ORIENTATION = 45 WHERE FID = 2000");
            Workflows().CreateGeneralization();
            // Chooses the GEN WP plan and selects point 2000; OK then places it at (7,7).
            session.Execute("WFCONTROL \"selectGenComboBox=GEN WP\" selectedFeatures=WA_POINT=2000");
            session.Execute("WFBUTTON OK 7,7");

            // The plan point keeps point 2000 as its attribute, class 111 (WA_POINT) and
            // orientation 45.
            Assert.Equal("POINT (7 7)|2000|111|45", Scalar("SELECT GEOM || '|' || FID_ATTR || '|' || F_CLASS_ID_ATTR || '|' || ORIENTATION FROM WA_GEN_WP_P"));
            // Nothing may land on the other plan.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM WA_GEN_UP_P"));
        }

        [Fact]
        public void SpreadWorkflowOpensTheFormOfTheArmatureWhosePointIsPicked()
        {
            // The same armature setup as the spread test, without a valve.
            Sql(@"UPDATE TB_DICTIONARY SET F_CLASS_ID = 104 WHERE F_CLASS_NAME = 'WA_PO_AR_ARMATURE';
                  CREATE TABLE TB_UTILITY (NAME TEXT, LINE_FEATURE_CLASS TEXT, POINT_FEATURE_CLASS TEXT);
                  INSERT INTO TB_UTILITY VALUES ('WASSER', 'WA_LINE', 'WA_POINT');
                  INSERT INTO WA_PO_AR_ARMATURE (FID, NAME_NUMBER, ID_TYPE) VALUES (25, 'A-25', 15);
                  INSERT INTO WA_POINT (FID, GEOM, FID_ATTR, F_CLASS_ID_ATTR) VALUES (2005, 'POINT (50 50)', 25, 104);");
            // Picking armature point 2005 opens the form of its attribute feature, armature 25.
            Answers("2005");
            Workflows().SpreadNetworkPoints();

            Assert.Contains("Form WA_PO_AR_ARMATURE shows FIDs: 25", output.ToString());
        }

        [Fact]
        public void ReportWorkflowPreviewsTheChosenReport()
        {
            // Two reports; only the chosen one may be previewed.
            Sql("CREATE TABLE TB_REPORT (ID INTEGER PRIMARY KEY, NAME TEXT); INSERT INTO TB_REPORT VALUES (1, 'Leitungen'), (2, 'Hydranten')");
            Workflows().GenerateReport();
            session.Execute("WFCONTROL reportDataListBox=Hydranten");
            session.Execute("WFBUTTON OK");

            Assert.Contains("Report preview: Hydranten", output.ToString());
            Assert.DoesNotContain("Report preview: Leitungen", output.ToString());
        }

        /// <summary>
        /// A new workflow object per call, sharing the session's workflow support.
        /// </summary>
        private WelbeTroWorkflows Workflows() => new WelbeTroWorkflows { WorkflowSupport = session.WorkflowSupport };

        /// <summary>
        /// The editor's answer queue is static and outlives each test instance, so it is cleared
        /// before new answers are queued.
        /// </summary>
        private static void Answers(params string[] answers)
        {
            Autodesk.AutoCAD.EditorInput.Editor.Answers.Clear();
            answers.ToList().ForEach(Autodesk.AutoCAD.EditorInput.Editor.Answers.Enqueue);
        }

        /// <summary>
        /// Shows a feature class's form for one FID with a single plug-in, then plays the clicks in
        /// order.
        /// </summary>
        private void ShowForm(string featureClass, long fid, DialogPlugIn plugIn, params string[] clicks) =>
            session.ShowForm(session.Document.Dialogs.Item(Connection.FeatureClasses[featureClass]), new[] { plugIn }, new[] { fid }, clicks);

        /// <summary>
        /// Returns the first column of the first row. SQLite integers come back as long (hence the
        /// 40L comparisons), and NULL comes back as DBNull.Value.
        /// </summary>
        private object Scalar(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs SQL text that may hold several statements, as the seeding blocks do.
        /// </summary>
        private void Sql(string sql)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
