/*
 * Tests the control-cable part's option pages and date rules on a new document in a host session.
 * UsePage binds a page to the document, lets the session fill in and save it, and then disposes
 * it. Page creates a page by its type name through reflection. SaveDates sets both radio-button
 * pairs on the save-date page, which stores the switches and reloads DateSavingSettings.Instance,
 * the instance the rules read. Stamped runs a rule on a new feature that is not yet inserted and
 * returns that feature for inspection.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using Belderix.Host;
using BELDERIX.IM.CH.Controlcable;
using BELDERIX.IM.CH.Controlcable.Controllers;
using BELDERIX.IM.CH.Controlcable.ObjectRules;
using Xunit;

namespace BELDERIX.IM.CH.Controlcable.Tests
{
    /// <summary>
    /// Each test opens a new in-memory document with a cable class (creation and modification dates)
    /// and a duct class (only DATE_CHANGED) in the host. The part's pages and rules check their
    /// licence first; the tests begin past that check. The document plug-in (licence only, quitting
    /// the host when refused) is not started here.
    /// </summary>
    public class ControlcableTests
    {
        private const string Theme = "BELDERIX.IM.CH.Controlcable";
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        public ControlcableTests()
        {
            session = new HostSession(output);
            session.Start(null);
            // CC_DUCT has only DATE_CHANGED, so it exercises the modification rule's fallback. The
            // single TB_DATAMODEL row is the baseline that the water-model test adds a second row
            // to.
            Execute("CREATE TABLE CC_CABLE (FID INTEGER PRIMARY KEY, GEOM LINE, NAME TEXT, DATE_CREATION DATE, DATE_MODIFICATION DATE);" +
                "CREATE TABLE CC_DUCT (FID INTEGER PRIMARY KEY, GEOM LINE, DATE_CHANGED DATE);" +
                "CREATE TABLE TB_DATAMODEL (COMPANY INTEGER, CODE INTEGER, SUBCODE INTEGER, VERSION TEXT);" +
                "INSERT INTO TB_DATAMODEL VALUES (84, 10, 11, '1.0.0');");
        }

        private void Execute(string sql)
        {
            using (var command = session.Document.Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The using block disposes the page even if UseOptionPage throws. The document is set
        /// before the page is used.
        /// </summary>
        private void UsePage(DocumentOptionPage page, params string[] words)
        {
            using (page)
            {
                page.Document = session.Document;
                session.UseOptionPage(page, words);
            }
        }

        /// <summary>
        /// If the name matches no type, GetType returns null and CreateInstance throws.
        /// CreateInstance also needs the page type to have a public parameterless constructor.
        /// </summary>
        private static DocumentOptionPage Page(string name) =>
            (DocumentOptionPage)Activator.CreateInstance(typeof(OptionPageSaveDate).Assembly.GetType("BELDERIX.IM.CH.Controlcable." + name));

        /// <summary>
        /// Each switch is set as a Yes/No pair, so exactly one button of each group is checked. For
        /// example, creation true gives Yes=True and No=False.
        /// </summary>
        private void SaveDates(bool creation, bool modification) =>
            UsePage(new OptionPageSaveDate(), $"DateCreationAutoSetYesRadioButton={creation}", $"DateCreationAutoSetNoRadioButton={!creation}",
                $"DateModificationAutoSetYesRadioButton={modification}", $"DateModificationAutoSetNoRadioButton={!modification}");

        /// <summary>A new feature of the class, after the rule ran on it before its insert.</summary>
        private Feature Stamped(string className, Action<FeatureCancelEventArgs[]> rule)
        {
            // CreateFeature gives a feature that has not been inserted yet, which matches the
            // before-insert event the rules handle.
            var feature = session.Document.Connection.FeatureClasses[className].CreateFeature();
            rule(new[] { new FeatureCancelEventArgs(feature) });
            return feature;
        }

        [Fact]
        public void TheSaveDatePageStoresBothSwitchesAndReloadsTheRulesSettings()
        {
            SaveDates(creation: true, modification: false);

            // The page stores the switches at MapSetting level as the strings "True" and "False",
            // under keys ending in ".Default".
            Assert.Equal(("True", "False"), (session.Document.Settings.ReadString(Theme, "DateSet.DateCreationAutoSetEnabled.Default", Dependency.MapSetting),
                session.Document.Settings.ReadString(Theme, "DateSet.DateModificationAutoSetEnabled.Default", Dependency.MapSetting)));
            // This shows that saving the page also refreshed the in-memory instance, not just the
            // stored settings.
            Assert.Equal((true, false), (DateSavingSettings.Instance.DateCreationAutoSetEnabled, DateSavingSettings.Instance.DateModificationAutoSetEnabled));
        }

        [Fact]
        public void TheCreationDateIsStampedOnInsertOnlyWhenSwitchedOn()
        {
            // One rule object is reused across both switch states, because it reads the switch on
            // each call.
            var rule = new DateCreationFeatureRule { Connection = session.Document.Connection };
            SaveDates(creation: false, modification: true);
            Assert.True(Stamped("CC_CABLE", e => rule.GB_Insert_DateCreation_BI(e)).Attributes["DATE_CREATION"].IsDBNull);

            SaveDates(creation: true, modification: true);
            var cable = Stamped("CC_CABLE", e => rule.GB_Insert_DateCreation_BI(e));
            // The stamp must lie within the last minute, so it comes from the current clock at the
            // time the rule ran.
            Assert.InRange(Convert.ToDateTime(cable.Attributes["DATE_CREATION"].Value), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }

        [Fact]
        public void TheModificationDateGoesToDateModificationElseToDateChanged()
        {
            var rule = new DateModificationFeatureRule { Connection = session.Document.Connection };
            SaveDates(creation: false, modification: true);

            // The cable gets DATE_MODIFICATION and keeps a null DATE_CREATION. The duct has no
            // DATE_MODIFICATION, so its DATE_CHANGED is stamped instead.
            var cable = Stamped("CC_CABLE", e => rule.GB_Insert_DateModified_BIBU(e));
            var duct = Stamped("CC_DUCT", e => rule.GB_Insert_DateModified_BIBU(e));

            Assert.False(cable.Attributes["DATE_MODIFICATION"].IsDBNull);
            Assert.True(cable.Attributes["DATE_CREATION"].IsDBNull);
            Assert.False(duct.Attributes["DATE_CHANGED"].IsDBNull);
        }

        [Fact]
        public void TheInterlisPageStoresTheOidSettings()
        {
            UsePage(Page("OptionPageIli2"), "oidTypeComboBox=STANDARDOID", "prefixTextBox=CH1234AB");

            Assert.Contains("Option page INTERLIS 2 OID", output.ToString());
            Assert.Contains("Options saved", output.ToString());
            // The checker returns true and hands back the stored prefix through its out parameter,
            // which shows the page wrote settings the checker accepts.
            Assert.True(new BELDERIX.IM.API.Interlis2OID.Ili2OidChecker().GetAndCheckOidTypeAndPrefix(session.Document.Settings, out _, out var prefix));
            Assert.Equal("CH1234AB", prefix);
        }

        [Fact]
        public void TheReportPageStoresItsHeaderRows()
        {
            // A 300×60 PNG at 96 dpi is written to the temporary path and passed to the page as
            // its logo file.
            var logo = Path.Combine(Path.GetTempPath(), "h025-logo.png");
            using (var bitmap = new Bitmap(300, 60))
            {
                bitmap.SetResolution(96, 96);
                bitmap.Save(logo, ImageFormat.Png);
            }

            UsePage(Page("OptionPageReport"), "ReOpHeaRow01=Steuerkabel", $"LogoPath={logo}");

            Assert.Contains("Options saved", output.ToString());
            // The header rows are stored under the reports theme, not under the part's own theme.
            Assert.Equal("Steuerkabel", session.Document.Settings.ReadString("BELDERIX.Reports.Options", "ReOpHeaRow01", Dependency.ALL));
        }

        [Fact]
        public void BothPagesStepBackAndWriteNothingWhereTheWaterModelIsInstalled()
        {
            // The second data model row, with subcode 5, makes both pages disable themselves.
            Execute("INSERT INTO TB_DATAMODEL VALUES (84, 10, 5, '1.0.0')");

            UsePage(Page("OptionPageIli2"), "oidTypeComboBox=STANDARDOID", "prefixTextBox=CH1234AB");
            UsePage(Page("OptionPageReport"), "ReOpHeaRow01=Steuerkabel");

            // Both pages must report that they closed disabled, with no save. TB_SETTINGS is never
            // created, which shows nothing was written.
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(output.ToString(), "Options closed \\(page disabled\\)").Count);
            Assert.DoesNotContain("Options saved", output.ToString());
            Assert.False(session.Document.Connection.ExistsTable("TB_SETTINGS"));
        }
    }
}
