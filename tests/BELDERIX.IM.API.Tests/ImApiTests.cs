/*
 * Runs xUnit tests of the BELDERIX IM API against a HostSession. Each test builds a fresh session,
 * fills its in-memory document from the embedded Document.sql, and then works it in one of two
 * ways: through text commands sent with Run, which fails the test with all collected output
 * whenever a command answers false, or through API classes called directly on Connection. Results
 * are read back through Valve, Scalar, LogoControl and the StringWriter that gathers everything
 * the session prints. One LicenceServerFixture serves the whole class, so its temporary folder and
 * server stay up for all tests and are removed once, after the last.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Update;
using BELDERIX.API.Core.Comparison;
using BELDERIX.IM.API.Authentication;
using BELDERIX.IM.API.Comparison;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.API.ExplorerManager;
using BELDERIX.IM.API.FeatureRules;
using BELDERIX.IM.API.Interlis2OID;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using Belderix.Host;
using Xunit;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.API.Tests
{
    /// <summary>
    /// Points the user's application data (licence and sign-in files) at a temporary folder and
    /// starts the refusing licence server stand-in at the address the licensing settings give.
    /// </summary>
    public sealed class LicenceServerFixture : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form (32 hex digits, no hyphens) gives every fixture a folder name of
        /// its own under the temp path.
        /// </summary>
        private readonly string appData = Path.Combine(Path.GetTempPath(), "h020-" + Guid.NewGuid().ToString("N"));
        private readonly LicenseServerV4StandIn server;

        public LicenceServerFixture()
        {
            Directory.CreateDirectory(appData);
            // This must be set before anything reads licence or sign-in files, so those reads and
            // writes land in the new empty folder and not in the real user's one.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            // The settings type is found by its full name through reflection in the licensing
            // assembly; if that name were absent GetType would return null and the next line would
            // throw.
            var settings = typeof(BELDERIX.API.Licensing.LicenseManager).Assembly.GetType("BELDERIX.API.Licensing.Properties.Settings");
            // Default is a static property, hence GetValue(null); its UriAuthority string is the
            // address handed to LicenseServerV4StandIn, the same one the licence manager reads.
            server = new LicenseServerV4StandIn((string)settings.GetProperty("UriAuthority").GetValue(settings.GetProperty("Default").GetValue(null)));
        }

        public void Dispose()
        {
            // The server is stopped before the folder is deleted recursively with everything
            // written into it.
            server.Dispose();
            Directory.Delete(appData, true);
        }
    }

    /// <summary>
    /// Each test opens a new in-memory document with the classes of Document.sql in the host, with
    /// this part and the module-style subclasses of TestPlugIns.cs loaded.
    /// </summary>
    public class ImApiTests : IClassFixture<LicenceServerFixture>
    {
        /// <summary>
        /// Collects every line the session prints; Run hands it to a failed assertion, and tests
        /// search it for expected lines.
        /// </summary>
        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;

        /// <summary>
        /// xUnit builds a new instance for each test, so no session, document or output text is
        /// shared between tests.
        /// </summary>
        public ImApiTests(LicenceServerFixture fixture)
        {
            session = new HostSession(output);
            // Both assemblies are loaded before Start, so their types are already present when the
            // session starts.
            session.LoadAssemblies(new[] { typeof(LicenseManager).Assembly.Location, GetType().Assembly.Location });
            // Start must come first: Connection is read from session.Document, which the SQL
            // script below needs.
            session.Start(null);
            using (var sql = new StreamReader(GetType().Assembly.GetManifestResourceStream("Document.sql")))
            {
                // The whole script goes to the database as one command text.
                Execute(sql.ReadToEnd());
            }
        }

        /// <summary>
        /// Read anew on each use from the session's current document.
        /// </summary>
        private TBConnection Connection => session.Document.Connection;

        /// <summary>
        /// Fetches the feature from the class each time, so assertions see what was stored, not a
        /// copy held by the test.
        /// </summary>
        private Feature Valve(long fid) => Connection.FeatureClasses["WA_VALVE"].GetFeature(fid);

        private void Execute(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// ExecuteScalar gives the first column of the first row: null when no row matches,
        /// DBNull.Value for a stored NULL, and a long for SQLite integers, hence the 2L and 1L
        /// comparisons.
        /// </summary>
        private object Scalar(string sql)
        {
            using (var command = Connection.Database.CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// session.Execute answers false on a failed command; the assertion message is then the
        /// whole output so far, which shows where it went wrong.
        /// </summary>
        private void Run(string line) => Assert.True(session.Execute(line), output.ToString());

        /// <summary>A PNG logo of that size in pixels at 96 dpi.</summary>
        private static string Logo(int width, int height)
        {
            // The name depends only on the size, so each call with 300 x 60 rewrites the same file
            // and different sizes never clash.
            var path = Path.Combine(Path.GetTempPath(), $"h020-logo-{width}x{height}.png");
            using (var bitmap = new Bitmap(width, height))
            {
                // The resolution fixes the physical size: 300 px at 96 dpi are 3.125 inches,
                // 79.375 mm, which rounds to 794 tenths; 60 px give 15.875 mm, which rounds to
                // 159.
                bitmap.SetResolution(96, 96);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// Four queries on report control 1, taken in the fixed order LEFT, TOP, WIDTH, HEIGHT and
        /// joined by commas, for example "10,10,100,20"; a null value joins as an empty field.
        /// </summary>
        private string LogoControl() => string.Join(",", Enumerable.Range(0, 4).Select(i => Scalar($"SELECT {new[] { "LEFT", "TOP", "WIDTH", "HEIGHT" }[i]} FROM TB_RPT_CONTROL WHERE ID = 1")));

        [Fact]
        public void TheAuthenticationPlugInAddsTheLicenseAppToTheAutoCADMenuOnce()
        {
            // Single fails unless exactly one authentication plug-in was loaded.
            var plugIn = session.ApplicationPlugIns.OfType<Authentication.PlugIns.AuthenticationApplicationPlugIn>().Single();
            Run("MENU AutoCAD");
            // OnInitMenus is called again on menus already built, so the AutoCAD listing checked
            // below, which ends with a newline straight after the item text, shows whether the
            // item was added twice.
            plugIn.OnInitMenus(session.Application, new Autodesk.Map.IM.Forms.Events.MenusEventArgs(session.Application.Menus));
            Run("MENU Mdi");
            // Naming an item after the menu clicks it, which prints the "Clicked" line.
            Run("MENU AutoCAD \"Authentication License Tools Menu Item Text\"");

            var text = output.ToString();
            Assert.Contains("Menu AutoCAD: Authentication License Tools Menu Item Text" + Environment.NewLine, text);
            Assert.Contains("Menu Mdi: " + Environment.NewLine, text);
            Assert.Contains("Clicked Authentication License Tools Menu Item Text", text);
            // Without the licensing app's registry value there is nothing to start.
            Assert.False(AuthenticationHelper.OpenLicenseApp());
        }

        [Fact]
        public void DateAndUserRulesStampInsertsAndUpdatesAsTheAutofieldsSettingsSay()
        {
            // Creation date is switched on and modification date off, while both user stamps are
            // on; the asserts below check each switch against each stamp.
            Run("OPTIONS AutofieldsPage dateCreationCheckBox=True dateModificationCheckBox=False userCreationCheckBox=True userModificationCheckBox=True");
            Run("FEATURERULE WA_VALVE GB_Insert_DateCreation_BI");
            // Some rules are given with a class-name prefix, others by rule name only.
            Run("FEATURERULE WA_VALVE DateModificationFeatureRule.GB_Insert_DateModified_BIBU");
            Run("FEATURERULE WA_VALVE GB_Insert_UserCreation_BI");
            Run("FEATURERULE WA_VALVE GB_Insert_UserModification_BIBU");

            Run("INSERT WA_VALVE DESIGNATION=V3");
            Run("UPDATE WA_VALVE 2 REMARK=checked");

            Assert.Contains("Options saved", output.ToString());
            Assert.Equal("True", Scalar("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMKEY = 'DateSet.DateCreationAutoSetEnabled.Default'"));
            // The new valve takes the next FID of the document's one sequence (pipe 5 is the highest).
            var inserted = Valve(6);
            // The creation stamp must lie between the insert and now, at most a minute apart.
            Assert.InRange(DateTime.Now - inserted.Attributes["DATE_CREATION"].ValueDateTime, TimeSpan.Zero, TimeSpan.FromMinutes(1));
            Assert.Equal(Environment.UserName, inserted.Attributes["USER_CREATION"].ValueString);
            Assert.Equal(Environment.UserName, inserted.Attributes["USER_MODIFICATION"].ValueString);
            // Date modification stays empty on insert because its switch was set False above.
            Assert.True(inserted.Attributes["DATE_MODIFICATION"].IsDBNull);
            var updated = Valve(2);
            Assert.Equal("checked", updated.Attributes["REMARK"].ValueString);
            // The update stamps only the modification user; creation fields of the existing valve
            // stay NULL.
            Assert.True(updated.Attributes["DATE_CREATION"].IsDBNull);
            Assert.True(updated.Attributes["USER_CREATION"].IsDBNull);
            Assert.Equal(Environment.UserName, updated.Attributes["USER_MODIFICATION"].ValueString);
        }

        [Fact]
        public void ThePartsOwnAutofieldsPageShowsTheSwitchesButWritesNothing()
        {
            Run("OPTIONS OptionPageSaveDate dateCreationCheckBox=True");

            // The page reports this switch as True although the command did not set it.
            Assert.Contains("  dateModificationCheckBox = True", output.ToString());
            Assert.Contains("Options closed (page read-only)", output.ToString());
            // The page writes nothing, so not even the settings table comes into being.
            Assert.False(Connection.ExistsTable("TB_SETTINGS"));
        }

        [Fact]
        public void ThePrefixRuleNamesNewFeaturesByTheirFidAndSkipsClassesWithoutTheAttribute()
        {
            Run("FEATURERULE WA_VALVE DesignationPrefixRule.GB_Insert_CreatePrefixWithFid_BI");
            // The same rule goes on WA_PIPE, which has no DESIGNATION attribute.
            Run("FEATURERULE WA_PIPE DesignationPrefixRule.GB_Insert_CreatePrefixWithFid_BI");

            Run("INSERT WA_VALVE DESIGNATION=given");
            // The pipe insert must still succeed and keep its own value, checked through MATERIAL
            // below.
            Run("INSERT WA_PIPE MATERIAL=2");
            Run("UPDATE WA_VALVE 1 DESIGNATION=renamed");

            // FIDs 6 and 7 follow pipe 5 in the document's one sequence.
            Assert.Equal("CHWA0001_6", Valve(6).Attributes["DESIGNATION"].ValueString);
            // The prefix is applied on insert only; an update keeps the name it was given.
            Assert.Equal("renamed", Valve(1).Attributes["DESIGNATION"].ValueString);
            Assert.Equal(2L, Scalar("SELECT MATERIAL FROM WA_PIPE WHERE FID = 7"));
        }

        [Fact]
        public void TheDateHandlerAttachesItsCreationRuleToTheClassesWithTheAttribute()
        {
            var updateHelper = new DocumentStructure(Connection);
#pragma warning disable CS0618
            new DateHandlerFeatureRule { Connection = Connection }.RegisterAllFeatureClassesHavingDateCreationAttribute(updateHelper);
#pragma warning restore CS0618

            // Registration is reported through the update helper's messages, one per class and
            // rule.
            Assert.Contains(updateHelper.Messages, m => m.Value == "Feature rule GB_Insert_DateCreation_BI on WA_VALVE");
        }

        [Fact]
        public void SuspendedRulesStopRunningUntilTheyAreReactivated()
        {
            Run("OPTIONS AutofieldsPage userModificationCheckBox=True");
            Run("FEATURERULE WA_VALVE GB_Insert_UserModification_BIBU");
            var valves = Connection.FeatureClasses["WA_VALVE"];

            // Returns one entry per suspended rule, with class name, rule name and whether the
            // suspension worked.
            var suspended = FeatureRuleHelper.DisableFeatureRules(valves, Connection);
            Run("UPDATE WA_VALVE 1 REMARK=a");
            // While suspended, the update leaves the modification user empty.
            Assert.True(Valve(1).Attributes["USER_MODIFICATION"].IsDBNull);
            // Reactivate reports success, and the next update is stamped again.
            Assert.True(suspended.Single().Reactivate());
            Run("UPDATE WA_VALVE 2 REMARK=b");

            Assert.Equal(("WA_VALVE", "GB_Insert_UserModification_BIBU", true), (suspended[0].FeatureClassName, suspended[0].FeatureRuleDefName, suspended[0].SuspendSuccess == true));
            Assert.Equal(Environment.UserName, Valve(2).Attributes["USER_MODIFICATION"].ValueString);
        }

        [Fact]
        public void TheLicenceCheckStaysInForceUnderTheRefusingServerAndKeepsLicensedPlugInsOff()
        {
            Run("OPTIONS AutofieldsPage dateModificationCheckBox=True");
            // The licensed variant of the date rule is attached in place of the plain one.
            Run("FEATURERULE WA_VALVE LicensedDateModificationRule.GB_Insert_DateModified_BIBU");
            Run("UPDATE WA_VALVE 1 REMARK=x");

            // Activation against the refusing server must fail, not throw.
            Assert.False(LicenseManager.GetInstance().ActivateLicenseV4(GetType().Assembly, "Test product", "Test"));
            Assert.Contains("LicensedApplicationPlugIn: licence not available", output.ToString());
            Assert.DoesNotContain(session.ApplicationPlugIns, p => p is LicensedApplicationPlugIn);
            // Although the switch is on, the licensed rule stamps nothing, since its plug-in never
            // started.
            Assert.True(Valve(1).Attributes["DATE_MODIFICATION"].IsDBNull);
        }

        [Fact]
        public void TheReportPageKeepsAnInvalidLogoOutAndPlacesAValidOneInTheReports()
        {
            // A 40 x 8 logo fails the page's check: the page stays open and nothing is saved, not
            // even the header row passed alongside it.
            Run($"OPTIONS ReportPage ReOpHeaRow01=Water LogoPath={Logo(40, 8)}");
            Assert.Contains("Option page kept open", output.ToString());
            Assert.Null(session.Document.Settings.ReadString("BELDERIX.Reports.Options", "ReOpHeaRow01", Dependency.ALL));

            var logo = Logo(300, 60);
            Run($"OPTIONS ReportPage ReOpHeaRow01=Water \"LogoPath={logo}\"");
            // The REPORT calls print each value as "name = value", matched below.
            Run("REPORT GBReportPlugin GetReportHeaderRow1");
            Run("REPORT GBReportPlugin GetReportLogoPath");

            Assert.Contains("GetReportHeaderRow1 = Water", output.ToString());
            Assert.Contains("GetReportLogoPath = " + logo, output.ToString());
            // 300 x 60 px at 96 dpi are 794 x 159 tenths of a millimetre, right-aligned at 1976.
            Assert.Equal("1182,60,794,159", LogoControl());
        }

        [Fact]
        public void TheBatchClientRefusesOtherFilesAndSetsAndPlacesANewLogo()
        {
            // An empty LogoPath setting is written first, so this test covers an existing setting
            // and the next one covers none.
            session.Document.Settings.Write("BELDERIX.Reports.Options", "LogoPath", Dependency.ALL, string.Empty);
            var logo = Logo(300, 60);

            Run("BATCH ReportBatchController Mode=SetAndResize ImageFile=logo.txt");
            // A non-image extension is refused before the report control is touched, so it keeps
            // its starting geometry.
            Assert.Contains("Report Logo Batch Error Msg Invalid Extension", output.ToString());
            Assert.Equal("10,10,100,20", LogoControl());
            Run($"BATCH ReportBatchController Mode=SetAndResize \"ImageFile={logo}\"");

            Assert.Contains("Report Logo Batch Message Success", output.ToString());
            // After success the setting holds exactly the file path that was given.
            Assert.Equal(logo, session.Document.Settings.ReadString("BELDERIX.Reports.Options", "LogoPath", Dependency.ALL));
            Assert.Equal("1182,60,794,159", LogoControl());
        }

        [Fact]
        public void TheBatchClientStoresALogoWhereNoLogoSettingExistsYet()
        {
            var logo = Logo(300, 60);
            Run($"BATCH ReportBatchController Mode=SetAndResize \"ImageFile={logo}\"");

            Assert.Contains("Report Logo Batch Message Success", output.ToString());
            Assert.Equal(logo, session.Document.Settings.ReadString("BELDERIX.Reports.Options", "LogoPath", Dependency.ALL));
            Assert.Equal("1182,60,794,159", LogoControl());
        }

        [Fact]
        public void TheBatchClientReportsNoSuccessForALogoThatFailsValidation()
        {
            // The 40 x 8 logo passes the extension check but fails validation; the control keeps
            // 10,10,100,20.
            Run($"BATCH ReportBatchController Mode=SetAndResize \"ImageFile={Logo(40, 8)}\"");

            Assert.DoesNotContain("Report Logo Batch Message Success", output.ToString());
            Assert.Equal("10,10,100,20", LogoControl());
        }

        [Fact]
        public void DatabaseChecksFindTheMisplacedLogoAndTheClassWithoutOid()
        {
            // The first run only analyses and reports; adding FIX repairs the control, read back
            // right after.
            Run("DBCHECK OneClickReportLogo");
            Run("DBCHECK OneClickReportLogo FIX");
            var fixedLogo = LogoControl();
            Run("DBCHECK OneClickIli2OidAttribute");

            var text = output.ToString();
            Assert.Contains("  ReportImage: Report Logo One Click Analyze Error", text);
            // The repair gives its own geometry, different from the one the batch client sets for
            // the 300 x 60 logo.
            Assert.Equal("1623,60,350,76", fixedLogo);
            // Only WA_PIPE lacks the OID attribute; WA_PIPE_TSUR and WA_VALVE must not be
            // reported.
            Assert.Contains("  ILI2_OID_NotFound: WA_PIPE | WA_PIPE", text);
            Assert.DoesNotContain("WA_PIPE_TSUR", text);
            Assert.DoesNotContain("ILI2_OID_NotFound: WA_VALVE", text);
        }

        [Fact]
        public void TheOidPageTakesOnlyASwissPrefixAndTheControllerCompletesIt()
        {
            // A DE prefix is refused and the page is kept open; the CH prefix that follows is
            // saved.
            Run("OPTIONS OidPage oidTypeComboBox=STANDARDOID prefixTextBox=DE1234AB");
            Run("OPTIONS OidPage oidTypeComboBox=STANDARDOID prefixTextBox=CH1234AB");

            Assert.Contains("Option page kept open", output.ToString());
            Assert.Contains("Options saved", output.ToString());
            // Reads type and prefix back from the document settings, proving the second command
            // was stored.
            Assert.True(new Ili2OidChecker().GetAndCheckOidTypeAndPrefix(session.Document.Settings, out var oidType, out var prefix));
            Assert.Equal((OidType.STANDARDOID, "CH1234AB"), (oidType, prefix));
            Assert.True(new OIDController().CreateOID(oidType, prefix, out var oid));
            // The OID is the 8-character prefix followed by 8 digits or capital letters, 16
            // characters in all.
            Assert.Matches("^CH1234AB[0-9A-Z]{8}$", oid);
        }

        [Fact]
        public void OidRulesCheckThePrefixAndNeedOneWhereTheTypeUsesIt()
        {
            var checker = new Ili2OidChecker();
            var controller = new OIDController();

            // Empty gives NonePrefix, 4 characters ToShort, 9 characters ToLong, 8 characters not
            // starting with CH NoneCH, and CH1234AB isOK, so a valid prefix has 8 characters and
            // starts with CH.
            Assert.Equal(new[] { TypeCheckPrefix.NonePrefix, TypeCheckPrefix.ToShort, TypeCheckPrefix.ToLong, TypeCheckPrefix.NoneCH, TypeCheckPrefix.isOK },
                new[] { "", "CH12", "CH1234ABC", "DE1234AB", "CH1234AB" }.Select(checker.CheckPrefix).ToArray());
            // A standard OID needs a valid prefix; the short one yields none.
            Assert.False(controller.CreateOID(OidType.STANDARDOID, "CH12", out _));
            Assert.False(controller.CreateOID(OidType.None, null, out _));
            // UUID and I32 OIDs take no prefix, so null is passed.
            Assert.True(controller.CreateOID(OidType.UUIDOID, null, out var uuid) && Guid.TryParse(uuid, out _));
            Assert.True(controller.CreateOID(OidType.I32OID, null, out var i32) && int.Parse(i32) >= 0);

            // The value check's repair needs a document and, without an OID type, a prefix.
            var batchCheck = new OneClickIli2OidValue { Connection = Connection };
            batchCheck.Fix(new Autodesk.Map.IM.Data.Util.ConsoleStatusDisplay(false));
            var check = new OneClickIli2OidValue { Connection = Connection, Document = session.Document };
            check.Fix(new Autodesk.Map.IM.Data.Util.ConsoleStatusDisplay(false));
            // Each check holds a single message, and its text tells which precondition stopped the
            // repair.
            Assert.Equal("Cancel: One Click Ili2 Oid Value Not Available In Batch", batchCheck.Messages.Single().ToString());
            Assert.Equal("Error: One Click Ili2 Oid Value Fix Prefix Missing", check.Messages.Single().ToString());
        }

        [Fact]
        public void ColumnChangesAreMadeOnlyWhereNoDataIsLost()
        {
            var updateHelper = new DocumentStructure(Connection);

            // Widening REMARK to 80 is accepted.
            Assert.True(new DataModelChangeDataType(updateHelper, "WA_VALVE", "REMARK", "Test").ChangeSizeOnColumn(80, "E1", false));
            Assert.True(new DataModelChangeDataType(updateHelper, "WA_VALVE", "DIAMETER", "Test").ChangePrecisionOnColumn(7, 2, "E2", false));
            // A size change is refused on DIAMETER, whose precision and scale were just set, and
            // on a column that does not exist.
            Assert.False(new DataModelChangeDataType(updateHelper, "WA_VALVE", "DIAMETER", "Test").ChangeSizeOnColumn(10, "E3", false));
            Assert.False(new DataModelChangeDataType(updateHelper, "WA_VALVE", "NO_SUCH", "Test").ChangeSizeOnColumn(10, "E4", false));
            var refused = new DataModelDropColumn(updateHelper, "WA_VALVE", "DIAMETER", "Test");
            // Dropping DIAMETER is refused; valve 1 holds 100 there, checked below to have
            // survived the precision change.
            Assert.False(refused.DropColumn("E5", false));
            Assert.True(new DataModelDropColumn(updateHelper, "WA_VALVE", "REMARK", "Test").DropColumn("E6", false));

            var valves = Connection.FeatureClasses["WA_VALVE"];
            Assert.Equal((7, 2, 100d), (valves.Attributes["DIAMETER"].Precision, valves.Attributes["DIAMETER"].Scale, Valve(1).Attributes["DIAMETER"].ValueDouble));
            Assert.False(valves.Attributes.Contains("REMARK"));
            Assert.Equal("Data Model Drop Column Fail", refused.Message);
            // The three refusals, E3, E4 and E5, each leave one error message; the accepted
            // changes leave none.
            Assert.Equal(3, updateHelper.Messages.Count(m => m.Key == UpdateMessageType.Error));
        }

        [Fact]
        public void TheSQLiteTypeChangeAcceptsAColumnThatHasTheTypeAlready()
        {
            var updateHelper = new DocumentStructure(Connection);

            // Asking for the type the column already has counts as success and logs no error.
            Assert.True(new DataModelChangeDataType(updateHelper, "WA_VALVE", "USER_MODIFICATION", "Test").ChangeSQLiteDataTypeOnColumn("varchar(30)", "E1", false));
            Assert.Empty(updateHelper.Messages.Where(m => m.Key == UpdateMessageType.Error));
        }

        [Fact]
        public void ViewsAreCreatedFromTheirSqlAndSetReadOnly()
        {
            // The view class is entered in the dictionary first, so ValveView has a class to
            // create.
            Execute("INSERT INTO TB_DICTIONARY VALUES (20, 'V_VALVE', 0, 1)");
            var updateHelper = new DocumentStructure(Connection);

            new ValveView().UpdateView(updateHelper);
            // Only views are set read-only; the base class WA_VALVE stays writable.
            new ViewsReadOnlySetter(updateHelper).SetAllViewsReadOnly();

            var view = Connection.FeatureClasses["V_VALVE"];
            Assert.Equal(2, view.GetFeatures().Count);
            Assert.Equal("Valves", view.Caption);
            Assert.True(view.ReadOnly);
            Assert.False(Connection.FeatureClasses["WA_VALVE"].ReadOnly);
        }

        /// <summary>A profile file with the profile Water (WA_VALVE with node type Feature, and a class
        /// the document lacks), and the node type Feature (4) in the document.</summary>
        private string ProfileFile()
        {
            // The file's Version attribute is the string the API keeps in its resources under
            // EmcXMLFileVersion.
            var version = new System.Resources.ResourceManager("BELDERIX.IM.API.Properties.Resources", typeof(LicenseManager).Assembly).GetString("EmcXMLFileVersion");
            var file = Path.Combine(Path.GetTempPath(), "h020-profiles.xml");
            // Both items sit under tree group 7, which points to group definition 3; the file
            // gives WA_VALVE the key 999.
            File.WriteAllText(file, $@"<ExplorerProfileConfigFile Version=""{version}""><Profile><Name>Water</Name>
<TreeGroupDefs><TreeGroupDef><ID>7</ID><DefID>3</DefID><Prio>1</Prio></TreeGroupDef></TreeGroupDefs>
<TreeItems><TreeItem><GroupDefID>7</GroupDefID><ItemType>FeatureClass</ItemType><Name>WA_VALVE</Name><Key>999</Key><Caption>Valves</Caption><CategoryID>0</CategoryID><StatementID>0</StatementID><NodeTypes><NodeType>Feature</NodeType></NodeTypes></TreeItem>
<TreeItem><GroupDefID>7</GroupDefID><ItemType>FeatureClass</ItemType><Name>WA_GONE</Name><Key>998</Key><Caption>Gone</Caption><CategoryID>0</CategoryID><StatementID>0</StatementID><NodeTypes /></TreeItem></TreeItems>
</Profile></ExplorerProfileConfigFile>");
            // CREATE TABLE has no IF NOT EXISTS, so this method may run only once per test.
            Execute("CREATE TABLE TB_EXPLORER_NODETYPE (ID INTEGER PRIMARY KEY, NAME TEXT); INSERT INTO TB_EXPLORER_NODETYPE VALUES (4, 'Feature')");
            return file;
        }

        [Fact]
        public void ExplorerProfilesAreImportedOnceAndReplacedOnOverride()
        {
            var file = ProfileFile();

            var first = new EmcController(Connection);
            first.ReadEmc(file);
            // The first import of a new profile reports success.
            Assert.True(first.ImportEmc(EmcEnum.ImportType.CreateOnlyNew));
            var again = new EmcController(Connection);
            again.ReadEmc(file);
            again.ImportEmc(EmcEnum.ImportType.CreateOnlyNew);
            // CreateOnlyNew again, then OverrideExists; the counts below show the profile was
            // neither doubled nor left twice.
            again.ImportEmc(EmcEnum.ImportType.OverrideExists);
            var missingFile = new EmcController(Connection);
            // A missing file leaves the controller uninitialised and sets its message; ReadEmc
            // does not throw.
            missingFile.ReadEmc(file.Replace(".xml", "-missing.xml"));

            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM TB_EXPLORER_GROUP WHERE NAME = 'Water'"));
            // The first item row carries key 10, not the file's 999, and stores node types by
            // their id 4 with a trailing bar.
            Assert.Equal("10|WA_VALVE|4|", Scalar("SELECT KEY || '|' || CAPTION || '|' || NODETYPES FROM TB_EXPLORER_ITEM"));
            Assert.False(missingFile.IsInit);
            Assert.Equal("Emc Error Msg File Not Found", missingFile.EmcControllerMsg);
        }

        [Fact]
        public void AnImportedProfileLeavesTheNodeTypesOfAnotherExplorersItemAlone()
        {
            var file = ProfileFile();
            var controller = new EmcController(Connection);
            // An item of another group (99) with the same key and name already exists, and its
            // NODETYPES must stay NULL.
            Execute("INSERT INTO TB_EXPLORER_ITEM (ID, GROUPDEF_ID, KEY, NAME) VALUES (90, 99, 10, 'WA_VALVE')");

            controller.ReadEmc(file);
            controller.ImportEmc(EmcEnum.ImportType.CreateOnlyNew);

            Assert.Equal("4|", Scalar("SELECT NODETYPES FROM TB_EXPLORER_ITEM WHERE GROUPDEF_ID <> 99"));
            Assert.Equal(DBNull.Value, Scalar("SELECT NODETYPES FROM TB_EXPLORER_ITEM WHERE ID = 90"));
        }

        [Fact]
        public void ShortValuesOfDomainsComeFromTheResources()
        {
            // Short values come from the test assembly's ShortValues resources; a domain entry
            // without a resource keeps NULL.
            UpdateShortValueDomain.Update(new DocumentStructure(Connection), new System.Resources.ResourceManager("ShortValues", GetType().Assembly));

            Assert.Equal("ST", Scalar("SELECT SHORT_VALUE FROM WA_MATERIAL_TBD WHERE ID = 1"));
            Assert.Equal(DBNull.Value, Scalar("SELECT SHORT_VALUE FROM WA_MATERIAL_TBD WHERE ID = 2"));
        }

        [Fact]
        public void TheAttributesComparerReportsEachNamedAttribute()
        {
            var context = DiffContext.CreateDefault();
            ((DiffComparerFactory)context.DiffComparerFactory).AddTypeComparer(typeof(Attribute), new DiffMapAttributeComparer());

            var result = new DiffMapAttributesComparer(new[] { "DESIGNATION", "ILI2_OID", "NO_SUCH" }).Diff(context, Valve(1).Attributes, Valve(2).Attributes, typeof(Feature), null);

            Assert.False(result.AreEqual);
            // DESIGNATION and ILI2_OID differ between valves 1 and 2; NO_SUCH exists on neither
            // and counts as equal.
            Assert.Equal(new[] { false, false, true }, result.ChildResults.Select(r => r.AreEqual));
            // A feature compared with itself is equal.
            Assert.True(new DiffMapAttributesComparer(new[] { "DESIGNATION" }).Diff(context, Valve(1).Attributes, Valve(1).Attributes, typeof(Feature), null).AreEqual);
        }

        [Fact]
        public void MultiExecutionRunsTheActionOnTheCurrentRecordAndLogsItsErrors()
        {
            var valves = Connection.FeatureClasses["WA_VALVE"];
            var dialog = session.Document.Dialogs.Item(valves);
            // The dialog shows only valve 2, so the action runs on that record alone.
            dialog.Show(new long[] { 2 });
            var settings = new MultiExecutionSettings(dialog, log4net.LogManager.GetLogger(GetType()), "Title", "Progress", "WA_VALVE", "Test", (feature, handler, s) =>
            {
                feature.Attributes["REMARK"].Value = "done";
                valves.UpdateFeature(ref feature);
                // The error is logged under the feature's FID and appears in the log file as "FID
                // 2: checked".
                handler.AddError(feature.FID, "checked");
                return new MultiExecutionResult(feature, feature);
            }) { LogFileName = "h020-multi.txt" };

            MultiExecutionHelper.Execute(settings);

            Assert.Equal("done", Valve(2).Attributes["REMARK"].ValueString);
            Assert.Contains("Form WA_VALVE refreshed", output.ToString());
            Assert.Contains("FID 2: checked", File.ReadAllText(Path.Combine(Path.GetTempPath(), "h020-multi.txt")));
            Assert.DoesNotContain("Message", output.ToString());
        }
    }
}
