using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Authentication.Controllers;
using BELDERIX.API.Licensing.Authentication.Enums;
using BELDERIX.API.Licensing.Authentication.Extensions;
using BELDERIX.API.Licensing.Authentication.Storage;
using BELDERIX.API.Licensing.Enums;
using BELDERIX.API.Licensing.Activation;
using BELDERIX.API.Licensing.Activation.Enums;
using BELDERIX.API.Licensing.Storage.File;
using BELDERIX.API.Licensing.Identification.Storage;
using BELDERIX.API.Licensing.Logging;
using BELDERIX.API.Licensing.Messages;
using BELDERIX.API.Licensing.Messages.Enums;
using BELDERIX.API.Licensing.Properties;
using System.Runtime.CompilerServices;

namespace BELDERIX.API.Licensing
{
    /// <summary>
    ///     Manages the activation of product licenses.
    /// </summary>
    public sealed class LicenseManager
    {
        /// <summary>
        ///     The client ID of the software component.
        /// </summary>
        private string clientId;

        /// <summary>
        ///     The secret that is used to authenticate the software component.
        /// </summary>
        private string clientSecret;

        /// <summary>
        ///     The license cache.
        /// </summary>
        private Dictionary<string, License> licenseCache = new Dictionary<string, License>();

        /// <summary>
        ///     List of timers that trigger an event if a license expires.
        /// </summary>
        private List<Timer> expirationTimers = new List<Timer>();

        /// <summary>
        ///     True, if the user canceled the authentication at least once.
        /// </summary>
        private bool loginCanceledByUser = false;

        /// <summary>
        ///     The license file storage.
        /// </summary>
        private FileLicenseStorage licenseFileStorage;

        /// <summary>
        ///     The custom token storage.
        /// </summary>
        private AuthenticationStorage authenticationStorage;

        /// <summary>
        ///     The storage for information about the computer.
        /// </summary>
        private ComputerInformationStorage computerInformationStorage;

        /// <summary>
        ///     Logger / Database for license activation.
        /// </summary>
        private ActivationLogger activationLogger;

        /// <summary>
        ///     The scope that is requested for retrieving the access token.
        /// </summary>
        private readonly String[] scope = { TokenScope.LicenseActivate, TokenScope.Login };

        /// <summary>
        ///     Module name and error handler of the older call form (<see cref="ActivateAndValidateV3" />).
        /// </summary>
        private readonly string moduleName;
        private readonly Action<LicenseMessage> raiseLicenseError;

        /// <summary>
        ///     Initialize a new instance of <see cref="LicenseManager" />.
        /// </summary>
        public LicenseManager(string clientId, string clientSecret)
        {
            // Values from the application config win over the constructor arguments, but only when
            // both ClientId and ClientSecret are set there. If either one is missing, both
            // constructor arguments are used together, so an id and a secret from different
            // sources are never mixed.
            if (string.IsNullOrEmpty(SettingsFromConfig.Instance.ClientId) ||
                string.IsNullOrEmpty(SettingsFromConfig.Instance.ClientSecret))
            {
                this.clientId = clientId;
                this.clientSecret = clientSecret;
            }
            else
            {
                this.clientId = SettingsFromConfig.Instance.ClientId;
                this.clientSecret = SettingsFromConfig.Instance.ClientSecret;
            }

            // The logger is fetched through GetInstance and is disposed at the end of every
            // uncached activation. A later activation on the same manager therefore writes through
            // whatever GetInstance returns at that point.
            this.activationLogger = ActivationLogger.GetInstance();
            this.licenseFileStorage = new FileLicenseStorage();

            // Expired licenses are purged once per manager, before any activation reads from
            // storage. The argument 7 is passed to storage as is, and its unit and meaning are
            // defined there.
            this.licenseFileStorage.RemoveExpiredLicenses(7);
            // The token storage is keyed by the resolved client id, so it must be created after
            // the config override above has been applied.
            this.authenticationStorage = new AuthenticationStorage(this.clientId);
            this.computerInformationStorage = new ComputerInformationStorage();
        }

        /// <summary>
        ///     Initialize a new instance of <see cref="LicenseManager" /> for the older call form
        ///     <see cref="ActivateAndValidateV3" />. Client id and secret come from the settings.
        /// </summary>
        /// <param name="moduleName">The name of the product used in messages in user's language.</param>
        /// <param name="raiseLicenseError">Receives the message when the product is not licensed.</param>
        public LicenseManager(string moduleName, Action<LicenseMessage> raiseLicenseError)
            : this((string)null, (string)null)
        {
            this.moduleName = moduleName;
            this.raiseLicenseError = raiseLicenseError;
        }

        /// <summary>
        ///     Older call form: activates the license of the assembly's product. The not-licensed
        ///     message is not shown but handed to the error handler of the constructor.
        /// </summary>
        /// <param name="assembly">The assembly that contains information about version and product.</param>
        /// <returns>The license; null if no license information was found.</returns>
        public License ActivateAndValidateV3(Assembly assembly)
        {
            License license = this.ActivateLicenseV4(
                assembly,
                this.moduleName,
                (string message) => this.raiseLicenseError?.Invoke(new LicenseMessage(LicenseMessageCode.NORLAVAN22005_LicenseActivationGeneralError, message, LicenseMessageTyp.Error)),
                () => { },
                MessageVisibility.HideNotLicensedMessage,
                ErrorActionMessageType.InformationOnly);

            if (license?.IsValid != true)
            {
                this.raiseLicenseError?.Invoke(license?.ErrorMessage ?? new LicenseMessage(LicenseMessageCode.NORLAVAN22026_NoLicenseForFunction, LicenseMessageTyp.Error));
            }

            return license;
        }

