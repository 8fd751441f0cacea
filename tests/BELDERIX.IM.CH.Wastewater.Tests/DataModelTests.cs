/*
 * Tests the wastewater module on a fresh session for each test. Each test runs the module's
 * structure update to create the data model in the document, and most then seed a small network
 * through Network. They then call one rule, dialog plug-in or workflow and read the result back
 * with SQL. Rules are called directly with hand-built event arguments, and dialogs go through
 * session.ShowForm with a scripted list of menu items, buttons and answers. Digitizing workflows
 * read their points from the queued editor answers. Sql, Command, Scalar and ScalarList work on
 * the document database directly, binding values as @p0, @p1 and so on.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Wastewater.DataModel;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.Wastewater.Tests
{
    /// <summary>
    /// The data model update of the wastewater module on a new document, as the host's DATAMODELUPDATE
    /// runs it past the licence check (which the licence server refuses).
    /// </summary>
    public class DataModelTests : IDisposable
    {
        /// <summary>
        /// Collects session output; form, report and batch messages are asserted on from here.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public DataModelTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(StructureUpdatePlugIn).Assembly.Location });
            // Connection is the document's connection (see the property below), so the application
            // is given the document's system connection.
            session.Application.Connection = Connection.TBSysConnection;
        }

        public void Dispose()
        {
            // The settings singleton outlives this test instance; clearing it before stopping
            // keeps the next test from reading settings of a stopped session.
            Controllers.WasteWaterSettings.ClearInstance();
            session.Stop();
        }

        /// <summary>
        /// Read through session.Document on every use, so it always reflects the session's current
        /// document.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        [Fact]
        public void DataModelUpdateMakesTheModelWithItsRedirectsProfilesViewsWorkflowsAndRules()
        {
            // The update runs on a DocumentStructure over the same connection the assertions then
            // inspect.
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));

            Assert.NotNull(Connection.FeatureClasses["WW_PI_SECTION"].Attributes["TOTAL_SLOPE"]);
            Assert.Equal("25.0.3", Connection.TbSettings.GetSetting("DATAMODEL", "84.10.2", "ALL", null).Value);
            // Table and column are joined with '|' so one scalar compares both.
            Assert.Equal("WW_PO_MA_MANHOLE|FID", Scalar("SELECT DIALOG_TABLE_NAME || '|' || DIALOG_COLUMN_NAME FROM TB_GN_INFO_REDIRECT WHERE F_TABLE_NAME = 'WW_PO_MA_MANHOLE_TBL'"));
            Assert.Contains(Properties.Resources.SectionProfilesCircleProfileName, Connection.FeatureClasses["WW_PI_SECTION_PROFILE"].GetFeatures().Select(f => f.Attributes["NAME_NUMBER"].ValueString));
            Assert.Contains(Connection.FeatureClasses["WW_V_DSP_GEN_UP_SECTION"].Attributes.Cast<Autodesk.Map.IM.Data.Attribute>(), a => a.Name == "DIMENSION");
            // The self-join finds the workflow's parent through ID_PARENT.
            Assert.Equal("MIMERA_ANALYSIS", Scalar("SELECT P.NAME FROM TB_WORKFLOW W JOIN TB_WORKFLOW P ON P.ID = W.ID_PARENT WHERE W.NAME = 'wwFindNonSplitPointOnPipe'"));
            Assert.Contains(Connection.RuleBases, r => r.FeatureClass.Name == "WW_PI_SECTION" && r.RuleDef.Name == "GB_WW_CalculateSlopeAndLengthOnSection_BIU");
            Assert.Contains(Connection.RuleBases, r => r.FeatureClass.Name == "WW_PO_MA_MANHOLE" && r.RuleDef.Name == "GB_Insert_OID_NODE_BI");
            Assert.Contains(Connection.LocationDefs, l => l.Name == "GEN WP");
        }

        /// <summary>The document the update makes, with a section 201 (line 221) from manhole 101 to manhole 102 (points 111, 112); FIDs are unique in the document.</summary>
        private void Network()
        {
            new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
            Sql(@"INSERT INTO WW_PO_MA_MANHOLE (FID, DESIGNATION, BOTTOM_ELEVATION) VALUES (101, 'S1', 10.0), (102, 'S2', 9.0);
                  INSERT INTO WW_POINT (FID, GEOM, FID_ATTR) VALUES (111, 'POINT (0 0)', 101), (112, 'POINT (30 40)', 102);
                  INSERT INTO WW_PI_SEWER (FID, DESIGNATION, IS_PWS) VALUES (105, 'K5', 1);
                  INSERT INTO WW_PI_SECTION (FID, DESIGNATION, FID_FEATURE_FROM, FID_FEATURE_TO, FID_PI_SEWER, IS_PWS) VALUES (201, 'H1', 101, 102, 105, 0), (207, 'H7', 101, NULL, NULL, 0);
                  UPDATE WW_PI_SECTION SET INPUT_TEXT = 'A1' WHERE FID = 207;
                  INSERT INTO WW_LINE (FID, GEOM, FID_ATTR) VALUES (221, 'LINESTRING (0 0, 30 40)', 201);");
            // The geometries name the class of their attribute feature.
            Sql("UPDATE WW_POINT SET F_CLASS_ID_ATTR = @p0", Connection.FeatureClasses["WW_PO_MA_MANHOLE"].ID);
            // Class IDs exist only after the update, so they are bound as parameters. Neither
            // UPDATE has a WHERE clause, so each marks every row present at that point.
            Sql("UPDATE WW_LINE SET F_CLASS_ID_ATTR = @p0", Connection.FeatureClasses["WW_PI_SECTION"].ID);
        }

        /// <summary>
        /// Loads one feature by class name and FID.
        /// </summary>
        private Feature Feature(string featureClass, long fid) => Connection.FeatureClasses[featureClass].GetFeature(fid);

        [Fact]
        public void NewSectionGetsTheNextInputTextOfItsManholeAndTheFirstOutputText()
        {
            Network();

            // The line feature goes first and the section second. Section 207 already holds A1 at
            // manhole 101, so section 201 gets A2; no section has an output text at 102 yet, so it
            // gets E1.
            new ObjectRules.GBWastewaterFeatureRules { Connection = Connection }.GB_WW_SetInputOutputTextOnSection_AI(new[] { new Autodesk.Map.IM.Events.FeatureEventArgs(Feature("WW_LINE", 221)), new Autodesk.Map.IM.Events.FeatureEventArgs(Feature("WW_PI_SECTION", 201)) });

            Assert.Equal("A2", Scalar("SELECT INPUT_TEXT FROM WW_PI_SECTION WHERE FID = 201"));
            Assert.Equal("E1", Scalar("SELECT OUTPUT_TEXT FROM WW_PI_SECTION WHERE FID = 201"));
        }

        [Fact]
        public void DeletedManholePointLeavesItsSectionsWithoutThatManhole()
        {
            Network();

            // Point 111 is the geometry of manhole 101, the start of section 201.
            new ObjectRules.GBWastewaterFeatureRules { Connection = Connection }.GB_WW_ResetRelatedObjectPoint_BD(new[] { new Autodesk.Map.IM.Events.FidCancelEventArgs(Connection.FeatureClasses["WW_POINT"], 111) });

            Assert.Equal(DBNull.Value, Scalar("SELECT FID_FEATURE_FROM FROM WW_PI_SECTION WHERE FID = 201"));
            // Integer columns come back as long, hence 102L.
            Assert.Equal(102L, Scalar("SELECT FID_FEATURE_TO FROM WW_PI_SECTION WHERE FID = 201"));
        }

        [Fact]
        public void SewerGivesItsSectionsItsPrimaryWastewaterFlag()
        {
            Network();

            new ObjectRules.GBWastewaterFeatureRules { Connection = Connection }.GB_WW_SetOrUpdateIsPwsOnSection_AU(new[] { new Autodesk.Map.IM.Events.FeatureEventArgs(Feature("WW_PI_SEWER", 105)) });

            Assert.Equal(1L, Scalar("SELECT IS_PWS FROM WW_PI_SECTION WHERE FID = 201"));
            // Section 207 has no sewer, so it keeps 0, while 201 takes 1 from sewer 105.
            Assert.Equal(0L, Scalar("SELECT IS_PWS FROM WW_PI_SECTION WHERE FID = 207"));
        }

        [Fact]
        public void NewManholeLabelShowsItsCoverTheSectionLeavingItAndItsBottom()
        {
            Network();
            // Deleting section 207 leaves 201 as the only section leaving manhole 101, so the
            // label can name a single input text.
            Sql(@"UPDATE WW_PO_MA_MANHOLE SET REF_Z = 12.5 WHERE FID = 101; UPDATE WW_PI_SECTION SET INPUT_TEXT = 'A1', INPUT_Z = 10.2 WHERE FID = 201; DELETE FROM WW_PI_SECTION WHERE FID = 207;
                  INSERT INTO WW_PO_MA_MANHOLE_TBL (FID, GEOM, FID_PARENT, LABEL_DEF_ID) VALUES (131, 'POINT (1 1)', 101, 2653)");

            new ObjectRules.GBWastewaterFRComplexLabels { Connection = Connection }.GB_WW_ComplexLabel_AI(new[] { new Autodesk.Map.IM.Events.FeatureEventArgs(Feature("WW_PO_MA_MANHOLE_TBL", 131)) });

            // The label is built from designation S1, the cover 12.5, section 201's input text A1
            // with its input height 10.2, and the bottom 10.0, each height with two decimals.
            Assert.Equal("S1\\PD/12.50\\PA1/10.20\\PS/10.00", Scalar("SELECT LABEL_TEXT FROM WW_PO_MA_MANHOLE_TBL WHERE FID = 131"));
        }

        [Fact]
        public void ManholeFormCalculatesTheDepthFromCoverAndBottom()
        {
            Network();
            Sql("UPDATE WW_PO_MA_MANHOLE SET REF_Z = 12.5 WHERE FID = 101");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WW_PO_MA_MANHOLE"]);

            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { new DialogPlugIns.ManholeDialogPlugIn() }, new[] { 101L },
                new[] { Properties.Resources.DlgMaMenuCalcTitle + "/" + Properties.Resources.wwSetCManholeDepth });

            // Depth is cover minus bottom: 12.5 − 10.0 = 2.5.
            Assert.Equal(2.5, Convert.ToDouble(Scalar("SELECT DEPTH FROM WW_PO_MA_MANHOLE WHERE FID = 101")));
        }

        [Fact]
        public void ManholeFormCreatesAnAccessForEachManholeOfItsFilter()
        {
            Network();
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WW_PO_MA_MANHOLE"]);

            // The menu path opens the access action, allInFilterRadioButton applies it to both
            // manholes of the filter, and the dialog is then confirmed.
            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { new DialogPlugIns.ManholeDialogPlugIn() }, new[] { 101L, 102L },
                new[] { Properties.Resources.DlgMenuEquipmentTitle + "/" + Properties.Resources.DlgMenuEquipmentAccessTitle, "allInFilterRadioButton", "okButton", "OK" });

            var accesses = Connection.FeatureClasses["WW_SI_ACCESS"].GetFeatures().Select(f => f.Attributes["FID_FEATURE"].ValueLong + " " + f.Attributes["DESIGNATION"].ValueString);
            // Each access takes its manhole's FID and E- followed by the manhole's designation.
            Assert.Equal(new[] { "101 E-S1", "102 E-S2" }, accesses);
        }

        [Fact]
        public void SectionFormCalculatesTheDepthsAtItsManholes()
        {
            Network();
            Sql("UPDATE WW_PO_MA_MANHOLE SET REF_Z = 12.5 WHERE FID = 101; UPDATE WW_PO_MA_MANHOLE SET REF_Z = 11.0 WHERE FID = 102; UPDATE WW_PI_SECTION SET INPUT_Z = 10.2, OUTPUT_Z = 9.5 WHERE FID = 201");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WW_PI_SECTION"]);

            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { new DialogPlugIns.SectionDialogPlugIn() }, new[] { 201L },
                new[] { Properties.Resources.DlgMaMenuCalcTitle + "/" + Properties.Resources.wwSetCSectionDepth });

            // Input depth is 12.5 − 10.2 = 2.3 at manhole 101 and output depth 11.0 − 9.5 = 1.5 at
            // 102, compared to six decimals to absorb floating error.
            Assert.Equal(2.3, Convert.ToDouble(Scalar("SELECT INPUT_DEPTH FROM WW_PI_SECTION WHERE FID = 201")), 6);
            Assert.Equal(1.5, Convert.ToDouble(Scalar("SELECT OUTPUT_DEPTH FROM WW_PI_SECTION WHERE FID = 201")), 6);
        }

        [Fact]
        public void ManholeWithPartsWorkflowGivesEachDigitizedManholeItsCover()
        {
            Network();
            // Answers is a static queue; clearing it drops anything an earlier test left. The
            // single answer is the point digitized for the new manhole.
            Autodesk.AutoCAD.EditorInput.Editor.Answers.Clear();
            Autodesk.AutoCAD.EditorInput.Editor.Answers.Enqueue("50,60");

            new GBWastewaterWorkflows { WorkflowSupport = session.WorkflowSupport }.CreateManholesWithParts();

            var manhole = Scalar("SELECT FID_ATTR FROM WW_POINT WHERE GEOM LIKE 'POINT (50 60%'");
            // The point at (50 60) must belong to the manhole with the highest FID, and the cover
            // must point at that same manhole.
            Assert.Equal(Scalar("SELECT MAX(FID) FROM WW_PO_MA_MANHOLE"), manhole);
            Assert.Equal(manhole, Scalar("SELECT FID_FEATURE FROM WW_SI_CO_COVER"));
        }

        [Fact]
        public void BuildingFormLinksTheNodePickedOnTheMap()
        {
            Network();
            // TB_FORMS gives the building form a button with this name, which the dialog plug-in
            // acts on.
            Sql(@"INSERT INTO WW_CN_BUILDING (FID) VALUES (601);
                  CREATE TABLE TB_FORMS (NAME TEXT PRIMARY KEY, DEFINITION TEXT);
                  INSERT INTO TB_FORMS VALUES ('Wastewater.xml', '<Forms><Form FeatureClass=""WW_CN_BUILDING""><Button Name=""$WWMAPSELECTFEATURE"" /></Form></Forms>');");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WW_CN_BUILDING"]);

            // The picked map object is the point of manhole 102.
            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { new DialogPlugIns.CnBuildingDialogPlugIn() }, new[] { 601L }, new[] { "%View", "$WWMAPSELECTFEATURE", "112" });

            // Point 112 is the geometry of manhole 102, so the building links 102.
            Assert.Equal(102L, Scalar("SELECT FID_FEATURE FROM WW_CN_BUILDING WHERE FID = 601"));
        }

        [Fact]
        public void CoverFormButtonCopiesTheCoverHeightOfItsManhole()
        {
            Network();
            Sql(@"UPDATE WW_PO_MA_MANHOLE SET REF_Z = 12.5 WHERE FID = 101;
                  INSERT INTO WW_SI_CO_COVER (FID, FID_FEATURE) VALUES (701, 101);
                  CREATE TABLE TB_FORMS (NAME TEXT PRIMARY KEY, DEFINITION TEXT);
                  INSERT INTO TB_FORMS VALUES ('Wastewater.xml', '<Forms><Form FeatureClass=""WW_SI_CO_COVER""><Button Name=""$APICOPYREFZFROMFEATURE"" /></Form></Forms>');");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WW_SI_CO_COVER"]);

            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { new DialogPlugIns.CoverDialogPlugIn() }, new[] { 701L }, new[] { "%View", "$APICOPYREFZFROMFEATURE" });

            // The cover's Z takes manhole 101's REF_Z, 12.5.
            Assert.Equal(12.5, Convert.ToDouble(Scalar("SELECT Z FROM WW_SI_CO_COVER WHERE FID = 701")));
        }

        [Fact]
        public void ConveyingFormWarnsOfADesignationAnotherConveyingHas()
        {
            Network();
            Sql(@"INSERT INTO WW_PO_OU_CONVEYING (FID, DESIGNATION) VALUES (901, 'P1'), (902, 'P1');
                  CREATE TABLE TB_FORMS (NAME TEXT PRIMARY KEY, DEFINITION TEXT);
                  INSERT INTO TB_FORMS VALUES ('Wastewater.xml', '<Forms><Form FeatureClass=""WW_PO_OU_CONVEYING""><TextBox Name=""DESIGNATION"" /></Form></Forms>');");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WW_PO_OU_CONVEYING"]);
            var plugIn = new DialogPlugIns.OuConveyingDialogPlugIn();
            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { plugIn }, new[] { 901L }, new string[0]);

            var check = new Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs();
            // The check is raised by hand on the plug-in after the form shows record 901, which
            // shares designation P1 with 902.
            plugIn.OnRecordChecking(dialog, check);

            var warning = Assert.Single(check.Warnings);
            // Exactly one warning, keyed on the DESIGNATION field.
            Assert.Equal(("DESIGNATION", Properties.Resources.genDesignationAlreadyExistsWarning), (warning.Key, warning.Value));
        }

        [Fact]
        public void AccessFormLinksTheSewerOfTheSectionPickedOnTheMap()
        {
            Network();
            Sql(@"INSERT INTO WW_SI_ACCESS (FID) VALUES (621);
                  CREATE TABLE TB_FORMS (NAME TEXT PRIMARY KEY, DEFINITION TEXT);
                  INSERT INTO TB_FORMS VALUES ('Wastewater.xml', '<Forms><Form FeatureClass=""WW_SI_ACCESS""><Button Name=""$WWMAPSELECTFEATURE"" /></Form></Forms>');");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WW_SI_ACCESS"]);

            // The picked map object is the line of section 201 (sewer 105).
            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { new DialogPlugIns.SiAccessDialogPlugIn() }, new[] { 621L }, new[] { "%View", "$WWMAPSELECTFEATURE", "221" });

            Assert.Equal(105L, Scalar("SELECT FID_FEATURE FROM WW_SI_ACCESS WHERE FID = 621"));
        }

        [Fact]
        public void BuildingFormOpensTheFormOfItsLinkedNode()
        {
            Network();
            Sql(@"INSERT INTO WW_CN_BUILDING (FID, FID_FEATURE) VALUES (601, 102);
                  CREATE TABLE TB_FORMS (NAME TEXT PRIMARY KEY, DEFINITION TEXT);
                  INSERT INTO TB_FORMS VALUES ('Wastewater.xml', '<Forms><Form FeatureClass=""WW_CN_BUILDING""><Button Name=""$WWSHOWFORMFEATURE"" /></Form></Forms>');");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WW_CN_BUILDING"]);

            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { new DialogPlugIns.CnBuildingDialogPlugIn() }, new[] { 601L }, new[] { "%View", "$WWSHOWFORMFEATURE" });

            // Building 601 is linked to node 102, a manhole, so the manhole form opens on that
            // FID.
            Assert.Contains("Form WW_PO_MA_MANHOLE shows FIDs: 102", output.ToString());
        }

        [Fact]
        public void SiteFormButtonsOpenTheFormOfTheFeatureOfAViewedRecord()
        {
            Network();
            Sql(@"INSERT INTO WW_SI_CONST_PROFILE (FID, FID_FEATURE) VALUES (701, 102);
                  INSERT INTO WW_SI_SOLIDS_RETENTION (FID, FID_FEATURE) VALUES (702, 101);
                  CREATE TABLE TB_FORMS (NAME TEXT PRIMARY KEY, DEFINITION TEXT);
                  INSERT INTO TB_FORMS VALUES ('Wastewater.xml', '<Forms><Form FeatureClass=""WW_SI_CONST_PROFILE""><Button Name=""$WWSHOWFORMFEATURE"" /></Form><Form FeatureClass=""WW_SI_SOLIDS_RETENTION""><Button Name=""$WWSHOWFORMFEATURE"" /></Form></Forms>');");

            // The construction profile form uses the site dialog plug-in and the solids retention
            // form its own; each opens the manhole its record points to.
            session.ShowForm(session.Document.Dialogs.Item(Connection.FeatureClasses["WW_SI_CONST_PROFILE"]), new Autodesk.Map.IM.Forms.DialogPlugIn[] { new DialogPlugIns.SiSiteDialogPlugIn() }, new[] { 701L }, new[] { "%View", "$WWSHOWFORMFEATURE" });
            session.ShowForm(session.Document.Dialogs.Item(Connection.FeatureClasses["WW_SI_SOLIDS_RETENTION"]), new Autodesk.Map.IM.Forms.DialogPlugIn[] { new DialogPlugIns.SiSolidsRetentionDialogPlugIn() }, new[] { 702L }, new[] { "%View", "$WWSHOWFORMFEATURE" });

            Assert.Contains("Form WW_PO_MA_MANHOLE shows FIDs: 102", output.ToString());
            Assert.Contains("Form WW_PO_MA_MANHOLE shows FIDs: 101", output.ToString());
        }

        [Fact]
        public void SiteFormToolBarDigitizesDetailAreasOfTheSite()
        {
            Network();
            Sql("INSERT INTO WW_SI_SITE (FID, DESIGNATION) VALUES (801, 'ARA')");
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WW_SI_SITE"]);

            // After the tool bar entry, each answer is one closed ring of x,y pairs separated by
            // semicolons, so two rings give two detail areas.
            session.ShowFormToolBar(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { new DialogPlugIns.SiSiteDialogPlugIn() }, new[] { 801L },
                new[] { Properties.Resources.DlgSiDigiSiteCaMouseOver, "0,0;4,0;4,4;0,0", "10,10;12,10;12,12;10,10" });

            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM WW_SI_SITE_DETAIL_CA WHERE FID_PARENT = 801"));
        }

        [Fact]
        public void FittingOnASplitSectionGetsTheBottomInterpolatedFromTheSection()
        {
            Network();
            // The section is split at fitting 301 (10 m from manhole 101 along its 50 m).
            Sql(@"UPDATE WW_PI_SECTION SET INPUT_Z = 10.2, OUTPUT_Z = 9.7 WHERE FID = 201;
                  INSERT INTO WW_PO_FI_FITTING (FID, DESIGNATION) VALUES (301, 'F1');
                  INSERT INTO WW_POINT (FID, GEOM, FID_ATTR, F_CLASS_ID_ATTR) VALUES (311, 'POINT (6 8)', 301, @p0);
                  UPDATE WW_LINE SET GEOM = 'LINESTRING (0 0, 6 8)' WHERE FID = 221;
                  INSERT INTO WW_LINE (FID, GEOM, FID_ATTR, F_CLASS_ID_ATTR) VALUES (222, 'LINESTRING (6 8, 30 40)', 201, @p1);",
                Connection.FeatureClasses["WW_PO_FI_FITTING"].ID, Connection.FeatureClasses["WW_PI_SECTION"].ID);

            new ObjectRules.GBWastewaterFeatureRules { Connection = Connection }.GB_WW_CalculateFittingPointHeight_AI(new[] { new Autodesk.Map.IM.Events.FeatureEventArgs(Feature("WW_PO_FI_FITTING", 301)) });

            Assert.Equal(10.1, Convert.ToDouble(Scalar("SELECT BOTTOM_ELEVATION FROM WW_PO_FI_FITTING WHERE FID = 301")), 6);
        }

        [Fact]
        public void FittingBetweenTwoOthersGetsTheBottomInterpolatedFromItsDistanceAlongTheSection()
        {
            Network();
            // The section is split at fittings 301, 302 and 303 (10, 20 and 40 m from manhole 101 along its 50 m).
            Sql(@"UPDATE WW_PI_SECTION SET INPUT_Z = 10.2, OUTPUT_Z = 9.7 WHERE FID = 201;
                  INSERT INTO WW_PO_FI_FITTING (FID, DESIGNATION) VALUES (301, 'F1'), (302, 'F2'), (303, 'F3');
                  INSERT INTO WW_POINT (FID, GEOM, FID_ATTR, F_CLASS_ID_ATTR) VALUES (311, 'POINT (6 8)', 301, @p0), (312, 'POINT (12 16)', 302, @p0), (313, 'POINT (24 32)', 303, @p0);
                  UPDATE WW_LINE SET GEOM = 'LINESTRING (0 0, 6 8)' WHERE FID = 221;
                  INSERT INTO WW_LINE (FID, GEOM, FID_ATTR, F_CLASS_ID_ATTR) VALUES (222, 'LINESTRING (6 8, 12 16)', 201, @p1), (223, 'LINESTRING (12 16, 24 32)', 201, @p1),
                      (224, 'LINESTRING (24 32, 30 40)', 201, @p1);",
                Connection.FeatureClasses["WW_PO_FI_FITTING"].ID, Connection.FeatureClasses["WW_PI_SECTION"].ID);

            // Fitting 302 at (12 16) lies between fittings 301 and 303, yet only its distance
            // along the whole section counts: 9.7 + 0.5 × 30 / 50 = 10.0, the same as 10.2 − 0.5 ×
            // 20 / 50.
            new ObjectRules.GBWastewaterFeatureRules { Connection = Connection }.GB_WW_CalculateFittingPointHeight_AI(new[] { new Autodesk.Map.IM.Events.FeatureEventArgs(Feature("WW_PO_FI_FITTING", 302)) });

            // 30 m before manhole 102 (the longer of its two distances), 0.5 m drop over 50 m.
            Assert.Equal(10.0, Convert.ToDouble(Scalar("SELECT BOTTOM_ELEVATION FROM WW_PO_FI_FITTING WHERE FID = 302")), 6);
        }

        [Fact]
        public void NewSectionGetsASectionPointNearEachManhole()
        {
            Network();
            // Turns automatic section point creation on, with a default distance of 5 m that is
            // written as text.
            session.Document.Settings.Write(Properties.Resources.genSettingsThema, Controllers.WasteWaterSettings.Instance.ItemKeyCreSecPointAutoCreate, Autodesk.Map.IM.Settings.Dependency.Document, 1L);
            session.Document.Settings.Write(Properties.Resources.genSettingsThema, Controllers.WasteWaterSettings.Instance.ItemKeyCreSecPointDefDist, Autodesk.Map.IM.Settings.Dependency.Document, "5");

            new ObjectRules.GBWastewaterFeatureRules { Connection = Connection }.GB_WW_CreateSectionPoint_AI(new[] { new Autodesk.Map.IM.Events.FeatureEventArgs(Feature("WW_PI_SECTION", 201)) });

            var points = Connection.FeatureClasses["WW_PO_SE_SECTION_P"].GetFeatures().Select(f => f.Attributes["FID_FEATURE"].ValueLong + " " + f.Attributes["FID_SECTION"].ValueLong).ToList();
            // One section point per end, each pointing at its manhole and at section 201.
            Assert.Equal(new[] { "101 201", "102 201" }, points);
            // Each point lies 5 m along the direction (0.6, 0.8): (3 4) from (0 0), and (27 36)
            // back from (30 40). GEOM || '' turns the geometry into text.
            Assert.Equal(new[] { "POINT (3 4)", "POINT (27 36)" }, ScalarList("SELECT GEOM || '' FROM WW_POINT WHERE F_CLASS_ID_ATTR = @p0 ORDER BY FID", Connection.FeatureClasses["WW_PO_SE_SECTION_P"].ID));
        }

        [Fact]
        public void DamageFormButtonPlacesTheDamageAtItsDistanceAlongTheSewer()
        {
            Network();
            // Section 201 runs through its section points 401 (3 4) and 402 (27 36), virtual from the manholes to them.
            Sql(@"UPDATE WW_PI_SECTION SET INPUT_Z = 10.2, OUTPUT_Z = 9.7 WHERE FID = 201; DELETE FROM WW_PI_SECTION WHERE FID = 207;
                  INSERT INTO WW_PO_SE_SECTION_P (FID, FID_FEATURE, FID_SECTION) VALUES (401, 101, 201), (402, 102, 201);
                  INSERT INTO WW_POINT (FID, GEOM, FID_ATTR, F_CLASS_ID_ATTR) VALUES (411, 'POINT (3 4)', 401, @p0), (412, 'POINT (27 36)', 402, @p0);
                  UPDATE WW_LINE SET GEOM = 'LINESTRING (0 0, 3 4)', ISVIRTUAL = 1 WHERE FID = 221;
                  INSERT INTO WW_LINE (FID, GEOM, FID_ATTR, F_CLASS_ID_ATTR, ISVIRTUAL) VALUES (222, 'LINESTRING (3 4, 27 36)', 201, @p1, 0),
                      (223, 'LINESTRING (27 36, 30 40)', 201, @p1, 1);
                  INSERT INTO WW_MA_MAINTENANCE (FID, FID_SECTION_P, FID_FROM_POINT, FID_TO_POINT) VALUES (501, 401, 101, 102);
                  INSERT INTO WW_MA_IN_DA_SECTION (FID, FID_MAINTENANCE, DISTANCE) VALUES (511, 501, 10);
                  CREATE TABLE TB_FORMS (NAME TEXT PRIMARY KEY, DEFINITION TEXT);
                  INSERT INTO TB_FORMS VALUES ('Wastewater.xml', '<Forms><Form FeatureClass=""WW_MA_IN_DA_SECTION""><Button Name=""$APIBTNCREATEGEOM"" /></Form></Forms>');",
                Connection.FeatureClasses["WW_PO_SE_SECTION_P"].ID, Connection.FeatureClasses["WW_PI_SECTION"].ID);
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["WW_MA_IN_DA_SECTION"]);

            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { new DialogPlugIns.MaDamageSectionDialogPlugIn() }, new[] { 511L }, new[] { "%Edit", "$APIBTNCREATEGEOM" });

            // 10 m along the sloped pipe (40 m in plan, 0.5 m drop) from section point 401.
            var damage = (Autodesk.Map.IM.Graphic.Point)Feature("WW_MA_IN_DA_SECTION", 511).Geometry;
            // A drop of 10.2 − 9.7 = 0.5 over 40 m in plan gives a sloped length of √1600.25. Ten
            // metres along the slope is therefore 10 × 40 / √1600.25 m in plan, applied along
            // (0.6, 0.8) from (3 4).
            Assert.Equal(3 + 0.6 * 10 * 40 / Math.Sqrt(1600.25), damage.X, 6);
            Assert.Equal(4 + 0.8 * 10 * 40 / Math.Sqrt(1600.25), damage.Y, 6);
        }

        /// <summary>
        /// Returns a new workflows object bound to the session's workflow support.
        /// </summary>
        private GBWastewaterWorkflows Workflows() => new GBWastewaterWorkflows { WorkflowSupport = session.WorkflowSupport };

        private static void Answers(params string[] answers)
        {
            Autodesk.AutoCAD.EditorInput.Editor.Answers.Clear();
            // Each string is one editor answer, consumed in order.
            answers.ToList().ForEach(Autodesk.AutoCAD.EditorInput.Editor.Answers.Enqueue);
        }

        [Fact]
        public void SectionWorkflowMakesASectionOfEachDigitizedLine()
        {
            Network();
            Answers("0,0;10,0", "10,0;20,5");

            // Each of the two answers is one line, so the workflow reports 2 objects.
            Assert.Equal(2, Workflows().DigitizeUtilityObjects(Functions.LayerConstants.WwPiSection, null));

            Assert.Equal(new[] { "LINESTRING (0 0, 10 0)|WW_PI_SECTION", "LINESTRING (10 0, 20 5)|WW_PI_SECTION" },
                ScalarList("SELECT L.GEOM || '|' || D.F_CLASS_NAME FROM WW_LINE L JOIN WW_PI_SECTION S ON S.FID = L.FID_ATTR JOIN TB_DICTIONARY D ON D.F_CLASS_ID = L.F_CLASS_ID_ATTR WHERE L.FID <> 221 ORDER BY L.FID"));
        }

        [Fact]
        public void NetworkPointsWorkflowDigitizesTheChosenStructure()
        {
            Network();
            Workflows().CreateNetworkPoints();
            // WFCONTROL sets a named control of the open workflow form, and WFBUTTON presses OK
            // with the point 70,80.
            session.Execute("WFCONTROL pointClassComboBox=WW_PO_SC_SPEC_CONSTR");
            session.Execute("WFBUTTON OK 70,80");

            Assert.Equal(new[] { $"POINT (70 80)|{Connection.FeatureClasses["WW_PO_SC_SPEC_CONSTR"].ID}" }, ScalarList("SELECT P.GEOM || '|' || P.F_CLASS_ID_ATTR FROM WW_POINT P JOIN WW_PO_SC_SPEC_CONSTR S ON S.FID = P.FID_ATTR"));
        }

        [Fact]
        public void SiteWorkflowMakesASiteOfEachDigitizedArea()
        {
            Network();
            Answers("0,0;4,0;4,4;0,0");

            // A single closed ring yields one site.
            Assert.Equal(1, Workflows().DigitizeSites(null));

            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM WW_SI_SITE WHERE GEOM IS NOT NULL"));
        }

        [Fact]
        public void GeneralizationWorkflowPutsTheSelectedManholeOntoTheChosenPlanWhereItIsDigitized()
        {
            Network();
            Workflows().CreateGeneralization();
            // The combo value contains a space, so the whole assignment is quoted; the selected
            // feature is point 111, manhole 101's geometry.
            session.Execute("WFCONTROL \"selectGenComboBox=GEN WP\" selectedFeatures=WW_POINT=111");
            session.Execute("WFBUTTON OK 7,7");

            // IFNULL turns a missing geometry or attribute into the text null, so one NULL cannot
            // make the whole concatenation NULL.
            Assert.Equal(new[] { "POINT (7 7)|111" }, ScalarList("SELECT IFNULL(GEOM, 'null') || '|' || IFNULL(FID_ATTR, 'null') FROM WW_GEN_WP_P"));
            // Only the chosen plan's table gets a point.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM WW_GEN_UP_P"));
        }

        [Fact]
        public void ReportWorkflowPreviewsTheChosenReport()
        {
            // There is no Network call here, because the report list needs only this table.
            Sql("CREATE TABLE TB_REPORT (ID INTEGER PRIMARY KEY, NAME TEXT); INSERT INTO TB_REPORT VALUES (1, 'Haltungen'), (2, 'Schaechte')");
            Workflows().GenerateReport();
            session.Execute("WFCONTROL reportDataListBox=Schaechte");
            session.Execute("WFBUTTON OK");

            Assert.Contains("Report preview: Schaechte", output.ToString());
            Assert.DoesNotContain("Report preview: Haltungen", output.ToString());
        }

        private string[] ScalarList(string sql, params object[] parameters)
        {
            // Command binds the parameters, and the using blocks dispose the command and the
            // reader.
            using (var command = Command(sql, parameters))
            {
                using (var reader = command.ExecuteReader())
                {
                    var values = new System.Collections.Generic.List<string>();
                    while (reader.Read())
                    {
                        // Only the first column of each row is read; Convert.ToString turns DBNull
                        // into an empty string.
                        values.Add(Convert.ToString(reader.GetValue(0)));
                    }
                    return values.ToArray();
                }
            }
        }

        private void Sql(string sql, params object[] values)
        {
            using (var command = Command(sql, values))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>A command of the SQL with its values as the parameters @p0, @p1, ...</summary>
        private System.Data.Common.DbCommand Command(string sql, object[] values)
        {
            // The caller owns and disposes the returned command.
            var command = Connection.Database.CreateCommand();
            command.CommandText = sql;
            for (var i = 0; i < values.Length; i++)
            {
                var parameter = command.CreateParameter();
                // Names follow array position, so one value can appear several times in the SQL,
                // as @p0 does for the three fitting points.
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private object Scalar(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                // ExecuteScalar returns the first column of the first row, null when no row comes
                // back and DBNull for a NULL value.
                return command.ExecuteScalar();
            }
        }
    }
}
