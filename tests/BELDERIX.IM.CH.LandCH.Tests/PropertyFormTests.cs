/*
 * Tests the property and boundary point forms through host commands on a document that a single
 * SQL script builds in the constructor. Each test drives a form command, menu or toolbar item by
 * its text and then checks rows in the tables, a PDF written to disk, the form's filter or record,
 * or the ListView of the WinForms InfoForm that the item opens. One test calls the boundary point
 * controller directly instead of clicking its button.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.LandCH.DialogPlugIns;
using BELDERIX.IM.CH.LandCH.Info;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.LandCH.Tests
{
    /// <summary>
    /// The property and boundary point forms: each test opens a new in-memory document in the host
    /// with the rows below and the LandCH module loaded.
    /// </summary>
    public class PropertyFormTests
    {
        /// <summary>
        /// Property 10 (number 123) owns real estate 20, which LM_REAL_ESTATE_TCEN row 40 links to
        /// parcel 30. Property 12 (125) reaches parcel 31 the same way, and 31 already has an
        /// intersection row with surface 61 and AREA 1. Real estate 21 has no TCEN row. Point
        /// groups 1 and 2 share prefix '12'; group 2 also covers LM_CP_PCP (class 102).
        /// </summary>
        private const string Document = @"-- The test document of 049's property and boundary point form tests: a property with a real estate,
-- its parcel (TSUR, linked through its centroid), a mutation perimeter, point numbering groups.
CREATE TABLE TB_DICTIONARY (F_CLASS_ID INTEGER, F_CLASS_NAME TEXT, CAPTION TEXT, READ_ONLY INTEGER, TOPIC_ID INTEGER);
INSERT INTO TB_DICTIONARY VALUES (101, 'LM_OW_BOUNDARYPOINT', 'Grenzpunkt', 0, NULL);
INSERT INTO TB_DICTIONARY VALUES (102, 'LM_CP_PCP', 'Fixpunkt', 0, NULL);
CREATE TABLE TB_JOB (ID INTEGER PRIMARY KEY, NAME TEXT, COMMENTARY TEXT);
INSERT INTO TB_JOB VALUES (1, 'Live', NULL);
INSERT INTO TB_JOB VALUES (3, 'Mutation 3', NULL);
CREATE TABLE LM_OW_PROPERTY (FID INTEGER PRIMARY KEY, PROPERTY_NUMBER TEXT, FID_AD_MUTPERIMETER INTEGER, ID_PROPERTY_TYPE INTEGER, FID_IDENTND INTEGER);
INSERT INTO LM_OW_PROPERTY VALUES (10, '123', NULL, 1, 5);
INSERT INTO LM_OW_PROPERTY VALUES (11, '124', NULL, 1, 5);
INSERT INTO LM_OW_PROPERTY VALUES (12, '125', NULL, 2, 5);
CREATE TABLE LM_ND_NUMBER_DOMAIN (FID INTEGER PRIMARY KEY, NUMBERND TEXT, ID_CANTON INTEGER);
INSERT INTO LM_ND_NUMBER_DOMAIN VALUES (5, 'BE0200000351', 2);
CREATE TABLE LM_OW_PROP_CATEGORY_TBD (ID INTEGER PRIMARY KEY, VALUE TEXT);
INSERT INTO LM_OW_PROP_CATEGORY_TBD VALUES (1, 'Liegenschaft');
INSERT INTO LM_OW_PROP_CATEGORY_TBD VALUES (2, 'Baurecht');
CREATE TABLE LM_ND_CANTON_TBD (ID INTEGER PRIMARY KEY, VALUE TEXT);
INSERT INTO LM_ND_CANTON_TBD VALUES (2, 'BE');
CREATE TABLE LM_AD_MUTPERIMETER (FID INTEGER PRIMARY KEY, ID_JOB INTEGER, GEOM POLYGON);
INSERT INTO LM_AD_MUTPERIMETER VALUES (50, 3, 'POLYGON ((0 0, 100 0, 100 100, 0 100, 0 0))');
CREATE TABLE LM_OW_REAL_ESTATE (FID INTEGER PRIMARY KEY, FID_OW_PROPERTY INTEGER, GEOM POLYGON);
INSERT INTO LM_OW_REAL_ESTATE VALUES (20, 10, 'POLYGON ((10 10, 40 10, 40 40, 10 40, 10 10))');
INSERT INTO LM_OW_REAL_ESTATE VALUES (21, 11, 'POLYGON ((90 10, 140 10, 140 40, 90 40, 90 10))');
INSERT INTO LM_OW_REAL_ESTATE VALUES (22, 12, 'POLYGON ((200 10, 240 10, 240 40, 200 40, 200 10))');
CREATE TABLE LM_REAL_ESTATE_TSUR (FID INTEGER PRIMARY KEY, GEOM POLYGON);
INSERT INTO LM_REAL_ESTATE_TSUR VALUES (30, 'POLYGON ((10 10, 40 10, 40 40, 10 40, 10 10))');
INSERT INTO LM_REAL_ESTATE_TSUR VALUES (31, 'POLYGON ((200 10, 240 10, 240 40, 200 40, 200 10))');
CREATE TABLE LM_REAL_ESTATE_TCEN (FID INTEGER PRIMARY KEY, FID_CENTROID INTEGER, FID_TSUR INTEGER);
INSERT INTO LM_REAL_ESTATE_TCEN VALUES (40, 20, 30);
INSERT INTO LM_REAL_ESTATE_TCEN VALUES (41, 22, 31);
CREATE TABLE LM_OW_DPR (FID INTEGER PRIMARY KEY, FID_OW_PROPERTY INTEGER);
CREATE TABLE LM_OW_MINE (FID INTEGER PRIMARY KEY, FID_OW_PROPERTY INTEGER);
CREATE TABLE LM_LC_SURFACE (FID INTEGER PRIMARY KEY, GEOM POLYGON);
INSERT INTO LM_LC_SURFACE VALUES (60, 'POLYGON ((0 0, 20 0, 20 20, 0 20, 0 0))');
INSERT INTO LM_LC_SURFACE VALUES (61, 'POLYGON ((220 0, 260 0, 260 20, 220 20, 220 0))');
CREATE TABLE LM_IS_TSUR_LC (FID INTEGER PRIMARY KEY, FID_PRIM INTEGER, FID_SEC INTEGER, AREA REAL);
INSERT INTO LM_IS_TSUR_LC VALUES (70, 31, 61, 1);
CREATE TABLE LM_OW_BOUNDARYPOINT (FID INTEGER PRIMARY KEY, TB_POINTNUMBER TEXT);
INSERT INTO LM_OW_BOUNDARYPOINT VALUES (80, '120045');
INSERT INTO LM_OW_BOUNDARYPOINT VALUES (81, '120120');
INSERT INTO LM_OW_BOUNDARYPOINT VALUES (82, '120960');
INSERT INTO LM_OW_BOUNDARYPOINT VALUES (83, '990100');
CREATE TABLE LM_CP_PCP (FID INTEGER PRIMARY KEY, TB_POINTNUMBER TEXT);
INSERT INTO LM_CP_PCP VALUES (90, '120980');
CREATE TABLE TB_PN_LAYER (ID INTEGER PRIMARY KEY, PN_TYPE TEXT, INCREMENT_SIZE INTEGER, PREFIX TEXT, ACTIVE INTEGER);
INSERT INTO TB_PN_LAYER VALUES (1, 'ConstructionSiteIndustry', 4, '12', 1);
CREATE TABLE TB_PN_GROUP (ID INTEGER PRIMARY KEY, NAME TEXT, GENERIC_FIELD TEXT, RANGE_MINIMUM INTEGER, RANGE_MAXIMUM INTEGER);
INSERT INTO TB_PN_GROUP VALUES (1, 'Grenzpunkte', 'GP;12', 1, 499);
INSERT INTO TB_PN_GROUP VALUES (2, 'Fixpunkte', 'FP;12', 500, 999);
CREATE TABLE TB_PN_GROUP_F_CLASS (GROUP_ID INTEGER, F_CLASS_ID INTEGER);
INSERT INTO TB_PN_GROUP_F_CLASS VALUES (1, 101);
INSERT INTO TB_PN_GROUP_F_CLASS VALUES (2, 101);
INSERT INTO TB_PN_GROUP_F_CLASS VALUES (2, 102);
CREATE TABLE TB_REPORT (ID INTEGER PRIMARY KEY, NAME TEXT);
INSERT INTO TB_REPORT VALUES (1, 'Property Menu Title Report Prop Live Name');
CREATE TABLE TB_RPT_CONTROL (ID INTEGER PRIMARY KEY, REPORT_ID INTEGER, CONTENT TEXT, LEFT INTEGER, TOP INTEGER, WIDTH INTEGER, HEIGHT INTEGER);
INSERT INTO TB_RPT_CONTROL VALUES (1, 1, 'Grundstueck {Parameter.filter}', 0, 0, 100, 10);
";

        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        /// <summary>
        /// Unlike the locality tests, this session is started before the plug-in assembly is
        /// loaded.
        /// </summary>
        public PropertyFormTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(OwPropertyDialogPlugIn).Assembly.Location });
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = Document;
                // The whole script runs in one ExecuteNonQuery call.
                command.ExecuteNonQuery();
            }
        }

        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// Reads every row (the filter "1 = 1") as FID_PRIM/FID_SEC/AREA. Sorting makes the
        /// comparison independent of the order in which the rows come back.
        /// </summary>
        private string[] Rows(string table) =>
            Connection.FeatureClasses[table].GetFeatures("1 = 1").Select(f => $"{f.Attributes["FID_PRIM"].Value}/{f.Attributes["FID_SEC"].Value}/{f.Attributes["AREA"].Value}").OrderBy(r => r).ToArray();

        [Fact]
        public void TheIntersectionButtonIntersectsOnlyTheParcelsOfTheProperty()
        {
            // Defines the intersection between the parcel surfaces and the land cover surfaces,
            // which is stored in LM_IS_TSUR_LC.
            session.Execute("INTERSECTION TSUR_LC LM_REAL_ESTATE_TSUR LM_LC_SURFACE LM_IS_TSUR_LC 1 1");

            Assert.True(session.Execute("FORM LM_OW_PROPERTY 10 $execInters"));

            // Parcel 30 (10..40) overlaps surface 60 (0..20) in the square 10..20, which gives
            // 100. Row 31/61/1 is property 12's existing row and is expected unchanged, so the
            // button touches only property 10's parcels.
            Assert.Equal(new[] { "30/60/100", "31/61/1" }, Rows("LM_IS_TSUR_LC"));
        }
        [Fact]
        public void TheReportMenuSavesThePdfOfTheFilteredPropertyUnderItsNumber()
        {
            // The folder is relative to the current directory and has a unique name; the finally
            // block removes it even when an assert fails.
            var folder = "pdf049-" + System.Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(folder);
            try
            {
                Assert.True(session.Execute($"FORM LM_OW_PROPERTY 10 \"Property Menu Title Report/Property Menu Title Report Pdf Prop Live\" {folder}"));

                // The PDF is named after PROPERTY_NUMBER 123 of FID 10, not after the FID.
                var pdf = File.ReadAllText(Path.Combine(folder, "123.pdf"));
                Assert.StartsWith("%PDF", pdf);
                // Tj is the PDF operator that shows a text string. The report control's
                // "{Parameter.filter}" is expected to appear as the form's filter FID=10.
                Assert.Contains("(Grundstueck FID=10) Tj", pdf);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TheBoundaryPointButtonShowsTheHighestPointNumberOfEachPointGroup()
        {
            // The button's click handler names WPF's MessageBox, which does not load under Mono: the
            // test makes the click's call.
            new BoundaryPointInfoController(session.Document, PointNumberLayer.GetInstance(Connection), Connection.PointNumberGroups).ShowInfoDialog();

            // Exactly one InfoForm is expected to be open. It is closed before the assert so that
            // a failure does not leave it open for other tests.
            var form = Application.OpenForms.OfType<InfoForm>().Single();
            var rows = form.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => $"{i.Group.Name}: {i.SubItems[0].Text} {i.SubItems[1].Text}").ToArray();
            form.Close();
            // These rows fit the data: Grenzpunkte (range 1–499) gets 120120 over 120045.
            // Fixpunkte (500–999, also LM_CP_PCP) gets 120980 over 120960. 990100 has prefix 99
            // instead of 12 and does not appear.
            Assert.Equal(new[] { "Grenzpunkte: LM_OW_BOUNDARYPOINT 120120", "Fixpunkte: LM_CP_PCP 120980" }, rows);
        }
        [Fact]
        public void ThePropertyNumberButtonShowsTheHighestNumberOfEachPropertyType()
        {
            Assert.True(session.Execute("FORMTOOLBAR LM_OW_PROPERTY 10 \"Point Numbers Show Highest Property Number\""));

            var form = Application.OpenForms.OfType<InfoForm>().Single();
            var rows = form.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => $"{i.Group.Name}: {i.SubItems[0].Text} {i.SubItems[1].Text}").ToArray();
            form.Close();
            // Type 1 (Liegenschaft) has 123 and 124, so 124 is expected; type 2 (Baurecht) has
            // only 125. The domain appears as NUMBERND, the canton value and the domain FID.
            Assert.Equal(new[] { "Liegenschaft: BE0200000351 - BE (5) 124", "Baurecht: BE0200000351 - BE (5) 125" }, rows);
        }
        [Fact]
        public void TheGeometryFilterShowsThePropertiesWhoseRealEstatesLieInTheJobsPerimeter()
        {
            // Job 3 has mutation perimeter 50, the square from 0 to 100.
            session.Execute("JOB 3");

            Assert.True(session.Execute("FORM LM_OW_PROPERTY 10,11,12 \"Property Menu Title Filter/Property Menu Title Filter With Geometry\""));

            // Real estate 20 (10..40) lies inside the perimeter, 21 reaches past x=100 to 140, and
            // 22 lies beyond it. Only property 10 is expected to remain in the record.
            Assert.Equal(new long[] { 10 }, session.Document.Dialogs.Item(Connection.FeatureClasses["LM_OW_PROPERTY"]).Record.Fids);
        }
        [Fact]
        public void ThePropertyFromToFilterLeavesTheFormOnThePropertiesOfTheNumberRange()
        {
            // The boundary point plug-in adds a filter item of the same text: the property plug-in's is named.
            Assert.True(session.Execute("FORM LM_OW_PROPERTY 10,11,12 \"OwPropertyDialogPlugIn.Property Menu Title Filter/Property Menu Title Filter From To\" fromTextBox=123 toTextBox=124 filterButton"));

            // The range 123..124 keeps properties 10 and 11 and drops 12 (125).
            Assert.Equal(new long[] { 10, 11 }, Connection.FeatureClasses["LM_OW_PROPERTY"].GetFeatureIDs(session.Document.Dialogs.Item(Connection.FeatureClasses["LM_OW_PROPERTY"]).Filter));
        }
    }
}