        /// <summary>
        ///     Activate the license using the assembly information.
        /// </summary>
        /// <param name="assembly">The assembly that contains information about version, product and company.</param>
        /// <param name="translatedProductName">The name of the product used in error message in user's language.</param>
        /// <param name="messageVisibility">Visibility of error messages and notification about expiration and success.</param>
        /// <param name="invalidMessage">Action of the button in the error message.</param>
        /// <returns>The license that was used to activate the software. Is null if no valid license information was found.</returns>
        public License ActivateLicenseV4(
            Assembly assembly,
            string translatedProductName,
            MessageVisibility messageVisibility = MessageVisibility.ShowAll,
            ErrorActionMessageType invalidMessage = ErrorActionMessageType.QuitApplication)
        {
            // Passes an empty function name and no-op handlers. Errors are then only shown in the
            // UI, and license expiry only updates the license state, with no callback to the
            // caller.
            return this.ActivateLicenseV4(assembly, translatedProductName, String.Empty, (string msg) =>
            {
                // default empty raise error  
            }, () =>
            {
                // default empty raise expiration  
            }, messageVisibility, invalidMessage);
        }

        /// <summary>
        ///     Activate the license using the assembly information.
        /// </summary>
        /// <param name="assembly">The assembly that contains information about version, product and company.</param>
        /// <param name="translatedProductName">The name of the product used in error message in user's language.</param>
        /// <param name="raiseLicenseErrorAction">Backup error handler that gets executed, if the UI can't be shown.</param>
        /// <param name="raiseLicenseExpirationAction">Timer trigger event action</param>
        /// <param name="messageVisibility">Visibility of error messages and notification about expiration and success.</param>
        /// <param name="errorActionMessageType">Action of the button in the error message.</param>
        /// <returns>The license that was used to activate the software. Is null if no valid license information was found.</returns>
        public License ActivateLicenseV4(
            Assembly assembly,
            string translatedProductName,
            Action<string> raiseLicenseErrorAction,
            Action raiseLicenseExpirationAction,
            MessageVisibility messageVisibility = MessageVisibility.ShowAll,
            ErrorActionMessageType errorActionMessageType = ErrorActionMessageType.QuitApplication)
        {
            // Forwards with an empty function name. That name only appears in log entries.
            return this.ActivateLicenseV4(assembly, translatedProductName, String.Empty, raiseLicenseErrorAction, raiseLicenseExpirationAction, messageVisibility, errorActionMessageType);
        }

        /// <summary>
        ///     Activate the license using the assembly information.
        /// </summary>
        /// <param name="assembly">The assembly that contains information about version, product and company.</param>
        /// <param name="translatedProductName">The name of the product used in error message in user's language.</param>
        /// <param name="messageVisibility">Visibility of error messages and notification about expiration and success.</param>
        /// <param name="errorActionMessageType">Action of the button in the error message.</param>
        /// <returns>The license that was used to activate the software. Is null if no valid license information was found.</returns>
        public License ActivateLicenseV4(Assembly assembly, string translatedProductName, string translatedFunctionName, MessageVisibility messageVisibility = MessageVisibility.ShowAll, ErrorActionMessageType errorActionMessageType = ErrorActionMessageType.QuitApplication)
        {
            // Keeps the caller's function name for logging but uses no-op error and expiration
            // handlers.
            return this.ActivateLicenseV4(assembly, translatedProductName, translatedFunctionName, (string msg) =>
            {
                // default empty raise error  
            }, () =>
            {
                // default empty raise expiration  
            }, messageVisibility, errorActionMessageType);
        }

        /// <summary>
        ///     Activate the license using the assembly information.
        /// </summary>
        /// <param name="assembly">The assembly that contains information about version, product and company.</param>
        /// <param name="translatedProductName">The name of the product used in error message in user's language.</param>
        /// <param name="raiseLicenseErrorAction">Backup error handler that gets executed, if the UI can't be shown.</param>
        /// <param name="raiseLicenseExpirationAction">Timer trigger event action</param>
        /// <param name="messageVisibility">Visibility of error messages and notification about expiration and success.</param>
        /// <param name="errorActionMessageType">Action of the button in the error message.</param>
        /// <returns>The license that was used to activate the software. Is null if no valid license information was found.</returns>
        public License ActivateLicenseV4(
            Assembly assembly,
            string translatedProductName,
            string translatedFunctionName,
            Action<string> raiseLicenseErrorAction,
            Action raiseLicenseExpirationAction,
            MessageVisibility messageVisibility = MessageVisibility.ShowAll,
            ErrorActionMessageType errorActionMessageType = ErrorActionMessageType.QuitApplication)
        {
            // The license built from the assembly is used only as a lookup key and template. The
            // returned license comes from the cache, storage or the server.
            License license = LicenseFactory.CreateBasedOnAssemblyInformation(assembly);

            License returnLicense;

            // Check if license is in cache.
            if (this.licenseCache.ContainsKey(license.ToStringShort()))
            {
                // Cached entries include invalid licenses too. After one failed activation, the
                // same product is never rechecked for the lifetime of this manager, and only the
                // stored error is shown again.
                returnLicense = this.licenseCache[license.ToStringShort()];
                // A cached invalid license shows its error only with ShowAll. The other visibility
                // modes return the invalid license silently.
                if (!returnLicense.IsValid && messageVisibility == MessageVisibility.ShowAll)
                {
                    LicenseManager.ShowErrorMessageFromCache(returnLicense, translatedProductName, errorActionMessageType);
                }
            }
            else
            {
                // A cache miss runs the full interactive flow. That flow caches its result in
                // FinalizeLicenseActivation.
                returnLicense = this.ActivateLicenseV4(license, translatedProductName, translatedFunctionName, raiseLicenseErrorAction, raiseLicenseExpirationAction, messageVisibility, errorActionMessageType);
            }

            return returnLicense;
        }

