namespace BELDERIX.IM.CH.Licensing.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELDERIX.IM.CH.Licensing.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activation successful.
        /// </summary>
        public static string ActivationSuccessDialogTitle {
            get {
                return ResourceManager.GetString("ActivationSuccessDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licensee data is saved.
        /// </summary>
        public static string ActivationSuccessLabel {
            get {
                return ResourceManager.GetString("ActivationSuccessLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string CancellationButtonText {
            get {
                return ResourceManager.GetString("CancellationButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear password.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_ClearPasswordButton {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_ClearPasswordButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear password entirety.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_ClearPasswordToolTip {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_ClearPasswordToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear settings.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_ClearSettingsButton {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_ClearSettingsButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear network settings entirety.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_ClearSettingsToolTip {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_ClearSettingsToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete all settings?.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_ConfirmDeleteSettings {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_ConfirmDeleteSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete settings.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_ConfirmDeleteSettingsTitle {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_ConfirmDeleteSettingsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change network settings.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_DialogTitle {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_DialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Domain:.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_DomainServerLabel {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_DomainServerLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Domain by which your credentials are authenticated or machine name of server, to which the authentication request is sent..
        /// </summary>
        public static string ChangeNetworkSettingsDialog_DomainToolTip {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_DomainToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable proxy.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_EnableProxyLabel {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_EnableProxyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information:.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_InformationLabel {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_InformationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server settings.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_LoginSettingsLabel {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_LoginSettingsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password:.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_PasswordLabel {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_PasswordLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password will be stored in registry in plain text..
        /// </summary>
        public static string ChangeNetworkSettingsDialog_PasswordSavedToRegistryWarning {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_PasswordSavedToRegistryWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password will be validated for authenticated connections. The password will just be saved to registry. Saved password will be removed from entry field. Make sure to use the button Clear password before saving the password&apos;s change..
        /// </summary>
        public static string ChangeNetworkSettingsDialog_PasswordToolTip {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_PasswordToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port:.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_PortLabel {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_PortLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port ID of proxy server.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_PortToolTip {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_PortToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enables or disables the proxy communication for this installation..
        /// </summary>
        public static string ChangeNetworkSettingsDialog_ProxyEnabledToolTip {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_ProxyEnabledToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server name:.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_ProxyNameLabel {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_ProxyNameLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name of proxy server that is used as a forward server for internet.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_ProxyNameToolTip {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_ProxyNameToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proxy settings.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_ProxySettingsLabel {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_ProxySettingsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Username, password and domain are used for validating against proxy server..
        /// </summary>
        public static string ChangeNetworkSettingsDialog_ProxyUserToolTip {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_ProxyUserToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save network settings.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_SaveToolTip {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_SaveToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Username:.
        /// </summary>
        public static string ChangeNetworkSettingsDialog_UserLabel {
            get {
                return ResourceManager.GetString("ChangeNetworkSettingsDialog_UserLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string CloseButton {
            get {
                return ResourceManager.GetString("CloseButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company.
        /// </summary>
        public static string CompanyNameNew {
            get {
                return ResourceManager.GetString("CompanyNameNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Autodesk.
        /// </summary>
        public static string CompanyNameOld {
            get {
                return ResourceManager.GetString("CompanyNameOld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection test result.
        /// </summary>
        public static string ConnectionTestMessageboxTitle {
            get {
                return ResourceManager.GetString("ConnectionTestMessageboxTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection test was successful..
        /// </summary>
        public static string ConnectionTestSuccessful {
            get {
                return ResourceManager.GetString("ConnectionTestSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Licensee.
        /// </summary>
        public static string EditLicensee {
            get {
                return ResourceManager.GetString("EditLicensee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit licensee.
        /// </summary>
        public static string EditLicenseeButton {
            get {
                return ResourceManager.GetString("EditLicenseeButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-mail.
        /// </summary>
        public static string EmailNew {
            get {
                return ResourceManager.GetString("EmailNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email.
        /// </summary>
        public static string EmailOld {
            get {
                return ResourceManager.GetString("EmailOld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licensee data could not be saved.
        /// </summary>
        public static string ErrorSavingLicensee {
            get {
                return ResourceManager.GetString("ErrorSavingLicensee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General service error..
        /// </summary>
        public static string NORLAVAN20002_GeneralServiceError {
            get {
                return ResourceManager.GetString("NORLAVAN20002_GeneralServiceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Provided ApiKey is not valid..
        /// </summary>
        public static string NORLAVAN20003_ApiKeyIsNotValid {
            get {
                return ResourceManager.GetString("NOMIDHNK64983_IspVirDoFxbMsxuv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input data not found or not valid..
        /// </summary>
        public static string NORLAVAN20004_InputDataNotFoundOrNotValid {
            get {
                return ResourceManager.GetString("NORLAVAN20004_InputDataNotFoundOrNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZALDETRO.IM.SPATIALMAPPING is not compatible with your company. Please contact BELDERIX.IM support..
        /// </summary>
        public static string NORLAVAN20005_InvalidCustomer {
            get {
                return ResourceManager.GetString("NORLAVAN20005_InvalidCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product license is not valid..
        /// </summary>
        public static string NORLAVAN20006_NoLicense {
            get {
                return ResourceManager.GetString("NORLAVAN20006_NoLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap NorlavanLogoWeiss {
            get {
                object obj = ResourceManager.GetObject("NorlavanLogoWeiss", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap NorlavanSplashScreen {
            get {
                object obj = ResourceManager.GetObject("NorlavanSplashScreen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZALDETRO.IM.SPATIALMAPPING.
        /// </summary>
        public static string genModuleName {
            get {
                return ResourceManager.GetString("genModuleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your licensing application is invalid or you do not have the permission to use licensing application. Please contact BELDERIX.IM support..
        /// </summary>
        public static string InvalidLicensingAppParameters {
            get {
                return ResourceManager.GetString("InvalidLicensingAppParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your licensing information is either invalid or not set. Please market this if information is valid..
        /// </summary>
        public static string InvalidOrMissingLicenseeInformation {
            get {
                return ResourceManager.GetString("InvalidOrMissingLicenseeInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This version is activated..
        /// </summary>
        public static string LicencedVersion {
            get {
                return ResourceManager.GetString("LicencedVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company name:.
        /// </summary>
        public static string LicenseeCompanyLabel {
            get {
                return ResourceManager.GetString("LicenseeCompanyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licensee.
        /// </summary>
        public static string LicenseeDialogTitle {
            get {
                return ResourceManager.GetString("LicenseeDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-mail:.
        /// </summary>
        public static string LicenseeEmailLabel {
            get {
                return ResourceManager.GetString("LicenseeEmailLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licensee information.
        /// </summary>
        public static string LicenseeInformationOverview {
            get {
                return ResourceManager.GetString("LicenseeInformationOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please edit your licensee information.
        /// </summary>
        public static string LicenseeInstructionsLabel {
            get {
                return ResourceManager.GetString("LicenseeInstructionsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company name.
        /// </summary>
        public static string LicenseeInvalidCustomerLabel {
            get {
                return ResourceManager.GetString("LicenseeInvalidCustomerLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap LicenseeLogo {
            get {
                object obj = ResourceManager.GetObject("LicenseeLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licensee information was successfully saved.
        /// </summary>
        public static string LicenseeSuccessfullySavedInformation {
            get {
                return ResourceManager.GetString("LicenseeSuccessfullySavedInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This product license is invalid or not found. Please contact BELDERIX.IM support and provide following information:.
        /// </summary>
        public static string LicensingAppHeaderLabel {
            get {
                return ResourceManager.GetString("LicensingAppHeaderLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MachineId:.
        /// </summary>
        public static string MachineId {
            get {
                return ResourceManager.GetString("MachineId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This version is not activated. Please contact BELDERIX.IM support and provide following information:.
        /// </summary>
        public static string NotLicensedVersion {
            get {
                return ResourceManager.GetString("NotLicensedVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ok.
        /// </summary>
        public static string OkButtonText {
            get {
                return ResourceManager.GetString("OkButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProxyCredentialsServer.
        /// </summary>
        public static string ProxyCredentialsServer {
            get {
                return ResourceManager.GetString("ProxyCredentialsServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No proxy is used..
        /// </summary>
        public static string ProxyDisabledMessage {
            get {
                return ResourceManager.GetString("ProxyDisabledMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proxy is used..
        /// </summary>
        public static string ProxyEnabledMessage {
            get {
                return ResourceManager.GetString("ProxyEnabledMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proxy settings.
        /// </summary>
        public static string ProxyModuleInformation {
            get {
                return ResourceManager.GetString("ProxyModuleInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password:.
        /// </summary>
        public static string ProxyPassword {
            get {
                return ResourceManager.GetString("ProxyPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port:.
        /// </summary>
        public static string ProxyUri {
            get {
                return ResourceManager.GetString("ProxyUri", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Username:.
        /// </summary>
        public static string ProxyUsername {
            get {
                return ResourceManager.GetString("ProxyUsername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string SaveButtonText {
            get {
                return ResourceManager.GetString("SaveButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Support-Id:.
        /// </summary>
        public static string SupportId {
            get {
                return ResourceManager.GetString("SupportId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test web client.
        /// </summary>
        public static string TestWebClientButton {
            get {
                return ResourceManager.GetString("TestWebClientButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This version is a trial version. Please contact BELDERIX.IM to obtain an activation ticket to activate your copy of this software..
        /// </summary>
        public static string TrialVersion {
            get {
                return ResourceManager.GetString("TrialVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This window closes automatically in {0} seconds..
        /// </summary>
        public static string WindowClosesAutoLabel {
            get {
                return ResourceManager.GetString("WindowClosesAutoLabel", resourceCulture);
            }
        }
    }
}
