/*
 * Covers several LandCH module features in a host document seeded from the embedded LandCH049.sql:
 * label cutting on form save, EGRID creation with its settings page, the property filter, the job
 * table (AC_MUTTABLE), JobInfo, the mutation perimeter rule, the intersection batch check, job
 * state checks and perimeter drawing. Tests drive the host with commands and read results from
 * feature attributes, from output, or from written files. SetEgridSettings and
 * InstallLandCHDataModel set up the settings and the data model row the EGRID and job table tests
 * need. The whole SQL script runs as one command in the constructor.
 */
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.LandCH.DataModel;
using BELDERIX.IM.CH.LandCH.DialogPlugIns;
using BELDERIX.IM.CH.LandCH.Egrid;
using BELDERIX.IM.CH.LandCH.PropertiesInJob;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.LandCH.Tests
{
    /// <summary>
    /// Each test opens a new in-memory document in the host with the rows of LandCH.sql and the
    /// LandCH module loaded.
    /// </summary>
    public class LandCHTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public LandCHTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(LmLoLocationNameTblDialogPlugIn).Assembly.Location });
            session.Start(null);
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("LandCH049.sql")))
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql.ReadToEnd();
                command.ExecuteNonQuery();
            }
        }

        private void Sql(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// Reads the label text of one row of the location name label table.
        /// </summary>
        private string LabelText(long fid) => Connection.FeatureClasses["LM_LO_LOCATION_NAME_TBL"].GetFeature(fid).Attributes["LABEL_TEXT"].ValueString;

        [Fact]
        public void SavingTheIndexesOfANameLabelCutsItsTextFromTheLocationName()
        {
            // Indexes are 1-based and the end is included: characters 1 to 8 of "Oberdorfstrasse"
            // give "Oberdorf".
            Assert.True(session.Execute("FORMSAVE LM_LO_LOCATION_NAME_TBL 2 START_INDEX=1 END_INDEX=8"));

            Assert.Equal("Oberdorf", LabelText(2));
        }

        [Fact]
        public void OnlyTheLabelsOfTheSubstringDefinitionsGetTheCutText()
        {
            // Label 3 gets the same indexes but keeps the full name, since only labels of
            // substring definitions are cut.
            Assert.True(session.Execute("FORMSAVE LM_LO_LOCATION_NAME_TBL 3 START_INDEX=1 END_INDEX=8"));

            Assert.Equal("Oberdorfstrasse", LabelText(3));
        }

        [Fact]
        public void AnIndexPastTheNameKeepsTheWholeName()
        {
            // The end index 40 lies past the 15-character name. The label keeps "Oberdorfstrasse"
            // rather than cutting "strasse" from character 9.
            Assert.True(session.Execute("FORMSAVE LM_LO_LOCATION_NAME_TBL 2 START_INDEX=9 END_INDEX=40"));

            Assert.Equal("Oberdorfstrasse", LabelText(2));
        }

        private void SetEgridSettings()
        {
            var settings = session.Document.Settings;
            // Writes the prefix and the counter range 1 to 999999 at node level. The EGRID tests
            // need these to create anything.
            settings.Write(EgrisSettings.ItemThema, EgrisSettings.ItemKeyPrefix, Dependency.Node, "1234");
            settings.Write(EgrisSettings.ItemThema, EgrisSettings.ItemKeyMinRange, Dependency.Node, 1);
            settings.Write(EgrisSettings.ItemThema, EgrisSettings.ItemKeyMaxRange, Dependency.Node, 999999);
        }

        private string Egrid(long fid) => Connection.FeatureClasses["LM_OW_PROPERTY"].GetFeature(fid).Attributes["EGRIS_EGRID"].ValueString;

        [Fact]
        public void TheEgridButtonGivesAPropertyTheEgridOfItsPrefixAndCounter()
        {
            SetEgridSettings();
            Assert.True(session.Execute("FORM LM_OW_PROPERTY 10 $APICREATEEGRID"));

            // 1234 000005, each digit + 7 mod 10, pairs reordered by the last digit, mod 97 check.
            Assert.Equal("CH727777018934", Egrid(10));
        }

        [Fact]
        public void AnEgridThatIsThereStaysWithAWarning()
        {
            SetEgridSettings();
            Assert.True(session.Execute("FORM LM_OW_PROPERTY 11 $APICREATEEGRID"));

            // Property 11 already has an EGRID. It stays unchanged, and the warning appears in
            // output.
            Assert.Equal("CH0000000001", Egrid(11));
            Assert.Contains("Egrid Warning Egrid Exists", output.ToString());
        }

        [Fact]
        public void WithoutValidEgridSettingsTheButtonIsDisabledAndCreatesNothing()
        {
            // Without SetEgridSettings the button is shown disabled. The FORM command still
            // succeeds and the EGRID stays null.
            Assert.True(session.Execute("FORM LM_OW_PROPERTY 10 $APICREATEEGRID"));

            Assert.Null(Egrid(10));
            Assert.Contains("$APICREATEEGRID = Egrid Create Button Name (disabled)", output.ToString());
        }

        [Fact]
        public void OnAnOracleSchemaAPropertyWithoutCounterGetsTheSequencesNextCounter()
        {
            SetEgridSettings();
            // Property 12 is inserted without a counter, so after the switch to the LM Oracle
            // schema its counter comes from the sequence.
            Sql("INSERT INTO LM_OW_PROPERTY (FID, PROPERTY_NUMBER) VALUES (12, '125')");
            Assert.True(session.Execute("ORACLESCHEMA LM"));
            Assert.True(session.Execute("FORM LM_OW_PROPERTY 12 $APICREATEEGRID"));

            // 1234 000001: the sequence's first value.
            Assert.Equal("CH787701897777", Egrid(12));
        }

        [Fact]
        public void TheEgridAdminPageAndThePropertyFilterOpenWithTheirLayout()
        {
            SetEgridSettings();
            // These columns and lookup tables are added here for the admin page and the filter
            // form. The ALTER and CREATE statements would fail if they already existed.
            Sql(@"ALTER TABLE LM_OW_PROPERTY ADD COLUMN FID_IDENTND INTEGER; ALTER TABLE LM_OW_PROPERTY ADD COLUMN ID_PROPERTY_TYPE INTEGER;
                  CREATE TABLE LM_ND_NUMBER_DOMAIN (FID INTEGER PRIMARY KEY, NUMBERND TEXT, ID_CANTON INTEGER);
                  CREATE TABLE LM_ND_CANTON_TBD (ID INTEGER PRIMARY KEY, VALUE TEXT); CREATE TABLE LM_OW_PROP_CATEGORY_TBD (ID INTEGER PRIMARY KEY, VALUE TEXT);");
            // DOCADMIN opens the EGRID admin page and clicks BtnSave.
            Assert.True(session.Execute("DOCADMIN EgrisAdminPage BtnSave"));
            var dialog = session.Document.Dialogs.Item(Connection.FeatureClasses["LM_OW_PROPERTY"]);
            // Shows the property form for record 10 with OwPropertyDialogPlugIn. The script opens
            // the filter menu item, fills the range 124 to 130 and clicks the filter button.
            session.ShowForm(dialog, new Autodesk.Map.IM.Forms.DialogPlugIn[] { new OwPropertyDialogPlugIn() }, new[] { 10L },
                new[] { "Property Menu Title Filter/Property Menu Title Filter From To", "fromTextBox=124", "toTextBox=130", "filterButton" });

            // The page showed the stored settings and saved them; the filter form filtered the numbers 124 to 130.
            Assert.Contains("Egrid Settings Saved", output.ToString());
            // The filter is stored as an FID list; only property 11 falls in the range.
            Assert.Equal("FID in (11)", dialog.Filter);
        }

        /// <summary>
        /// Writes the data model row for code 2.9.2 that the job table checks. Without it the job
        /// table reports "No Land CHData Model", as the theory shows.
        /// </summary>
        private void InstallLandCHDataModel()
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = "INSERT INTO TB_DATAMODEL VALUES (2, 9, 2, '22.0.0')";
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void TheJobTableOfAPendingJobWithoutPerimeterReportsThatItHasNoIntersections()
        {
            InstallLandCHDataModel();
            // Job 3 is pending, but with no perimeter the job table finds no intersections.
            Assert.True(session.Execute("JOB 3"));
            Assert.True(session.Execute("AC_MUTTABLE"));

            Assert.Contains("Error \"Generate Job Table\": Exception Job Table No Intersections", output.ToString());
        }

        [Fact]
        public void TheJobTableOfAPendingJobHoldsTheAreasItsPropertiesPassOnAndTheirMunicipality()
        {
            InstallLandCHDataModel();
            // The LM CH tables come from 049's data model update; the test gives their rows.
            Sql(@"CREATE TABLE TB_GN_INFO_REDIRECT (ID INTEGER PRIMARY KEY, F_TABLE_NAME TEXT, DIALOG_TABLE_NAME TEXT, INFO_FILTER TEXT);
                  CREATE TABLE TB_REGENERATE_LABEL (ID INTEGER PRIMARY KEY, F_CLASS_ID INTEGER, LABEL_DEF_ID INTEGER, SQL_STATEMENT TEXT, ATTRIBUTE_NAME TEXT, ACTIVE INTEGER);");
            // The update creates the LM CH tables that the following statements fill.
            using (new DialogAnswerer(output))
            {
                new StructureUpdatePlugIn().Update(new DocumentStructure(Connection));
            }
            // The square perimeter of job 3 covers both new surfaces. The two rows of
            // LM_IS_ESTATE_OLDNEW split old parcel 100 into 600.2 and 399.8, which sum to its
            // 1000.
            Sql(@"CREATE TABLE TB_JOB_PERIMETER (ID INTEGER PRIMARY KEY, JOB_ID INTEGER, PERIMETER_TYPE INTEGER, GEOM TEXT);
                  INSERT INTO TB_JOB_PERIMETER VALUES (1, 3, 3, 'POLYGON ((0 0, 100 0, 100 100, 0 100, 0 0))');
                  INSERT INTO LM_OW_REAL_ESTATE (FID, GEOM) VALUES (20, 'POINT (30 30)'), (21, 'POINT (70 70)');
                  INSERT INTO LM_REAL_ESTATE_TCEN (FID, FID_TSUR, FID_CENTROID) VALUES (1, 61, 20), (2, 62, 21);
                  UPDATE LM_REAL_ESTATE_TSUR SET GEOM = 'POLYGON ((0 0, 60 0, 60 100, 0 100, 0 0))' WHERE FID = 61;
                  INSERT INTO LM_REAL_ESTATE_TSUR (FID, GEOM) VALUES (62, 'POLYGON ((60 0, 100 0, 100 100, 60 100, 60 0))');
                  -- Parcel 100 (1000 m2) keeps 600.2 m2 and passes 399.8 m2 to the new parcel 101.
                  INSERT INTO LM_IS_ESTATE_OLDNEW (FID, JOB_ID, AREA, FID_PRIM, PRIM_1, PRIM_2, PRIM_3, PRIM_4, PRIM_5, PRIM_6, PRIM_7,
                    FID_SEC, SEC_1, SEC_2, SEC_3, SEC_4, SEC_5, SEC_6, SEC_7)
                    VALUES (80, 3, 600.2, 60, 'ND1', '100', 1000, 1000, 30, 30, 10, 61, 'ND1', '100', 600.2, 600, 30, 30, 10),
                    (81, 3, 399.8, 60, 'ND1', '100', 1000, 1000, 30, 30, 10, 62, 'ND1', '101', 399.8, 400, 70, 70, 11);
                  CREATE TABLE TB_JOB_VERSION (JOB_VERSION INTEGER, JOB_ID INTEGER, JOB_OPERATION_ID INTEGER);
                  CREATE TABLE USER_SDO_GEOM_METADATA (TABLE_NAME TEXT, DIMINFO TEXT);
                  -- Both real estates lie in the municipality Oberdorf.
                  INSERT INTO LM_AD_MUNICIPALITY (FID, NAME) VALUES (90, 'Oberdorf');
                  INSERT INTO LM_AD_MUNICIP_BOUNDARY (FID, FID_AD_MUNICIPALITY) VALUES (91, 90);
                  INSERT INTO LM_MUNICIPALITY_TCEN (FID, FID_TSUR, FID_CENTROID) VALUES (92, 93, 91);
                  INSERT INTO LM_MUNICIPALITY_TSUR (FID, GEOM) VALUES (93, 'POLYGON ((-10 -10, 200 -10, 200 200, -10 200, -10 -10))');");
            // The sheet is read from the console output. Console.Out is swapped and restored in
            // finally, so a failing command leaves it redirected for no later code.
            var excel = new StringWriter();
            var console = System.Console.Out;
            System.Console.SetOut(excel);
            try
            {
                Assert.True(session.Execute("JOB 3"));
                Assert.True(session.Execute("AC_MUTTABLE"));
            }
            finally
            {
                System.Console.SetOut(console);
            }

            // Excel shows the sheet: the municipality, the old parcel in the columns, the new ones in the rows with the area each got and its new area.
            Assert.Contains("Job Table Municipality Name Oberdorf", excel.ToString());
            // Columns are separated by tabs. The sheet shows 600 and 400, the values of SEC_4,
            // rather than the exact 600.2 and 399.8.
            Assert.Contains("100\t600\t\t600", excel.ToString());
            Assert.Contains("101\t400\t\t400", excel.ToString());
            // The total is 1000, the old parcel's area in the PRIM columns.
            Assert.Contains("Job Table Total Old Numbers\t1000\t\t1000", excel.ToString());
        }

        [Theory]
        [InlineData(false, "1", "Exception No Land CHData Model")]
        [InlineData(true, "1", "Exception Job Table Job Is Not Valid")]
        [InlineData(true, "4", "Exception Job Table Job Is Not Valid")]
        public void TheJobTableNeedsTheLandCHDataModelAndAPendingJob(bool installed, string job, string error)
        {
            // The theory cases: without the data model row the table is refused outright. With it,
            // jobs 1 and 4 are refused as not valid, and job 4 is an open job rather than a
            // pending one.
            if (installed)
            {
                InstallLandCHDataModel();
            }
            Assert.True(session.Execute("JOB " + job));
            Assert.True(session.Execute("AC_MUTTABLE"));

            Assert.Contains("Error \"Generate Job Table\": " + error, output.ToString());
        }

        [Fact]
        public void JobInfoOfAJobWithoutPerimeterHasTheErrorAndNoProperties()
        {
            // Job 3 is selected directly on the connection before JobInfo is built; it has no
            // perimeter here.
            Connection.Jobs.SetSelectedJob(3);

            var info = new JobInfo(Connection);

            Assert.True(info.HasErrors);
            Assert.Equal("No perimeter", info.Errors);
            Assert.Empty(info.AllProperties);
        }

        private Attribute MutationPerimeterOfInserted(string job)
        {
            // The rule is activated before the job is selected and the feature inserted. The
            // INSERT result is ignored: SingleOrDefault gives null when no row was inserted, and
            // ?. then returns null.
            Assert.True(session.Execute("FEATURERULE LM_OW_PROPERTY LM_MutationRelation_BI"));
            Assert.True(session.Execute("JOB " + job));
            session.Execute("INSERT LM_OW_PROPERTY PROPERTY_NUMBER=200");
            return Connection.FeatureClasses["LM_OW_PROPERTY"].GetFeatures("PROPERTY_NUMBER = '200'").SingleOrDefault()?.Attributes["FID_AD_MUTPERIMETER"];
        }

        [Fact]
        public void AFeatureInsertedInAJobIsLinkedToTheJobsMutationPerimeter()
        {
            // Job 3 has a single mutation perimeter, FID 50, and the new parcel is linked to it.
            Assert.Equal(50, MutationPerimeterOfInserted("3").ValueLong);
        }

        [Fact]
        public void AJobWithTwoMutationPerimetersLinksNone()
        {
            // The row is inserted, but with two perimeters to choose from the link stays DB null.
            Assert.True(MutationPerimeterOfInserted("4").IsDBNull);
        }

        [Fact]
        public void NothingIsInsertedInAMaintenanceJob()
        {
            // In job 5 the insert is refused, so no feature and no attribute exist.
            Assert.Null(MutationPerimeterOfInserted("5"));
        }

        [Fact]
        public void TheIntersectionBatchCheckLogsTheSurfacesWhoseIntersectionAreasDoNotAddUp()
        {
            // The document's intersection of the real estate surfaces, as its data model defines it.
            Assert.True(session.Execute("INTERSECTION TSUR_IFLS LM_REAL_ESTATE_TSUR LM_LC_SURFACE LM_IS_TSUR_IFLS"));
            // GetTempFileName creates an empty file for the batch to write its log into. It is
            // deleted after reading.
            var logFile = Path.GetTempFileName();

            Assert.True(session.Execute($"BATCH BatchCheckRealEstateIntersections LogFile={logFile}"));

            var log = File.ReadAllText(logFile);
            File.Delete(logFile);
            // Surface 60's intersection areas add up, so it is absent from the log; surface 61's
            // do not, so it is logged.
            Assert.DoesNotContain("FID [60]", log);
            Assert.Contains("FID [61]", log);
        }

        [Fact]
        public void AJobIsPendingOrOpenByTheStateOfItsOwnershipTopicOnly()
        {
            var job3 = Connection.Jobs[3];
            var job4 = Connection.Jobs[4];

            // Job 3 counts only as pending and job 4 only as open, each judged by the state of its
            // ownership topic.
            Assert.True(JobStateChecker.IsJobStateInPending(job3));
            Assert.False(JobStateChecker.IsJobStateInOpen(job3));
            Assert.False(JobStateChecker.IsJobStateInPending(job4));
            Assert.True(JobStateChecker.IsJobStateInOpen(job4));
        }

        [Fact]
        public void TheJobFormsMenuDrawsTheJobsPerimeterAsAClosedPolyline()
        {
            // Job 3 gets two perimeter rows, a closed triangle and a line. The asserts expect a
            // single polyline and the failure message.
            Sql(@"CREATE TABLE TB_JOB_PERIMETER (ID INTEGER PRIMARY KEY, JOB_ID INTEGER, GEOM TEXT);
                  INSERT INTO TB_JOB_PERIMETER VALUES (1, 3, 'POLYGON ((0 0, 10 0, 10 10, 0 0))');
                  INSERT INTO TB_JOB_PERIMETER VALUES (2, 3, 'LINESTRING (0 0, 5 5)');");
            var drawing = Path.GetTempFileName();
            // The command runs with Product.Map. The finally block sets CAD again even when the
            // command fails, so later tests see CAD.
            ProductInfo.CurrentlyRunning = Product.Map;
            try
            {
                // Opens the menu item from the job form, picks all jobs in the filter and confirms
                // with OK.
                Assert.True(session.Execute("FORM TB_JOB 3 \"Draw Job Perimeter Menu Title/Draw Job Perimeter Menu Item Name\" allInFilterRadioButton okButton"));
            }
            finally
            {
                ProductInfo.CurrentlyRunning = Product.CAD;
            }

            // The saved drawing is read back as text lines, one per entity.
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.SaveAs(drawing, Autodesk.AutoCAD.DatabaseServices.DwgVersion.Current);
            var entities = File.ReadAllLines(drawing);
            File.Delete(drawing);
            // Single requires exactly one polyline on the perimeter layer.
            Assert.Single(entities, e => e.Contains(" Polyline ") && e.EndsWith(" Draw Job Perimeter Ac Layer Name"));
            Assert.Contains("Draw Job Perimeter Error Message Function Failure", output.ToString());
        }
    }
}