        /// <summary>
        /// Activate the license without cache.
        /// </summary>
        /// <param name="newlicense">New license</param>
        /// <param name="translatedProductName">The name of the product used in error message in user's language.</param>
        /// <param name="raiseLicenseErrorAction">Backup error handler that gets executed, if the UI can't be shown.</param>
        /// <param name="raiseLicenseExpirationAction">Timer trigger event action</param>
        /// <param name="messageVisibility">Visibility of error messages and notification about expiration and success.</param>
        /// <param name="errorActionMessageType">Action of the button in the error message.</param>
        /// <returns>The license that was used to activate the software. Is null if no valid license information was found.</returns>
        private License ActivateLicenseV4(
            License newlicense,
            string translatedProductName,
            string translatedFunctionName,
            Action<string> raiseLicenseErrorAction,
            Action raiseLicenseExpirationAction,
            MessageVisibility messageVisibility = MessageVisibility.ShowAll,
            ErrorActionMessageType errorActionMessageType = ErrorActionMessageType.QuitApplication)
        {
            // Dependencies.
            LicenseInteractionsUI licenseInteractions = new LicenseInteractionsUI(translatedProductName, errorActionMessageType);

            // Initial Data.
            LicenseActivation licenseActivation = new LicenseActivation();

            // Any exception, including one thrown by the UI or the storage, ends up as one general
            // error message, a log entry and the backup error handler. The method then returns the
            // license in whatever state it had reached, which may be null.
            try
            {
                licenseActivation.BelderixId = this.authenticationStorage.ReadBelderixId();
                // UserName has to be set before ReadLicense, because the stored license looked up
                // there depends on the user. It stays empty when no Belderix id is stored.
                newlicense.UserName = licenseActivation.BelderixId?.Name ?? string.Empty;

                licenseActivation.LicenseStringShort = newlicense.ToStringShort();
                licenseActivation.ComputerInformation = this.computerInformationStorage.ReadComputerInformation();
                licenseActivation.License = this.licenseFileStorage.ReadLicense(newlicense);
                // A license counts as new when storage returned it in a state other than
                // Unvalidated or Valid. ShowMessagesValidLicense uses this flag to decide
                // whether to show a success message.
                licenseActivation.IsNewLicense = licenseActivation.License.State != LicenseState.Unvalidated && licenseActivation.License.State != LicenseState.Valid;

                // This must be called after reading the BelderixId, the ComputerInformation, and the license.
                licenseActivation.License.CheckGenuineness(licenseActivation.BelderixId, licenseActivation.ComputerInformation);

                // Each pass may authenticate, re-read the license, activate online and show
                // messages. Iterate() decides whether another pass runs, for example after a
                // retry, a forced login or a cleared refresh token.
                do
                {
                    // Reset clears per-pass state before the checks below read it. Flags that must
                    // carry across passes, such as ForceLogin, are used by AuthenticationRequired.
                    licenseActivation.Reset();

                    // Only authenticate the first time on a offline license.
                    if (this.AuthenticationRequired(licenseActivation, !licenseActivation.License.IsOfflineLicense || !licenseActivation.IsFirstIteration) && !this.loginCanceledByUser)
                    {
                        // Authenticate and retrieve custom access token.
                        licenseActivation = this.Authenticate(licenseActivation, licenseInteractions, true);

                        // Save information if the user is shown that he can cancel the authentication.
                        this.loginCanceledByUser = licenseActivation.CanceledByUser;
                    }

                    // Re-read license if different user than before.
                    if (licenseActivation.UserChanged)
                    {
                        // A different user means a different stored license. The license read for
                        // the previous user must be replaced and its genuineness checked again.
                        newlicense.UserName = licenseActivation.BelderixId?.Name ?? string.Empty;

                        licenseActivation.License = this.licenseFileStorage.ReadLicense(newlicense);

                        // This must be called after reading the BelderixId and the license.
                        licenseActivation.License.CheckGenuineness(licenseActivation.BelderixId, licenseActivation.ComputerInformation);
                    }

                    // A stale refresh token that fails with a network or unknown error would fail
                    // the same way on every retry. It is dropped and a fresh login is forced, and
                    // messages and activation are skipped for this pass.
                    if (IsRefreshTokenError(licenseActivation, messageVisibility))
                    {
                        HandleRefreshTokenError(licenseActivation);

                        // Go to next iteration.
                        continue;
                    }

                    // Online activation runs only with a valid access token and a finished or
                    // not-started authentication, so it is never attempted with credentials known
                    // to be bad.
                    if (licenseActivation.License.ActivationRequired && !this.AuthenticationRequired(licenseActivation, true))
                    {
                        licenseActivation = this.ActivateLicense(licenseActivation);
                    }

                    // Show messages.
                    licenseActivation = ShowMessages(licenseActivation, licenseInteractions, messageVisibility);

                    // This runs every pass after the result messages. A message with code 22001
                    // from authentication is shown as information whether or not the license is
                    // valid.
                    this.ShowCustomAuthenticationMessage(licenseActivation, licenseInteractions);
                }
                while (licenseActivation.Iterate());

                // The loop ended because the pass limit was reached, not because of success or
                // cancellation. This is reported as a general activation error.
                if (licenseActivation.IterationMaxExceeded)
                {
                    ShowIterationExceededMessage(licenseActivation, licenseInteractions);
                }

                // The license is saved only after the loop has finished, so a valid result is
                // written once and an invalid one removes the stored copy.
                SaveLicense(licenseActivation, licenseInteractions);
                // Cleanup needs the final user and computer, so it runs after the save.
                CleanUpProductLicenseStorage(licenseActivation);
            }
            catch (Exception ex)
            {
                // Each part of the error context is null-safe, because the exception may have been
                // thrown before the license or the Belderix id was set.
                licenseInteractions?.ShowError(
                    new LicenseMessage(LicenseMessageCode.NORLAVAN22005_LicenseActivationGeneralError, LicenseMessageTyp.Error),
                    licenseActivation?.License?.Type ?? default(LicenseType));

                this.activationLogger.WriteError(licenseActivation?.BelderixId?.Name, licenseActivation?.License?.ProductIdentifier, translatedFunctionName, licenseActivation?.License?.ProductVersionString, $"Message: {ex.Message}");

                raiseLicenseErrorAction?.Invoke($"BELDERIX Licensing: {ex}");
            }
            finally
            {
                // The window is closed and the result cached even after an exception, so a failed
                // activation is also cached and is not retried on the next call.
                licenseInteractions?.CloseWindow();

                // Release resources.
                this.FinalizeLicenseActivation(licenseActivation, translatedFunctionName, raiseLicenseExpirationAction);
            }

            // This disposal runs after finally, so it is skipped only if finally itself throws.
            this.activationLogger?.Dispose();
            return licenseActivation?.License;
        }

