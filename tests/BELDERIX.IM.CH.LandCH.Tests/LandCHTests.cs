using System.IO;
using System.Linq;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using Autodesk.Map.IM.Settings;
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

        private string LabelText(long fid) => Connection.FeatureClasses["LM_LO_LOCATION_NAME_TBL"].GetFeature(fid).Attributes["LABEL_TEXT"].ValueString;

        [Fact]
        public void SavingTheIndexesOfANameLabelCutsItsTextFromTheLocationName()
        {
            Assert.True(session.Execute("FORMSAVE LM_LO_LOCATION_NAME_TBL 2 START_INDEX=1 END_INDEX=8"));

            Assert.Equal("Oberdorf", LabelText(2));
        }

        [Fact]
        public void OnlyTheLabelsOfTheSubstringDefinitionsGetTheCutText()
        {
            Assert.True(session.Execute("FORMSAVE LM_LO_LOCATION_NAME_TBL 3 START_INDEX=1 END_INDEX=8"));

            Assert.Equal("Oberdorfstrasse", LabelText(3));
        }

        [Fact]
        public void AnIndexPastTheNameKeepsTheWholeName()
        {
            Assert.True(session.Execute("FORMSAVE LM_LO_LOCATION_NAME_TBL 2 START_INDEX=9 END_INDEX=40"));

            Assert.Equal("Oberdorfstrasse", LabelText(2));
        }

        private void SetEgridSettings()
        {
            var settings = session.Document.Settings;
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

            Assert.Equal("CH0000000001", Egrid(11));
            Assert.Contains("Egrid Warning Egrid Exists", output.ToString());
        }

        [Fact]
        public void WithoutValidEgridSettingsTheButtonIsDisabled()
        {
            Assert.True(session.Execute("FORM LM_OW_PROPERTY 10"));

            var form = session.Document.Dialogs.Item(Connection.FeatureClasses["LM_OW_PROPERTY"]);
            Assert.False(form.Controls.ApiItem("$APICREATEEGRID").Enabled);
        }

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
            Assert.True(session.Execute("JOB 3"));
            Assert.True(session.Execute("AC_MUTTABLE"));

            Assert.Contains("Error \"Generate Job Table\": Exception Job Table No Intersections", output.ToString());
        }

        [Theory]
        [InlineData(false, "1", "Exception No Land CHData Model")]
        [InlineData(true, "1", "Exception Job Table Job Is Not Valid")]
        [InlineData(true, "4", "Exception Job Table Job Is Not Valid")]
        public void TheJobTableNeedsTheLandCHDataModelAndAPendingJob(bool installed, string job, string error)
        {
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
            Connection.Jobs.SetSelectedJob(3);

            var info = new JobInfo(Connection);

            Assert.True(info.HasErrors);
            Assert.Equal("No perimeter", info.Errors);
            Assert.Empty(info.AllProperties);
        }

        private Attribute MutationPerimeterOfInserted(string job)
        {
            Assert.True(session.Execute("FEATURERULE LM_OW_PROPERTY LM_MutationRelation_BI"));
            Assert.True(session.Execute("JOB " + job));
            session.Execute("INSERT LM_OW_PROPERTY PROPERTY_NUMBER=200");
            return Connection.FeatureClasses["LM_OW_PROPERTY"].GetFeatures("PROPERTY_NUMBER = '200'").SingleOrDefault()?.Attributes["FID_AD_MUTPERIMETER"];
        }

        [Fact]
        public void AFeatureInsertedInAJobIsLinkedToTheJobsMutationPerimeter()
        {
            Assert.Equal(50, MutationPerimeterOfInserted("3").ValueLong);
        }

        [Fact]
        public void AJobWithTwoMutationPerimetersLinksNone()
        {
            Assert.True(MutationPerimeterOfInserted("4").IsDBNull);
        }

        [Fact]
        public void NothingIsInsertedInAMaintenanceJob()
        {
            Assert.Null(MutationPerimeterOfInserted("5"));
        }

        [Fact]
        public void TheIntersectionBatchCheckLogsTheSurfacesWhoseIntersectionAreasDoNotAddUp()
        {
            // The document's intersection of the real estate surfaces, as its data model defines it.
            Connection.Intersections.Add(new Autodesk.Map.IM.Data.Doc.Intersection(1, "TSUR_IFLS")
            {
                PrimaryFeatureClassName = "LM_REAL_ESTATE_TSUR",
                IntersectionFeatureClassName = "LM_IS_TSUR_IFLS",
                IntersectionFeatureClass = Connection.FeatureClasses["LM_IS_TSUR_IFLS"],
            });
            var logFile = Path.GetTempFileName();

            Assert.True(session.Execute($"BATCH BatchCheckRealEstateIntersections LogFile={logFile}"));

            var log = File.ReadAllText(logFile);
            File.Delete(logFile);
            Assert.DoesNotContain("FID [60]", log);
            Assert.Contains("FID [61]", log);
        }

        [Fact]
        public void AJobIsPendingOrOpenByTheStateOfItsOwnershipTopicOnly()
        {
            var job3 = Connection.Jobs[3];
            var job4 = Connection.Jobs[4];

            Assert.True(JobStateChecker.IsJobStateInPending(job3));
            Assert.False(JobStateChecker.IsJobStateInOpen(job3));
            Assert.False(JobStateChecker.IsJobStateInPending(job4));
            Assert.True(JobStateChecker.IsJobStateInOpen(job4));
        }

        [Fact]
        public void TheJobFormsMenuDrawsTheJobsPerimeterAsAClosedPolyline()
        {
            Sql(@"CREATE TABLE TB_JOB_PERIMETER (ID INTEGER PRIMARY KEY, JOB_ID INTEGER, GEOM TEXT);
                  INSERT INTO TB_JOB_PERIMETER VALUES (1, 3, 'POLYGON ((0 0, 10 0, 10 10, 0 0))');
                  INSERT INTO TB_JOB_PERIMETER VALUES (2, 3, 'LINESTRING (0 0, 5 5)');");
            var drawing = Path.GetTempFileName();
            ProductInfo.CurrentlyRunning = Product.Map;
            try
            {
                Assert.True(session.Execute("FORM TB_JOB 3 \"Draw Job Perimeter Menu Title/Draw Job Perimeter Menu Item Name\" allInFilterRadioButton okButton"));
            }
            finally
            {
                ProductInfo.CurrentlyRunning = Product.CAD;
            }

            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.SaveAs(drawing, Autodesk.AutoCAD.DatabaseServices.DwgVersion.Current);
            var entities = File.ReadAllLines(drawing);
            File.Delete(drawing);
            Assert.Single(entities, e => e.Contains(" Polyline ") && e.EndsWith(" Draw Job Perimeter Ac Layer Name"));
            Assert.Contains("Draw Job Perimeter Error Message Function Failure", output.ToString());
        }
    }
}
