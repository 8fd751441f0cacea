/*
 * Tests the casing part's date-stamping feature rules and its two option pages. The constructor
 * creates the casing, cable and data model tables with plain SQL on the document database, then
 * reloads the meta tables. DateSwitches stores the two switches and has the theme's settings
 * instance read them again, because that instance is what the rules consult. Saving wraps feature
 * 1 of a class in event args. The rules are called directly with those args, and the test inspects
 * the features afterwards. The option page tests drive a page through the session with
 * control=value words.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Settings;
using DateSavingSettings = BELDERIX.IM.API.FeatureRules.DateSavingSettings;
using BELDERIX.IM.API.Interlis2OID;
using BELDERIX.IM.CH.Casing.ObjectRules;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.Casing.Tests
{
    /// <summary>
    /// Each test opens a new document in the host with 023 loaded and a casing class that has the
    /// date attributes, and a cable class that has DATE_CHANGED only. The licence server refuses, so
    /// the jobs are called past their checks. The part is loaded after the start, so that the document
    /// plug-in (licence only, quitting the host when refused) is not started here.
    /// </summary>
    public class CasingTests
    {
        private const string Theme = "Casing";
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public CasingTests()
        {
            session = new HostSession(output);
            session.Start(null);
            session.LoadAssemblies(new[] { typeof(CasingDocumentPlugin).Assembly.Location });
            // CA_CABLE has DATE_CHANGED but neither DATE_CREATION nor DATE_MODIFICATION, so it
            // exercises the rules' fallback and skip paths. Each table gets one row with FID 1,
            // which is the row Saving fetches.
            Execute("CREATE TABLE CA_CASING (FID INTEGER PRIMARY KEY, GEOM LINE, NAME TEXT, DATE_CREATION DATE, DATE_MODIFICATION DATE);" +
                    "CREATE TABLE CA_CABLE (FID INTEGER PRIMARY KEY, GEOM LINE, NAME TEXT, DATE_CHANGED DATE);" +
                    "CREATE TABLE TB_DATAMODEL (COMPANY INT, CODE INT, SUBCODE INT, VERSION TEXT);" +
                    "INSERT INTO TB_DATAMODEL VALUES (84, 10, 12, '25.0.0');" +
                    "INSERT INTO CA_CASING (FID, NAME) VALUES (1, 'A'); INSERT INTO CA_CABLE (FID, NAME) VALUES (1, 'K')");
            // The meta tables are reloaded after the SQL above, so that the FeatureClasses lookup
            // in Saving can find CA_CASING and CA_CABLE by name.
            Connection.LoadMetaTables(true);
        }

        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// The whole semicolon-separated batch goes to the database in one ExecuteNonQuery call.
        /// </summary>
        private void Execute(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row. A NULL column comes back as DBNull.Value, and
        /// COUNT(*) comes back as a long, hence the 0L in the report test.
        /// </summary>
        private object Scalar(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        /// <summary>Stores the two date switches of the Casing theme and has the rules read them again.</summary>
        private void DateSwitches(bool creation, bool modification)
        {
            // The key names come from the theme's instance, so the test writes exactly the keys
            // the rules read.
            var settings = DateSavingSettings.GetInstance(Theme);
            session.Document.Settings.Write(Theme, settings.DateCreationAutoSetEnabledKey, Dependency.Config, creation.ToString());
            session.Document.Settings.Write(Theme, settings.DateModificationAutoSetEnabledKey, Dependency.Config, modification.ToString());
            // Without this reload the rules would keep the switch values they already hold.
            settings.LoadSetting(session.Document);
        }

        /// <summary>
        /// The rules take arrays of args, so tests can join the results of several Saving calls
        /// with Concat and pass them in one call.
        /// </summary>
        private FeatureCancelEventArgs[] Saving(string featureClass) => new[] { new FeatureCancelEventArgs(Connection.FeatureClasses[featureClass].GetFeature(1)) };

        /// <summary>
        /// A value counts as stamped when it is not null and lies less than one minute before now.
        /// For example, a value 10 seconds old passes, and a null value fails.
        /// </summary>
        private static bool IsStamped(Autodesk.Map.IM.Data.Attribute attribute) =>
            !attribute.IsDBNull && DateTime.Now - attribute.ValueDateTime < TimeSpan.FromMinutes(1);

        [Fact]
        public void WithoutALicenceThePagesAndTheRulesStayOff()
        {
            // All three commands are expected to return true while doing their work without the
            // licensed parts. The NAME update is stored as B, but DATE_MODIFICATION stays NULL.
            Assert.True(session.Execute("FEATURERULE CA_CASING GB_Insert_DateModified_BIBU"));
            Assert.True(session.Execute("UPDATE CA_CASING 1 NAME=B"));
            Assert.True(session.Execute("OPTIONS OptionPageIli2"));

            var text = output.ToString();
            Assert.Contains("Option page BELDERIX.IM.CH.Casing.OptionPageIli2: licence not available", text);
            Assert.Equal("B", Scalar("SELECT NAME FROM CA_CASING WHERE FID = 1"));
            Assert.Equal(DBNull.Value, Scalar("SELECT DATE_MODIFICATION FROM CA_CASING WHERE FID = 1"));
        }

        [Fact]
        public void TheCreationRuleStampsDateCreationWhenTheCasingSettingSaysSo()
        {
            DateSwitches(creation: false, modification: true);
            var off = Saving("CA_CASING");
            // The rule reads the switch when it is called, so this call, made while creation is
            // off, leaves DATE_CREATION null.
            new DateCreationFeatureRule { Connection = Connection }.GB_Insert_DateCreation_BI(off);
            DateSwitches(creation: true, modification: true);
            var on = Saving("CA_CASING");
            // CA_CABLE has no DATE_CREATION. The test expects its save not to be cancelled, so a
            // missing attribute does not block the save.
            var withoutAttribute = Saving("CA_CABLE");
            new DateCreationFeatureRule { Connection = Connection }.GB_Insert_DateCreation_BI(on.Concat(withoutAttribute).ToArray());

            Assert.True(off[0].Feature.Attributes["DATE_CREATION"].IsDBNull);
            Assert.True(IsStamped(on[0].Feature.Attributes["DATE_CREATION"]));
            Assert.False(withoutAttribute[0].Cancel);
        }

        [Fact]
        public void TheModificationRuleStampsDateModificationElseDateChangedUnlessSwitchedOff()
        {
            DateSwitches(creation: false, modification: true);
            var casing = Saving("CA_CASING");
            var cable = Saving("CA_CABLE");
            // With modification on, the casing gets DATE_MODIFICATION while its DATE_CREATION
            // stays null. The cable has no DATE_MODIFICATION, so its DATE_CHANGED is stamped
            // instead.
            new DateModificationFeatureRule { Connection = Connection }.GB_Insert_DateModified_BIBU(casing.Concat(cable).ToArray());
            DateSwitches(creation: true, modification: false);
            var off = Saving("CA_CASING");
            new DateModificationFeatureRule { Connection = Connection }.GB_Insert_DateModified_BIBU(off);

            Assert.True(IsStamped(casing[0].Feature.Attributes["DATE_MODIFICATION"]));
            Assert.True(casing[0].Feature.Attributes["DATE_CREATION"].IsDBNull);
            Assert.True(IsStamped(cable[0].Feature.Attributes["DATE_CHANGED"]));
            Assert.True(off[0].Feature.Attributes["DATE_MODIFICATION"].IsDBNull);
        }

        [Fact]
        public void TheInterlisPageOfACasingDocumentSavesTheOidSettings()
        {
            using (var page = new OptionPageIli2 { Document = session.Document })
            {
                // Each word is a control=value pair that the session fills into the page before
                // the page saves.
                session.UseOptionPage(page, new[] { "oidTypeComboBox=STANDARDOID", "prefixTextBox=CH1234AB" });
            }

            Assert.Contains("Option page Interlis", output.ToString());
            Assert.Contains("Options saved", output.ToString());
            Assert.Equal("CH1234AB", session.Document.Settings.ReadString(Ili2OidChecker.SettingsThema, Ili2OidChecker.SettingsKeyOidPrefix, Dependency.ALL));
        }

        [Fact]
        public void TheReportPageIsDisabledAndWritesNothingWhereTheGasModelBringsItsOwn()
        {
            // A second data model row, with subcode 8, is expected to make the report page disable
            // itself. The page then closes without creating TB_SETTINGS, which the count on
            // sqlite_master checks.
            Execute("INSERT INTO TB_DATAMODEL VALUES (84, 10, 8, '25.0.0')");
            using (var page = new OptionPageReport { Document = session.Document })
            {
                session.UseOptionPage(page, new[] { "ReOpHeaRow01=Casing" });
            }

            Assert.Contains("Option page Report settings", output.ToString());
            Assert.Contains("Options closed (page disabled)", output.ToString());
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name = 'TB_SETTINGS'"));
        }
    }
}