        /// <summary>
        ///     Finishing license activation.
        /// </summary>
        /// <param name="licenseActivation"></param>
        /// <param name="raiseLicenseExpirationAction"></param>
        private void FinalizeLicenseActivation(LicenseActivation licenseActivation, string translatedFunctionName, Action raiseLicenseExpirationAction)
        {
            // When activation failed before a license was read, nothing is logged or cached, so
            // the next call tries again.
            if (licenseActivation?.License == null)
            {
                return;
            }

            if (licenseActivation.License.IsValid)
            {
                this.activationLogger.WriteInformation(licenseActivation.BelderixId?.Name, licenseActivation.License.ProductIdentifier, translatedFunctionName, licenseActivation.License.ProductVersionString, $"Valid license");

                // A timer is added only when the entry is new in the cache, so repeated
                // activations never stack timers for the same license.
                if (this.AddLicenseToCache(licenseActivation) && licenseActivation.License.EnableExpirationTimer)
                {
                    this.AddExpirationTimer(licenseActivation.License, raiseLicenseExpirationAction);
                }
            }
            else
            {
                this.activationLogger.WriteError(licenseActivation.BelderixId?.Name, licenseActivation.License.ProductIdentifier, translatedFunctionName, licenseActivation.License.ProductVersionString, $"No license: {licenseActivation.License.State}");

                // Invalid results are cached on purpose, so later calls show the stored error
                // without contacting the server again.
                this.AddLicenseToCache(licenseActivation);
            }
        }

        /// <summary>
        ///     Handles the refresh token error by forcing a login
        ///     and clearing the invalid refresh token.
        /// </summary>
        /// <param name="licenseActivation">Current license activation state containing belderix credentials</param>
        private void HandleRefreshTokenError(LicenseActivation licenseActivation)
        {
            // The refresh token is cleared on the in-memory identity only. The next pass sees no
            // refresh token and goes through a full interactive login.
            licenseActivation.ForceLogin = true;
            licenseActivation.BelderixId.RefreshToken = null;
        }

