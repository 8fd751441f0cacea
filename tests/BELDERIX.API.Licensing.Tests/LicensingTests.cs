/*
 * Integration tests of the licensing library. They run in a single collection that shares one
 * fixture: the fixture points the application data folder at a temporary folder and starts a
 * licence server at the address in the settings, and that server refuses licences and logins.
 * Tests write the licence file as JSON, call the manager, controllers or storage classes, and then
 * check both the results and what ended up in the files or among the server's ReceivedRequests.
 * Because the folder and the server are shared, a test that reads the server's requests picks its
 * own with Last, and WriteLicenseFile replaces the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using Belderix.Host;
using BELDERIX.API.Licensing.Activation;
using BELDERIX.API.Licensing.Activation.Enums;
using BELDERIX.API.Licensing.Authentication.Controllers;
using BELDERIX.API.Licensing.Authentication.Enums;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Authentication.Storage;
using BELDERIX.API.Licensing.Authentication.UI;
using BELDERIX.API.Licensing.DAL;
using BELDERIX.API.Licensing.Enums;
using BELDERIX.API.Licensing.Helpers;
using BELDERIX.API.Licensing.Identification.Storage;
using BELDERIX.API.Licensing.Messages.Enums;
using BELDERIX.API.Licensing.Properties;
using BELDERIX.API.Licensing.Storage.File;
using BELDERIX.API.Licensing.ViewModels;
using BELDERIX.API.Licensing.Views.Enums;
using Newtonsoft.Json;
using Xunit;

namespace BELDERIX.API.Licensing.Tests
{
    /// <summary>
    /// Points the user's application data at a temporary folder before the library reads any path,
    /// and starts the refusing licence server at the address the settings give.
    /// </summary>
    public sealed class LicensingFixture : IDisposable
    {
        public LicensingFixture()
        {
            // The library keeps its paths from their first use in the process: a temporary folder
            // that an earlier test assembly set is used again.
            AppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // A folder set earlier is reused only if it lies under the temporary path, because
            // Dispose deletes AppData recursively.
            if (string.IsNullOrEmpty(AppData) || !AppData.StartsWith(Path.GetTempPath(), StringComparison.Ordinal))
            {
                // A GUID in "N" form makes the folder name unique, so parallel or repeated runs do
                // not share files.
                AppData = Path.Combine(Path.GetTempPath(), "h017-" + Guid.NewGuid().ToString("N"));
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
            }
            Directory.CreateDirectory(AppData);
            // Fails at once if the library took its licence path from somewhere else, before any
            // test could write outside the temporary folder.
            Assert.StartsWith(AppData, PathHelper.LicenseFilePath);
            // Listens at the authority the library's own settings give, so its requests reach this
            // server.
            Server = new LicenseServerV4StandIn(SettingsFromConfig.Instance.UriAuthority);
        }

        public string AppData { get; }

        public LicenseServerV4StandIn Server { get; }

        public void Dispose()
        {
            // The server is stopped first, then the whole folder and its contents are removed.
            Server.Dispose();
            Directory.Delete(AppData, true);
        }
    }

    /// <summary>
    /// The collection gives all its tests one fixture instance and runs them one at a time, which
    /// keeps the environment variable and the shared files from being changed under another test.
    /// </summary>
    [CollectionDefinition("Licensing")]
    public sealed class LicensingCollection : ICollectionFixture<LicensingFixture>
    {
    }

    [Collection("Licensing")]
    public class LicensingTests
    {
        /// <summary>
        /// Used both for the stored identity and in the licence entries, which are matched by user
        /// name.
        /// </summary>
        private const string USER = "user@example.com";
        private readonly LicensingFixture fixture;

        public LicensingTests(LicensingFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// The product comes from this assembly's product attribute, and Single throws if the
        /// attribute is missing. The manager is given the same assembly, so it looks up the licence
        /// written for this product.
        /// </summary>
        private static string Product => typeof(LicensingTests).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).Cast<System.Reflection.AssemblyProductAttribute>().Single().Product;

        /// <summary>
        /// A signed-in user (no token) and an offline licence of this test's product whose signature
        /// was not made by the server.
        /// </summary>
        private static void StoreUserAndForgedOfflineLicense()
        {
            // The identity is saved under the client id from the settings, and the save must
            // succeed, or later failures would be about a missing user instead of the signature.
            Assert.True(new AuthenticationStorage(SettingsFromConfig.Instance.ClientId).SaveBelderixId(new BelderixId(USER)));
            // An offline subscription that expires in 30 days, so expiry is not what gets it
            // refused.
            WriteLicenseFile(new LicenseDAL { UserName = USER, ProductIdentifier = Product, ProductVersion = "1.0.0.0", Type = LicenseType.ABO_OFF, ExpirationDate = DateTime.Now.AddDays(30), Signature = Convert.ToBase64String(new byte[256]) });
        }

        private static void WriteLicenseFile(params LicenseDAL[] licenses)
        {
            // Makes sure the licence folder exists before the first write.
            Directory.CreateDirectory(Path.GetDirectoryName(PathHelper.LicenseFilePath));
            File.WriteAllText(PathHelper.LicenseFilePath, JsonConvert.SerializeObject(licenses.ToList()));
        }

        private static List<LicenseDAL> ReadLicenseFile() => JsonConvert.DeserializeObject<List<LicenseDAL>>(File.ReadAllText(PathHelper.LicenseFilePath));

        /// <summary>
        /// Expects the licence to be marked invalid with the no-licence-for-function code, its
        /// entry to be deleted from the file, and a second identical call to return the same
        /// object.
        /// </summary>
        [Fact]
        public void ActivateLicenseV4RefusesAForgedLicenseRemovesItAndCachesTheResult()
        {
            StoreUserAndForgedOfflineLicense();
            var manager = new LicenseManager("client", "secret");

            var license = manager.ActivateLicenseV4(GetType().Assembly, "Product", "Function", MessageVisibility.HideNotLicensedMessage, ErrorActionMessageType.DisableFunction);

            Assert.False(license.IsValid);
            Assert.Equal(LicenseState.Invalid, license.State);
            Assert.Equal((int)LicenseMessageCode.NORLAVAN22026_NoLicenseForFunction, license.ErrorMessage.Code);
            Assert.DoesNotContain(ReadLicenseFile(), l => l.ProductIdentifier == Product);
            Assert.Same(license, manager.ActivateLicenseV4(GetType().Assembly, "Product", "Function", MessageVisibility.HideNotLicensedMessage, ErrorActionMessageType.DisableFunction));
        }

        [Fact]
        public void ActivateAndValidateV3HandsTheNotLicensedMessageToTheErrorHandler()
        {
            StoreUserAndForgedOfflineLicense();
            var messages = new List<LicenseMessage>();

            // The error handler is messages.Add, so the text that would be shown is collected
            // instead.
            var license = new LicenseManager("Module", messages.Add).ActivateAndValidateV3(GetType().Assembly);

            Assert.False(license.IsValid);
            var message = Assert.Single(messages);
            Assert.Equal(22026, message.Code);
            // ToString puts the code with its NORLAVAN prefix and ": " in front of the text.
            Assert.StartsWith("NORLAVAN22026: ", message.ToString());
        }

        [Fact]
        public void LicenseActivationAtTheRefusingServerGivesNoLicense()
        {
            // Carries an access token that has not expired and no refresh token.
            var belderixId = new BelderixId(USER) { AccessToken = new Token("access", DateTime.Now.AddHours(1), TokenType.AccessToken) };
            var computerInformation = new ComputerInformationStorage().ReadComputerInformation();
            // The licence request is built from this assembly's product and version attributes.
            var license = LicenseFactory.CreateBasedOnAssemblyInformation(GetType().Assembly);

            var result = new LicenseActivationController().ActivateLicense(license, belderixId, computerInformation);

            // The request itself succeeds; the refusal arrives as message 22014 with state
            // NoLicense and no expiry date.
            Assert.Equal(RequestState.Success, result.State);
            Assert.Equal(22014, result.Message.Code);
            Assert.Equal(LicenseState.NoLicense, result.License.State);
            Assert.Null(result.License.ExpirationDate);
            Assert.False(result.License.CheckGenuineness(belderixId, computerInformation));
            // The server keeps every request by path with its fields; Last picks this test's
            // activation.
            var request = fixture.Server.ReceivedRequests.Last(r => r.Key.EndsWith("register/v4/licenseactivation"));
            Assert.Equal(Product, request.Value["ProductIdentifier"]);
            // The version field holds "1", which is checked as it was sent.
            Assert.Equal("1", request.Value["ProductVersion"]);
            Assert.Equal(computerInformation.ComputerIdentifier, request.Value["ComputerIdentifier"]);
        }

        /// <summary>
        /// Records the invalid-credentials flag for every prompt; it fills in the credentials and
        /// confirms the first time, and returns false, which is a cancel, from then on.
        /// </summary>
        private sealed class AnsweringLogin : IAuthenticationInteractions
        {
            public List<bool> Prompts { get; } = new List<bool>();

            public bool ShowLogin(Credentials credentials, bool invalidCredentialsNotification = false)
            {
                Prompts.Add(invalidCredentialsNotification);
                if (Prompts.Count > 1)
                {
                    return false;
                }
                credentials.UserName = USER;
                credentials.Password = new SecureString();
                // A one-character password, enough for a login request to be sent.
                credentials.Password.AppendChar('x');
                return true;
            }
        }

        [Fact]
        public void RefusedRefreshTokenAndLoginAskAgainUntilTheUserCancels()
        {
            // Holds a refresh token but no access token, with the licence-activation scope.
            var belderixId = new BelderixId(USER)
            {
                RefreshToken = new Token("refresh", DateTime.Now.AddDays(1), TokenType.RefreshToken),
                Scopes = new List<Scope> { new Scope(TokenScope.LicenseActivate) }
            };
            var login = new AnsweringLogin();

            var result = new AuthenticationController("client", "secret").AuthenticateWithInteractions(new[] { TokenScope.LicenseActivate }, login, belderixId);

            // The refused refresh leads to a first prompt without the notification; the refused
            // login leads to a second prompt with it, and that prompt is cancelled.
            Assert.Equal(AuthenticationState.Cancelled, result.State);
            Assert.Equal(new[] { false, true }, login.Prompts);
            var paths = fixture.Server.ReceivedRequests.Select(r => r.Key).ToList();
            Assert.Contains(paths, p => p.EndsWith("authentication/v1/refreshtoken"));
            // The authorize request carries the user name the prompt filled in.
            Assert.Equal(USER, fixture.Server.ReceivedRequests.Last(r => r.Key.EndsWith("authentication/v1/authorize")).Value["UserName"]);
        }

        [Fact]
        public void GenuinenessAndExpiryDecideTheLicenseState()
        {
            var belderixId = new BelderixId(USER);
            var computerInformation = new ComputerInformationStorage().ReadComputerInformation();
            // Every licence made here has the same unsigned signature, so only the expiry date
            // varies.
            License NewLicense(DateTime? expiration) => new License { ProductIdentifier = Product, ProductVersionString = "1.0", UserName = USER, ExpirationDate = expiration, Signature = Convert.ToBase64String(new byte[256]) };

            var forged = NewLicense(DateTime.Now.AddDays(3));
            Assert.False(forged.CheckGenuineness(belderixId, computerInformation));
            // Invalid, and with three days left there is still no expiry warning, because the
            // licence is invalid.
            Assert.Equal(LicenseState.Invalid, forged.State);
            Assert.False(forged.ShowExpirationWarning);

            var expired = NewLicense(DateTime.Now.AddDays(-1));
            expired.CheckGenuineness(belderixId, computerInformation);
            // Although the signature is also bad, a date in the past makes the state Expired.
            Assert.Equal(LicenseState.Expired, expired.State);

            var withoutDate = NewLicense(null);
            withoutDate.CheckGenuineness(null, computerInformation);
            // No expiry date and no identity give NoLicense.
            Assert.Equal(LicenseState.NoLicense, withoutDate.State);
            // The extra minute keeps the remaining time above three whole days while the test
            // runs, so the text shows 3.
            Assert.Equal("3 " + Resources.Days, NewLicense(DateTime.Now.AddDays(3).AddMinutes(1)).TimeLeftString);
        }

        [Fact]
        public void LicenseFileGivesTheNewestMatchingLicenseAndDropsLongExpiredOnes()
        {
            // The entries are: a, product P expiring in 5 days; b, "All", 9 days; c, another user;
            // d, product Q, 8 days past.
            WriteLicenseFile(
                new LicenseDAL { UserName = USER, ProductIdentifier = "P", ProductVersion = "2.0", Type = LicenseType.ABO, ExpirationDate = DateTime.Now.AddDays(5), Signature = "a" },
                new LicenseDAL { UserName = USER, ProductIdentifier = "All", ProductVersion = "2.1", Type = LicenseType.FLEX, ExpirationDate = DateTime.Now.AddDays(9), Signature = "b" },
                new LicenseDAL { UserName = "other@example.com", ProductIdentifier = "P", ProductVersion = "2.0", Type = LicenseType.ABO, ExpirationDate = DateTime.Now.AddDays(20), Signature = "c" },
                new LicenseDAL { UserName = USER, ProductIdentifier = "Q", ProductVersion = "2.0", Type = LicenseType.ABO, ExpirationDate = DateTime.Now.AddDays(-8), Signature = "d" });
            var storage = new FileLicenseStorage();

            // The result is b rather than a: the "All" entry also matches P, and it runs longer.
            var read = storage.ReadLicense(new License { ProductIdentifier = "P", ProductVersionString = "2.5.0.0", UserName = USER });

            Assert.Equal("b", read.Signature);
            // The requested version is kept on the result, and the state is left Unvalidated for a
            // later check.
            Assert.Equal("2.5.0.0", read.ProductVersionString);
            Assert.Equal(LicenseState.Unvalidated, read.State);
            // With a limit of 7 days only d goes, because it expired 8 days ago; the other user's
            // entry stays.
            storage.RemoveExpiredLicenses(7);
            Assert.Equal(new[] { "a", "b", "c" }, ReadLicenseFile().Select(l => l.Signature));
            // Once Q's only entry is gone, reading it gives NoLicense.
            Assert.Equal(LicenseState.NoLicense, storage.ReadLicense(new License { ProductIdentifier = "Q", ProductVersionString = "3.0", UserName = USER }).State);
        }

        [Fact]
        public void StoredIdentityAndComputerInformationComeBackInANewSession()
        {
            var belderixId = new BelderixId(USER) { IsVerified = true, Scopes = new List<Scope> { new Scope(TokenScope.Login) } };
            // Saved under the key "stored"; the new storage objects below read and remove that
            // same entry.
            new AuthenticationStorage("stored").SaveBelderixId(belderixId);
            var first = new ComputerInformationStorage().ReadComputerInformation();

            var read = new AuthenticationStorage("stored").ReadBelderixId();
            var second = new ComputerInformationStorage().ReadComputerInformation();

            Assert.Equal(USER, read.Name);
            Assert.True(read.IsVerified);
            Assert.True(read.HasScope(TokenScope.Login));
            // The computer identifier is the same on a second read, so it is kept between sessions
            // rather than made anew.
            Assert.Equal(first.ComputerIdentifier, second.ComputerIdentifier);
            Assert.False(string.IsNullOrEmpty(second.HardwareIdentifier));
            // The removal reports success, and after it the read gives null.
            Assert.True(new AuthenticationStorage("stored").RemoveBelderixId());
            Assert.Null(new AuthenticationStorage("stored").ReadBelderixId());
        }

        [Fact]
        public void AnUnchangedTokenIsStoredAsAReferenceNotAsItsValue()
        {
            // IsChanged false marks the token as already stored elsewhere.
            var token = new Token("access-secret", DateTime.Now.AddHours(1), TokenType.AccessToken) { IsChanged = false };
            Assert.True(new AuthenticationStorage("unchanged").SaveBelderixId(new BelderixId(USER) { AccessToken = token }));

            var stored = File.ReadAllText(PathHelper.GetAuthFilePath("unchanged"));
            Assert.DoesNotContain("access-secret", stored);
            // The auth file named by the key holds a reference to the credential manager, not the
            // token's value.
            Assert.Contains("WindowsCredentialManager->", stored);
            Assert.True(new AuthenticationStorage("unchanged").RemoveBelderixId());
        }

        [Fact]
        public void MessagesTakeTheirTextFromTheCodeUnlessGivenOne()
        {
            var expired = new LicenseMessage(LicenseMessageCode.NORLAVAN22007_LicenseExpired, LicenseMessageTyp.Error);
            var custom = new LicenseMessage(22004, "3 Days left", LicenseMessageTyp.Warning);

            // Built from a code alone, the message takes its text and summary from the resources.
            Assert.Equal(Resources.ErrorCode_NORLAVAN22007, expired.Text);
            Assert.Equal(Resources.SummaryActivationError, expired.Summary);
            // With a text of its own, ToString gives the prefixed code, ": " and that text.
            Assert.Equal("NORLAVAN22004: 3 Days left", custom.ToString());
            Assert.Equal(string.Empty, new LicenseMessage().Text);
        }

        [Fact]
        public void ActivationLoopRunsAgainForAForcedLoginOrARetryAndStopsOnCancelOrAtTheLimit()
        {
            var forced = new LicenseActivation();
            // Reset comes before each pass, as the loop below also does.
            forced.Reset();
            forced.ForceLogin = true;
            // A forced login runs the loop again, and after that pass it is no longer the first
            // iteration.
            Assert.True(forced.Iterate());
            Assert.False(forced.IsFirstIteration);
            forced.Reset();
            forced.AuthenticationState = AuthenticationState.Success;
            // After a Reset, a successful authentication with no forced login ends the loop.
            Assert.False(forced.Iterate());

            var retried = new LicenseActivation();
            // Retries 1 to MAXITERATIONS - 1 each go round again; the retry numbered MAXITERATIONS
            // stops the loop and is flagged as exceeding it.
            for (int pass = 1; pass < LicenseActivation.MAXITERATIONS; pass++)
            {
                retried.Reset();
                retried.IncrementRetryCounter();
                Assert.True(retried.Iterate());
            }
            retried.Reset();
            retried.IncrementRetryCounter();
            Assert.False(retried.Iterate());
            Assert.True(retried.IterationMaxExceeded);

            var canceled = new LicenseActivation();
            canceled.Reset();
            canceled.IncrementRetryCounter();
            canceled.CanceledByUser = true;
            // Cancelling stops even with a retry requested, and it does not count as exceeding the
            // limit.
            Assert.False(canceled.Iterate());
            Assert.False(canceled.IterationMaxExceeded);
        }

        [Fact]
        public void ErrorMessageButtonsOfferRetryOnlyUpToTheLimit()
        {
            // An error view with retry and quit buttons; only the retry counter changes between
            // cases.
            InformationViewModel Error(int retryCounter) => new InformationViewModel("t", "s", "summary", "message", 22006, LicenseType.ABO, InformationViewMode.Error, MessageButtons.RetryQuit, retryCounter, true, true);

            // Below the limit the left button is Retry and the right one quits the application.
            Assert.Equal(Resources.RetryButton, Error(0).LeftButtonText);
            Assert.Equal(Resources.ExitAppButton, Error(0).RightButtonText);
            // At MAXRETRIES the retry button is hidden, and quitting is still offered on the
            // right.
            Assert.False(Error(InformationViewModel.MAXRETRIES).ShowLeftButton);
            Assert.Equal(Resources.ExitAppButton, Error(InformationViewModel.MAXRETRIES).RightButtonText);
        }
    }
}
