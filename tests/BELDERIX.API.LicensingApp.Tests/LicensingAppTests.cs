/*
 * Drives the licensing app's view models and its Main entry point against application data in a
 * temporary folder and a local server that refuses every request. xUnit builds one
 * LicensingAppFixture for the LicensingApp collection, so the folder and the server are shared by
 * all tests. Each test gets a new LicensingAppTests, whose constructor and Dispose remove the
 * licence file, the auth file of CLIENTID and any queued Editor answers. A test writes JSON to the
 * paths PathHelper gives, calls view model methods, then checks the files, the view model and the
 * requests the server received.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.EditorInput;
using Belderix.Host;
using BELDERIX.API.Licensing.Authentication.DAL;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.DAL;
using BELDERIX.API.Licensing.Enums;
using BELDERIX.API.Licensing.Helpers;
using BELDERIX.API.Licensing.Identification.Models;
using BELDERIX.API.Licensing.Identification.Storage;
using BELDERIX.API.Licensing.Net;
using BELDERIX.API.Licensing.Net.Proxy.Models;
using BELDERIX.API.Licensing.Net.Proxy.Storage;
using BELDERIX.API.LicensingApp.Options;
using BELDERIX.API.LicensingApp.ViewModels;
using Newtonsoft.Json;
using Xunit;

namespace BELDERIX.API.LicensingApp.Tests
{
    /// <summary>
    /// Points the user's application data at a temporary folder and starts the refusing licence
    /// server at the address the licensing library is set to. The library keeps its licence and
    /// proxy file paths from their first use in the process, so a temporary folder that an earlier
    /// test assembly set is used again.
    /// </summary>
    public sealed class LicensingAppFixture : IDisposable
    {
        public LicensingAppFixture()
        {
            // A value is kept only when it already lies below the temp path; any other value, or
            // none, is replaced by a new random folder, so the recursive delete in Dispose never
            // reaches a folder outside the temp path.
            AppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            if (string.IsNullOrEmpty(AppData) || !AppData.StartsWith(Path.GetTempPath(), StringComparison.Ordinal))
            {
                AppData = Path.Combine(Path.GetTempPath(), "h018-" + Guid.NewGuid().ToString("N"));
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
            }
            Directory.CreateDirectory(AppData);
            // Reading the private instance field UriAuthority of a new HttpWebClient lets the
            // server listen at the same authority the client sends its requests to.
            var uriAuthority = (string)typeof(HttpWebClient).GetField("UriAuthority", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new HttpWebClient());
            Server = new LicenseServerV4StandIn(uriAuthority);
        }

        public string AppData { get; }

        public LicenseServerV4StandIn Server { get; }

        public void Dispose()
        {
            Server.Dispose();
            // The server is stopped first, then the folder is removed recursively together with
            // all files the tests left in it.
            Directory.Delete(AppData, true);
        }
    }

    /// <summary>
    /// The name matches the Collection attribute of LicensingAppTests, so xUnit creates one
    /// LicensingAppFixture for all tests of the collection and runs them one at a time, and they do
    /// not race on the shared files.
    /// </summary>
    [CollectionDefinition("LicensingApp")]
    public sealed class LicensingAppCollection : ICollectionFixture<LicensingAppFixture>
    {
    }

    /// <summary>
    /// The jobs of the main window and the command line, through the app's own view models and
    /// program class (its windows are WPF, which does not run here). Each test starts with no
    /// signed-in user and no licence file.
    /// </summary>
    [Collection("LicensingApp")]
    public sealed class LicensingAppTests : IDisposable
    {
        private const string USER = "user@example.com";

        /// <summary>The client id the app signs in with.</summary>
        private const string CLIENTID = "YOUR_CLIENT_ID";

        private readonly LicensingAppFixture fixture;

        public LicensingAppTests(LicensingAppFixture fixture)
        {
            this.fixture = fixture;
            // Cleaning at construction gives each test the empty state even when an earlier test
            // ended without its own cleanup; xUnit makes a new instance per test and calls Dispose
            // again afterwards.
            Dispose();
        }

        public void Dispose()
        {
            File.Delete(PathHelper.LicenseFilePath);
            File.Delete(PathHelper.GetAuthFilePath(CLIENTID));
            Editor.Answers.Clear();
        }

        /// <summary>
        /// Each licence expires 30 days after today and uses the product id as its product name
        /// too; tests use the signature only as a label to tell which entries remain in the file.
        /// </summary>
        private static LicenseDAL NewLicense(string user, string product, string version, LicenseType type, string signature) =>
            new LicenseDAL { UserName = user, ProductIdentifier = product, ProductName = product, ProductVersion = version, Type = type, ExpirationDate = DateTime.Today.AddDays(30), Signature = signature };

        private static void WriteJson(string path, object content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(content));
        }

        private static void StoreSignedInUser() => WriteJson(PathHelper.GetAuthFilePath(CLIENTID), new BelderixIdDAL { Name = USER, IsVerified = true });

        private static List<LicenseDAL> ReadLicenseFile() => JsonConvert.DeserializeObject<List<LicenseDAL>>(File.ReadAllText(PathHelper.LicenseFilePath));

        /// <summary>Starts the program's Main with a command line.</summary>
        private static string RunCommandLine(params string[] args)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                // EntryPoint is the app's Main, invoked statically with the whole args array as
                // its single argument; an exception thrown in Main arrives wrapped in a
                // TargetInvocationException.
                typeof(LicensingAppOptions).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void CommandLineStoresTheProxySettingsAndShowsThemWithoutThePassword()
        {
            var storage = ProxySettingsStorageSingleton.GetInstance();
            try
            {
                var output = RunCommandLine("-o", "true", "-i", "http://127.0.0.1:3128", "-u", "hans", "-p", "geheim", "-d", "EXAMPLE");

                Assert.Contains("Proxy Uri: http://127.0.0.1:3128", output);
                // The mask has a fixed width: the six-letter password prints as thirteen
                // asterisks, so not even its length shows.
                Assert.Contains("Proxy Password: *************", output);
                Assert.DoesNotContain("geheim", output);
                var stored = storage.ReadProxySettings();
                Assert.True(stored.ProxyEnabled);
                Assert.Equal(("http://127.0.0.1:3128", "hans", "EXAMPLE"), (stored.ProxyUri, stored.ProxyUserName, stored.ProxyCredentialsDomain));

                // Without -o the proxy is stored as not used.
                output = RunCommandLine("-u", "hans");

                Assert.Equal("Proxy Disabled Message", output.Trim());
                Assert.False(storage.ReadProxySettings().ProxyEnabled);
            }
            finally
            {
                // Leaves the proxy stored as disabled for the tests that follow, even when an
                // assertion above fails.
                storage.SaveProxySettings(new ProxySettings { ProxyEnabled = false });
            }
        }

        [Fact]
        public void StartShowsTheSignedInUserAndTheirLocalLicencesWhenTheServerRefuses()
        {
            StoreSignedInUser();
            WriteJson(PathHelper.LicenseFilePath, new List<LicenseDAL>
            {
                NewLicense(USER, "B", "24.1", LicenseType.ABO_OFF, "b"),
                NewLicense(USER, "A", "23.0", LicenseType.FLEX, "a"),
                NewLicense("other@example.com", "C", "24.0", LicenseType.ABO, "c")
            });
            var viewModel = new MainViewModel();

            viewModel.Init(login: true);

            Assert.Equal(USER, viewModel.EmailAddress);
            Assert.Equal(new ComputerInformationStorage().ReadComputerInformation().ComputerIdentifier, viewModel.ComputerId);
            // Only USER's licences appear, ordered by product name, A before B, although the file
            // holds them as B then A.
            Assert.Equal(new[] { "A", "B" }, viewModel.AvailableLicenses.Select(l => l.ProductName));
            Assert.All(viewModel.AvailableLicenses, l => Assert.True(l.IsLocal));
            // Index 1 is B, an ABO_OFF licence of version 24.1, whose major version reads as 24;
            // being offline it also makes AnyOfflineLicense true.
            Assert.Equal(LicenseType.ABO_OFF.GetTitle(), viewModel.AvailableLicenses[1].LicenseTypeTitle);
            Assert.Equal(24, viewModel.AvailableLicenses[1].ProductMajorVersion);
            Assert.True(viewModel.AnyOfflineLicense);
            // The keys of ReceivedRequests end with the path asked for; this one shows the
            // available licences were requested, and the refusal leaves every listed licence
            // local.
            Assert.Contains(fixture.Server.ReceivedRequests, r => r.Key.EndsWith("register/v4/availablelicenses"));
        }

        [Fact]
        public void LogoutRemovesTheIdentityAndASignInThatIsNotCompletedLeavesTheUserOut()
        {
            StoreSignedInUser();
            WriteJson(PathHelper.LicenseFilePath, new List<LicenseDAL> { NewLicense(USER, "A", "23.0", LicenseType.FLEX, "a") });
            var viewModel = new MainViewModel();
            viewModel.Init(login: false);
            Assert.True(viewModel.UserIsLoggedIn());

            viewModel.Logout();

            Assert.False(File.Exists(PathHelper.GetAuthFilePath(CLIENTID)));
            Assert.False(viewModel.UserIsLoggedIn());
            // After logout EmailAddress holds the LoggedOut resource text instead of an address,
            // and the licence list is emptied.
            Assert.Equal(BELDERIX.API.Licensing.Properties.Resources.LoggedOut, viewModel.EmailAddress);
            Assert.Empty(viewModel.AvailableLicenses);

            // The login window cannot open here, so the sign-in ends unanswered.
            viewModel.Init(login: true);

            Assert.False(viewModel.UserIsLoggedIn());
            Assert.False(File.Exists(PathHelper.GetAuthFilePath(CLIENTID)));
        }

        [Fact]
        public void DeletingTheLicenceFileRemovesOnlyThisUsersOfflineLicences()
        {
            StoreSignedInUser();
            WriteJson(PathHelper.LicenseFilePath, new List<LicenseDAL>
            {
                NewLicense(USER, "B", "24.1", LicenseType.ABO_OFF, "b"),
                NewLicense(USER, "A", "23.0", LicenseType.FLEX, "a"),
                NewLicense("other@example.com", "B", "24.0", LicenseType.ABO_OFF, "c")
            });
            var viewModel = new MainViewModel();
            viewModel.Init(login: false);

            // Removes USER's ABO_OFF entry b but keeps USER's FLEX entry a and the other user's
            // ABO_OFF entry c; the signatures are sorted so the file order does not matter.
            viewModel.DeleteLicenseFile();

            Assert.Equal(new[] { "a", "c" }, ReadLicenseFile().Select(l => l.Signature).OrderBy(s => s));
            Assert.Equal("A", Assert.Single(viewModel.AvailableLicenses).ProductName);
            Assert.False(viewModel.AnyOfflineLicense);
        }

        [Fact]
        public void ImportMergesTheLicencesAndTheIdentityOfAnOfflineLicenceFile()
        {
            // Three licences of product P: an offline one of major 24, an offline one of major 23
            // and a Server one of major 24.
            WriteJson(PathHelper.LicenseFilePath, new List<LicenseDAL>
            {
                NewLicense(USER, "P", "24.1", LicenseType.ABO_OFF, "replaced"),
                NewLicense(USER, "P", "23.0", LicenseType.ABO_OFF, "other major"),
                NewLicense(USER, "P", "24.0", LicenseType.Server, "server")
            });
            var folder = Directory.CreateDirectory(Path.Combine(fixture.AppData, "olc")).FullName;
            var content = Directory.CreateDirectory(Path.Combine(folder, "content")).FullName;
            WriteJson(Path.Combine(content, "BELDERIX.lic"), new List<LicenseDAL> { NewLicense(USER, "P", "24.5", LicenseType.ABO_OFF, "imported") });
            WriteJson(Path.Combine(content, "BELDERIX_" + CLIENTID + ".auth"), new BelderixIdDAL { Name = USER, IsVerified = true });
            var olc = Path.Combine(folder, "user.olc");
            ZipFile.CreateFromDirectory(content, olc);
            var broken = Path.Combine(folder, "broken.olc");
            File.WriteAllText(broken, "no zip");
            var viewModel = new MainViewModel();
            var output = new StringWriter();

            using (new DialogAnswerer(output))
            {
                Editor.Answers.Enqueue(olc);
                viewModel.ImportLicenseFile();
                Editor.Answers.Enqueue(broken);
                viewModel.ImportLicenseFile();
            }

            // The imported 24.5 offline licence replaced the 24.1 one of the same product, type
            // and major version, while the major 23 licence and the Server licence stayed; the
            // failed second import changed nothing.
            Assert.Equal(new[] { "imported", "other major", "server" }, ReadLicenseFile().Select(l => l.Signature).OrderBy(s => s));
            // The identity inside the package signs USER in, though no auth file was stored
            // before.
            Assert.Equal(USER, viewModel.EmailAddress);
            Assert.Equal(3, viewModel.AvailableLicenses.Count);
            // The broken package is reported as an import error in the dialog output instead of
            // being thrown.
            Assert.Contains("Fehler beim Importieren", output.ToString());
        }

        [Fact]
        public void ExportWritesTheSystemInformationOnceTheEmailIsValid()
        {
            var computerInformation = new ComputerInformationStorage().ReadComputerInformation();
            var viewModel = new ExportViewModel(new BelderixId("no address"), computerInformation);
            var path = Path.Combine(fixture.AppData, "system.licinfo");

            using (new DialogAnswerer(new StringWriter()))
            {
                Editor.Answers.Enqueue(path);
                viewModel.SelectPath();
            }

            Assert.Equal(path, viewModel.Path);
            Assert.True(viewModel.EnableEmailTextBox);
            Assert.False(viewModel.EnableExportLicenseButton);
            viewModel.EmailAddress = USER;
            // The address is checked again by an explicit call after it is set; then path and
            // address both pass.
            viewModel.ValidateEmailAndPath();
            Assert.True(viewModel.EnableExportLicenseButton);

            viewModel.SaveExportLicenseInformation();

            // The export is JSON holding the entered address as BelderixId, not the identity's
            // name, plus the computer and hardware identifiers the storage reads.
            var exported = JsonConvert.DeserializeObject<SystemInformation>(File.ReadAllText(path));
            Assert.Equal(USER, exported.BelderixId);
            Assert.Equal(computerInformation.ComputerIdentifier, exported.ComputerInformation.ComputerIdentifier);
            Assert.Equal(computerInformation.HardwareIdentifier, exported.ComputerInformation.HardwareIdentifier);
        }

        [Fact]
        public void ConnectionTestReportsTheRefusingServerAsAnUnexpectedAnswer()
        {
            StoreSignedInUser();
            var viewModel = new MainViewModel();
            viewModel.Init(login: false);

            // Calls the server's connection test; the refusing server's HTTP 403 shows as an
            // unexpected answer carrying the status name Forbidden.
            viewModel.TestWebClient();

            Assert.Contains("Unerwartete Antwort: ", viewModel.TestWebClientMessage);
            Assert.Contains("Forbidden", viewModel.TestWebClientMessage);
            Assert.Contains(fixture.Server.ReceivedRequests, r => r.Key.EndsWith("general/v1/connectiontest"));
        }
    }
}