        /// <summary>
        /// Determines if the current error is related to an invalid refresh token
        /// that cannot be resolved through retry.
        /// </summary>
        /// <remarks>
        /// A refresh token error occurs when:
        /// 1. An access token is missing
        /// 2. A refresh token exists
        /// 3. The authentication fails with either NetworkError or UnknownError
        /// 4. The license is not valid or not-licensed messages are not hidden
        /// </remarks>
        /// <param name="licenseActivation">Current license activation state and credentials</param>
        /// <returns>True if the error is related to a non-recoverable refresh token issue; otherwise, false</returns>
        private bool IsRefreshTokenError(LicenseActivation licenseActivation, MessageVisibility messageVisibility)
        {
            // License has no belderix credentials assigned
            if (licenseActivation.BelderixId == null)
            {
                return false;
            }

            // Access token exists and is valid (no need for refresh token)
            if (licenseActivation.BelderixId.AccessToken.IsValid() || !licenseActivation.BelderixId.RefreshToken.IsValid())
            {
                return false;
            }

            // Authentication error is either a network error or an unknown error
            if (licenseActivation.AuthenticationState != AuthenticationState.NetworkError &&
                licenseActivation.AuthenticationState != AuthenticationState.UnknownError)
            {
                return false;
            }

            // Valid license and the message visibility is set to not show not licensed messages.
            if (licenseActivation.License.IsValid && messageVisibility == MessageVisibility.HideNotLicensedMessage)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Saves the license if it is valid otherwise removes the license from storage.
        /// </summary>
        /// <param name="licenseActivation">Current license activation state and the license to save.</param>
        /// <param name="licenseInteractions">Provides functions to interact with the user.</param>
        private void SaveLicense(LicenseActivation licenseActivation, ILicenseInteractions licenseInteractions)
        {
            if (licenseActivation.License.IsValid)
            {
                // Recording the warning date before writing means it is saved in the same write.
                if (licenseActivation.ActivationWarningShown)
                {
                    licenseActivation.License.UpdateActivationWarningDate();
                }

                // A failed write keeps the license valid for this session. The user only gets a
                // warning.
                if (!this.licenseFileStorage.WriteLicense(licenseActivation.License))
                {
                    ShowWarning(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22017_WriteLicenseWarning, Resources.ErrorCode_NORLAVAN22017);
                }
            }
            else
            {
                // An invalid result deletes any earlier stored copy, so an expired or revoked
                // license is not read again next time.
                this.licenseFileStorage.RemoveLicense(licenseActivation.License);
            }
        }

        /// <summary>
        ///     Removes licenses of the product which don't belong to the Belderix user or the computer.
        /// </summary>
        /// <param name="licenseActivation"></param>
        private void CleanUpProductLicenseStorage(LicenseActivation licenseActivation)
        {
            // Without a named user there is no owner to compare with, so cleanup is skipped rather
            // than risk removing every license of the product.
            if (licenseActivation.BelderixId != null && !String.IsNullOrEmpty(licenseActivation.BelderixId.Name))
            {
                this.licenseFileStorage.CleanupLicensesOfProduct(
                    licenseActivation.License.ProductIdentifier,
                    licenseActivation.License.ProductMajorVersion,
                    licenseActivation.BelderixId,
                    licenseActivation.ComputerInformation);
            }
        }

        /// <summary>
        ///     Saves the current license in the license cache to avoid unnecessary checks during application runtime.
        /// </summary>
        /// <param name="licenseActivation">Current license activation state with the license to save.</param>
        /// <returns>True if the current license should be added to the cache, false if not.</returns>
        private bool AddLicenseToCache(LicenseActivation licenseActivation)
        {
            // Add license to cache.
            if (!this.licenseCache.ContainsKey(licenseActivation.LicenseStringShort))
            {
                // The first result per key wins. Later activations with the same key never replace
                // it.
                this.licenseCache.Add(licenseActivation.LicenseStringShort, licenseActivation.License);
                return true;
            }

            return false;
        }

        private void AddExpirationTimer(License license, Action raiseLicenseExpirationAction)
        {
            // UpdateState runs before the callback, so the handler sees the license already marked
            // with its new state.
            Action expirationAction = () =>
            {
                license.UpdateState();
                raiseLicenseExpirationAction?.Invoke();
            };

            // The delay is at least 10000 ms. For example, 500 ms left, or a value already
            // negative, gives a 10 s delay. This also keeps a negative due time out of Timer,
            // which rejects any negative value other than -1.
            long dueTime = license.MillisecondsLeft > 10000L ? license.MillisecondsLeft : 10000L;

            // A period of -1 makes the timer fire once. The timer is kept in the list so it stays
            // referenced for as long as the manager lives.
            this.expirationTimers.Add(new Timer((state) => expirationAction(), null, dueTime, -1));
        }

        /// <summary>
        ///     Shows the custom authentication message that could be set for company or product specific messages.
        /// </summary>
        private void ShowCustomAuthenticationMessage(LicenseActivation licenseActivation, ILicenseInteractions licenseInteractions)
        {
            // Only code 22001 counts as a custom message here. Other authentication messages are
            // shown through the error paths in ShowMessages.
            if (licenseActivation.AuthenticationMessage?.Code == 22001)
            {
                licenseInteractions.ShowInfo(licenseActivation.AuthenticationMessage, licenseActivation.License.Type);
            }
        }

        /// <summary>
        ///     Authenticates the user and tries to retrieve the custom access token.
        /// </summary>
        /// <param name="licenseActivation">Current license activation state.</param>
        /// <param name="authenticationInteractions"><see cref="LicenseInteractionsUI" /> to use during authentication.</param>
        /// <param name="showSettingsButton">True to enable the settings button during authentication.</param>
        /// <returns>Updated license activation state.</returns>
        private LicenseActivation Authenticate(LicenseActivation licenseActivation, LicenseInteractionsUI authenticationInteractions, bool showSettingsButton)
        {
            if (licenseActivation.BelderixId == null)
            {
                licenseActivation.BelderixId = new BelderixId();
            }

            string oldname = licenseActivation.BelderixId.Name;
            // The argument 60 is passed unchanged to AuthenticationController, which defines its
            // meaning.
            AuthenticationController authenticationController = new AuthenticationController(this.clientId, this.clientSecret, 60);

            authenticationInteractions.ShowSettingsButton = showSettingsButton;

            AuthenticationResult authenticationResult = authenticationController.AuthenticateWithInteractions(this.scope, authenticationInteractions, licenseActivation.BelderixId);

            if (authenticationResult.State == AuthenticationState.Success)
            {
                // Only a successful login is persisted. A failed or cancelled attempt leaves the
                // stored identity unchanged.
                this.authenticationStorage.SaveBelderixId(authenticationResult.BelderixId);
            }
            else if (authenticationResult.State == AuthenticationState.Cancelled)
            {
                licenseActivation.CanceledByUser = true;
            }

            licenseActivation.AuthenticationState = authenticationResult.State;
            licenseActivation.AuthenticationMessage = authenticationResult.Message;
            // If the result carries no identity, the previous one is kept so later steps always
            // have a non-null BelderixId.
            licenseActivation.BelderixId = authenticationResult.BelderixId ?? licenseActivation.BelderixId;

            // Equals is called on the new name, so it is compared against the name captured before
            // login. A change makes the main loop re-read the license for the new user.
            if (!licenseActivation.BelderixId.Name.Equals(oldname))
            {
                licenseActivation.UserChanged = true;
            }

            return licenseActivation;
        }

        /// <summary>
        ///     Sends a license activation request.
        /// </summary>
        /// <param name="licenseActivation">Current license activation state.</param>
        /// <returns>Updated license activation state.</returns>
        private LicenseActivation ActivateLicense(LicenseActivation licenseActivation)
        {
            LicenseActivationController licenseActivationController = new LicenseActivationController();
            LicenseActivationResult licenseActivationResult = licenseActivationController.ActivateLicense(
                licenseActivation.License,
                licenseActivation.BelderixId,
                licenseActivation.ComputerInformation);

            // The returned license is checked against the same identity and computer as the stored
            // one before it replaces it.
            licenseActivationResult.License.CheckGenuineness(licenseActivation.BelderixId, licenseActivation.ComputerInformation);

            if (licenseActivationResult.State == RequestState.Unauthorized)
            {
                // An unauthorized answer means the access token was rejected. It is removed from
                // storage and a login is forced on the next pass.
                licenseActivation.ForceLogin = true;
                this.authenticationStorage.RemoveToken(licenseActivation.BelderixId, TokenType.AccessToken);
            }

            licenseActivation.LicenseActivationState = licenseActivationResult.State;
            licenseActivation.LicenseActivationMessage = licenseActivationResult.Message;
            licenseActivation.License = licenseActivationResult.License;

            return licenseActivation;
        }

        /// <summary>
        ///     Check if authentication is required.
        /// </summary>
        private bool AuthenticationRequired(LicenseActivation licenseActivation, bool checkToken)
        {
            // A missing identity, a missing name or a forced login always needs authentication,
            // whatever the token state.
            if (licenseActivation.BelderixId == null ||
                String.IsNullOrEmpty(licenseActivation.BelderixId.Name) ||
                licenseActivation.ForceLogin)
            {
                return true;
            }

            // A previous authentication that ended in any state except NotExecuted or Success is
            // treated as still requiring login.
            if (licenseActivation.AuthenticationState != AuthenticationState.NotExecuted &&
                licenseActivation.AuthenticationState != AuthenticationState.Success)
            {
                return true;
            }

            if (checkToken && !licenseActivation.BelderixId.AccessToken.IsValid())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Shows an error message for exceeded license server authentication iterations.
        /// </summary>
        /// <param name="licenseActivation">Current license activation state.</param>
        /// <param name="licenseInteractions"><see cref="ILicenseInteractions" /> to use for user interaction.</param>
        private void ShowIterationExceededMessage(LicenseActivation licenseActivation, ILicenseInteractions licenseInteractions)
        {
            this.ShowError(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22005_LicenseActivationGeneralError);
        }

        /// <summary>
        ///     Shows all messages related to authentication and maintenance errors.
        /// </summary>
        /// <param name="licenseActivation">Current license activation state.</param>
        /// <param name="licenseInteractions"><see cref="ILicenseInteractions" /> to use for user interaction.</param>
        /// <param name="messageVisibility">Shows or hides specific messages from the user.</param>
        /// <returns>Updated license activation state.</returns>
        private LicenseActivation ShowMessages(LicenseActivation licenseActivation, ILicenseInteractions licenseInteractions, MessageVisibility messageVisibility)
        {
            License license = licenseActivation.License;

            // Show messages in successful case is not allowed.
            bool showMessages = messageVisibility == MessageVisibility.ShowAll ||
                                messageVisibility == MessageVisibility.ShowNotLicensedMessageOnce;

            // The order of the branches sets priority: a licensed state first, then cancellation,
            // then network errors, unknown errors and finally specific server answers. Only the
            // first matching message is shown.
            if (license.State == LicenseState.Valid)
            {
                return ShowMessagesValidLicense(licenseActivation, licenseInteractions);
            }
            else if (licenseActivation.AuthenticationState == AuthenticationState.Cancelled || this.loginCanceledByUser)
            {
                return this.ShowError(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22019_LoginCanceledByUser);
            }
            else if (licenseActivation.AuthenticationState == AuthenticationState.NetworkError)
            {
                return this.ShowErrorRetry(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22015_LoginNetworkError);
            }
            else if (licenseActivation.LicenseActivationState == RequestState.NetworkError)
            {
                return this.ShowErrorRetry(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22006_LicenseActivationNetworkError);
            }
            else if (licenseActivation.AuthenticationState == AuthenticationState.UnknownError)
            {
                return this.ShowErrorRetry(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22016_LoginError);
            }
            else if (licenseActivation.LicenseActivationState == RequestState.UnknownError)
            {
                return this.ShowErrorRetry(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22005_LicenseActivationGeneralError);
            }
            else if (licenseActivation.LicenseActivationState == RequestState.Unauthorized && !licenseActivation.IsFirstIteration)
            {
                return this.ShowError(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22005_LicenseActivationGeneralError);
            }
            else if (license.State == LicenseState.Expired && license.IsOfflineLicense)
            {
                return this.ShowError(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22007_LicenseExpired);
            }
            else if (licenseActivation.LicenseActivationState == RequestState.Success && licenseActivation.LicenseActivationMessage?.Code == 22018)
            {
                return this.ShowError(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22018_InsufficientToken);
            }
            else if (licenseActivation.LicenseActivationState != RequestState.Unauthorized || !licenseActivation.IsFirstIteration)
            {
                licenseActivation = SetMessageNotLicensed(licenseInteractions, licenseActivation);

                if (showMessages)
                {
                    licenseInteractions.ShowError(licenseActivation.License.ErrorMessage, licenseActivation.License.Type);
                }
            }

            return licenseActivation;
        }

        /// <summary>
        ///     Shows messages when a valid license was found in activation.
        /// </summary>
        /// <param name="licenseActivation">Current license activation state.</param>
        /// <param name="licenseInteractions"><see cref="ILicenseInteractions" /> to use for user interaction.</param>
        /// <returns>Updated license activation state.</returns>
        private LicenseActivation ShowMessagesValidLicense(LicenseActivation licenseActivation, ILicenseInteractions licenseInteractions)
        {
            License license = licenseActivation.License;

            // Movable warning message should be shown.
            if (licenseActivation.LicenseActivationMessage?.Code == 22001)
            {
                licenseInteractions.ShowSuccessSelfClose(licenseActivation.LicenseActivationMessage, licenseActivation.License.Type);

                return licenseActivation;
            }

            // No movable warning message or hanging messages from the license activation response should be shown.
            if (!license.ShowExpirationWarning && licenseActivation.IsNewLicense)
            {
                LicenseMessage licenseMessage = new LicenseMessage(LicenseMessageCode.NORLAVAN22012_LicenseValid, LicenseMessageTyp.Success);
                licenseInteractions.ShowSuccessSelfClose(licenseMessage, license.Type);

                return licenseActivation;
            }
            else if (license.ShowExpirationWarning)
            {
                // The flag makes SaveLicense store the warning date.
                licenseActivation.ActivationWarningShown = true;

                // Offline license or only the authentication failed.
                if (license.IsOfflineLicense)
                {
                    string messageContentText = string.Format(Resources.ErrorCode_NORLAVAN22004, license.TimeLeftString);
                    return ShowWarning(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22004_FileLicenseShortBeforeExpiration, messageContentText);
                }
                else if (licenseActivation.AuthenticationState == AuthenticationState.NetworkError || licenseActivation.LicenseActivationState == RequestState.NetworkError)
                {
                    string messageContentText = string.Format(Resources.ErrorCode_NORLAVAN22011, license.TimeLeftString);
                    return ShowWarningRetry(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22011_LicenseReactivationNetworkWarning, messageContentText);
                }
                else if (licenseActivation.AuthenticationState == AuthenticationState.UnknownError || licenseActivation.LicenseActivationState == RequestState.UnknownError)
                {
                    string messageContentText = string.Format(Resources.ErrorCode_NORLAVAN22009, license.TimeLeftString);
                    return ShowWarningRetry(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22009_LicenseReactivationGeneralWarning, messageContentText);
                }
                else if (licenseActivation.LicenseActivationState == RequestState.Unauthorized && !licenseActivation.IsFirstIteration)
                {
                    string messageContentText = string.Format(Resources.ErrorCode_NORLAVAN22009, license.TimeLeftString);
                    return ShowWarning(licenseActivation, licenseInteractions, LicenseMessageCode.NORLAVAN22009_LicenseReactivationGeneralWarning, messageContentText);
                }
                else if (licenseActivation.LicenseActivationState == RequestState.Success && licenseActivation.IsNewLicense)
                {
                    LicenseMessage licenseMessage = new LicenseMessage(LicenseMessageCode.NORLAVAN22012_LicenseValid, LicenseMessageTyp.Success);
                    licenseInteractions.ShowSuccessSelfClose(licenseMessage, license.Type);
                }
            }

            return licenseActivation;
        }

        /// <summary>
        /// Displays an error message to the user with the specified error code.
        /// </summary>
        /// <param name="licenseActivation">Contains the current license activation state and information</param>
        /// <param name="licenseInteractions">Provides methods to interact with the user through UI elements</param>
        /// <param name="licenseMessageCode">The specific error code that identifies the license message to display</param>
        /// <returns>The updated license activation information</returns>
        private LicenseActivation ShowError(LicenseActivation licenseActivation, ILicenseInteractions licenseInteractions, LicenseMessageCode licenseMessageCode)
        {
            LicenseMessage licenseMessage = new LicenseMessage(licenseMessageCode, LicenseMessageTyp.Error);
            licenseActivation.License.ErrorMessage = licenseMessage;
            licenseInteractions.ShowError(licenseMessage, licenseActivation.License.Type);

            return licenseActivation;
        }

        /// <summary>
        /// Displays an error message to the user with the specified error code and provides an option to retry the failed operation.
        /// </summary>
        /// <param name="licenseActivation">Contains the current license activation state and information</param>
        /// <param name="licenseInteractions">Provides methods to interact with the user through UI elements</param>
        /// <param name="licenseMessageCode">The specific error code that identifies the license message to display</param>
        /// <returns>The updated license activation information</returns>
        private LicenseActivation ShowErrorRetry(LicenseActivation licenseActivation, ILicenseInteractions licenseInteractions, LicenseMessageCode licenseMessageCode)
        {
            LicenseMessage licenseMessage = new LicenseMessage(licenseMessageCode, LicenseMessageTyp.Error);
            licenseActivation.License.ErrorMessage = licenseMessage;
            // CanceledByUser is set whenever the user declines the retry. The retry counter is
            // passed before it is incremented, so the first prompt sees the count before this
            // attempt.
            licenseActivation.CanceledByUser = !licenseInteractions.ShowErrorRetry(licenseMessage, licenseActivation.License.Type, licenseActivation.RetryCounter);
            licenseActivation.IncrementRetryCounter();

            return licenseActivation;
        }

        private LicenseActivation ShowWarning(LicenseActivation licenseActivation, ILicenseInteractions licenseInteractions, LicenseMessageCode licenseMessageCode, string messageText)
        {
            LicenseMessage licenseMessage = new LicenseMessage(licenseMessageCode, messageText, LicenseMessageTyp.Warning);
            licenseInteractions.ShowWarning(licenseMessage, licenseActivation.License.Type);

            return licenseActivation;
        }

        private LicenseActivation ShowWarningRetry(LicenseActivation licenseActivation, ILicenseInteractions licenseInteractions, LicenseMessageCode licenseMessageCode, string messageText)
        {
            LicenseMessage licenseMessage = new LicenseMessage(licenseMessageCode, messageText, LicenseMessageTyp.Warning);
            licenseActivation.CanceledByUser = !licenseInteractions.ShowWarningRetry(licenseMessage, licenseActivation.License.Type, licenseActivation.RetryCounter);
            licenseActivation.IncrementRetryCounter();

            return licenseActivation;
        }

        /// <summary>
        /// Sets the error message of the license when the software is not licensed.
        /// </summary>
        /// <param name="licenseInteractions"></param>
        /// <param name="licenseActivation"></param>
        /// <returns></returns>
        private static LicenseActivation SetMessageNotLicensed(ILicenseInteractions licenseInteractions, LicenseActivation licenseActivation)
        {
            // set licenseActivation error
            if (licenseActivation.LicenseActivationMessage?.Code == 22001)
            {
                licenseActivation.License.ErrorMessage = licenseActivation.LicenseActivationMessage;
                return licenseActivation;
            }
            // When there is no server code, or the code is 22012 (a success code), the generic
            // no-license-for-function error is used instead.
            if (licenseActivation.LicenseActivationMessage?.Code is null or 22012)
            {
                LicenseMessage licenseMessage1 = new LicenseMessage(LicenseMessageCode.NORLAVAN22026_NoLicenseForFunction, LicenseMessageTyp.Error);
                licenseActivation.License.ErrorMessage = licenseMessage1;
                return licenseActivation;
            }
            // Any other server code is cast straight to LicenseMessageCode, so the server codes
            // are taken to match the enum values.
            LicenseMessage licenseMessage = new LicenseMessage((LicenseMessageCode)licenseActivation.LicenseActivationMessage.Code, LicenseMessageTyp.Error);
            licenseActivation.License.ErrorMessage = licenseMessage;

            return licenseActivation;
        }


        /// <summary>
        ///     Shows a message when the license is invalid on cached entries.
        /// </summary>
        private static void ShowErrorMessageFromCache(License license, string translatedProductName, ErrorActionMessageType errorActionMessageType)
        {
            LicenseInteractionsUI licenseInteractions = new LicenseInteractionsUI(translatedProductName, errorActionMessageType);
            // Cached invalid licenses may have no stored message. They then fall back to the
            // generic no-license-for-function error.
            if (license.ErrorMessage?.Code == null)
            {
                LicenseMessage licenseMessage2 = new LicenseMessage(LicenseMessageCode.NORLAVAN22026_NoLicenseForFunction, LicenseMessageTyp.Error);
                licenseInteractions.ShowError(licenseMessage2, license.Type);
            }
            else
            {
                licenseInteractions.ShowError(license.ErrorMessage, license.Type);
            }

            licenseInteractions.CloseWindow();
        }
    }
}
