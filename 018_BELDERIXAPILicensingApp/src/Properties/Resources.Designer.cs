namespace BELDERIX.API.LicensingApp.Properties;

using System.Diagnostics;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[DebuggerNonUserCode]
public class Resources {
    private static global::System.Resources.ResourceManager resourceMan;
    private static global::System.Globalization.CultureInfo resourceCulture;
    internal Resources() {
    }
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager ResourceManager => Resources.resourceMan ??= new("BELDERIX.API.LicensingApp.Properties.Resources", typeof(Resources).Assembly);
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture {
        get => Resources.resourceCulture;
        set => Resources.resourceCulture = value;
    }
    public static string Error => ResourceManager.GetString("Error", resourceCulture);
    public static string ErrorSavingLicensee => ResourceManager.GetString("ErrorSavingLicensee", resourceCulture);
    public static string ExportWindow_CancelButton => ResourceManager.GetString("ExportWindow_CancelButton", resourceCulture);
    public static string ExportWindow_EMailAddressTitleLabel => ResourceManager.GetString("ExportWindow_EMailAddressTitleLabel", resourceCulture);
    public static string ExportWindow_ExportInfoTitleLabel => ResourceManager.GetString("ExportWindow_ExportInfoTitleLabel", resourceCulture);
    public static string ExportWindow_PathInfoTitleLabel => ResourceManager.GetString("ExportWindow_PathInfoTitleLabel", resourceCulture);
    public static string ExportWindow_PathTitleLabel => ResourceManager.GetString("ExportWindow_PathTitleLabel", resourceCulture);
    public static string ExportWindow_SaveButton => ResourceManager.GetString("ExportWindow_SaveButton", resourceCulture);
    public static string genModuleName => ResourceManager.GetString("genModuleName", resourceCulture);
    public static string InvalidEmail => ResourceManager.GetString("InvalidEmail", resourceCulture);
    public static string LicenseeSuccessfullySavedInformation => ResourceManager.GetString("LicenseeSuccessfullySavedInformation", resourceCulture);
    public static string LicensesOverviewView_ContractEndHeader => ResourceManager.GetString("LicensesOverviewView_ContractEndHeader", resourceCulture);
    public static string LicensesOverviewView_LicenseExpirationHeader => ResourceManager.GetString("LicensesOverviewView_LicenseExpirationHeader", resourceCulture);
    public static string LicensesOverviewView_LicenseTypeHeader => ResourceManager.GetString("LicensesOverviewView_LicenseTypeHeader", resourceCulture);
    public static string LicensesOverviewView_LokalLicensesHeader => ResourceManager.GetString("LicensesOverviewView_LokalLicensesHeader", resourceCulture);
    public static string LicensesOverviewView_No => ResourceManager.GetString("LicensesOverviewView_No", resourceCulture);
    public static string LicensesOverviewView_ProductHeader => ResourceManager.GetString("LicensesOverviewView_ProductHeader", resourceCulture);
    public static string LicensesOverviewView_Yes => ResourceManager.GetString("LicensesOverviewView_Yes", resourceCulture);
    public static string MachineId => ResourceManager.GetString("MachineId", resourceCulture);
    public static string MainWindow_DeleteLicenseFileButton => ResourceManager.GetString("MainWindow_DeleteLicenseFileButton", resourceCulture);
    public static string MainWindow_ExportLicenseInformationButton => ResourceManager.GetString("MainWindow_ExportLicenseInformationButton", resourceCulture);
    public static string MainWindow_ImportLicenseFileButton => ResourceManager.GetString("MainWindow_ImportLicenseFileButton", resourceCulture);
    public static string MainWindow_LicenseOverviewTitleLabel => ResourceManager.GetString("MainWindow_LicenseOverviewTitleLabel", resourceCulture);
    public static string MainWindow_LoginFailed => ResourceManager.GetString("MainWindow_LoginFailed", resourceCulture);
    public static string MainWindow_LogoutButton => ResourceManager.GetString("MainWindow_LogoutButton", resourceCulture);
    public static string MainWindow_NetworkSettingsTitleLabel => ResourceManager.GetString("MainWindow_NetworkSettingsTitleLabel", resourceCulture);
    public static string MainWindow_ShowLoginBelderixIdButton => ResourceManager.GetString("MainWindow_ShowLoginBelderixIdButton", resourceCulture);
    public static string MainWindow_SystemComputerIdTitleLabel => ResourceManager.GetString("MainWindow_SystemComputerIdTitleLabel", resourceCulture);
    public static string MainWindow_SystemComputerNameTitleLabel => ResourceManager.GetString("MainWindow_SystemComputerNameTitleLabel", resourceCulture);
    public static string MainWindow_SystemHardwareIdTitleLabel => ResourceManager.GetString("MainWindow_SystemHardwareIdTitleLabel", resourceCulture);
    public static string MainWindow_SystemInfosTitleLabel => ResourceManager.GetString("MainWindow_SystemInfosTitleLabel", resourceCulture);
    public static string MainWindow_SystemUserNameTitleLabel => ResourceManager.GetString("MainWindow_SystemUserNameTitleLabel", resourceCulture);
    public static string NetworkSettingsView_ConnectionTestHeaderLabel => ResourceManager.GetString("NetworkSettingsView_ConnectionTestHeaderLabel", resourceCulture);
    public static string NetworkSettingsView_TestWebClientButton => ResourceManager.GetString("NetworkSettingsView_TestWebClientButton", resourceCulture);
    public static string NetworkSettingsView_TestWebClientMessageTitleLabel => ResourceManager.GetString("NetworkSettingsView_TestWebClientMessageTitleLabel", resourceCulture);
    public static string ProxyCredentialsServer => ResourceManager.GetString("ProxyCredentialsServer", resourceCulture);
    public static string ProxyDisabledMessage => ResourceManager.GetString("ProxyDisabledMessage", resourceCulture);
    public static string ProxyEnabledMessage => ResourceManager.GetString("ProxyEnabledMessage", resourceCulture);
    public static string ProxyModuleInformation => ResourceManager.GetString("ProxyModuleInformation", resourceCulture);
    public static string ProxyPassword => ResourceManager.GetString("ProxyPassword", resourceCulture);
    public static string ProxyUri => ResourceManager.GetString("ProxyUri", resourceCulture);
    public static string ProxyUsername => ResourceManager.GetString("ProxyUsername", resourceCulture);
    public static string SettingButton => ResourceManager.GetString("SettingButton", resourceCulture);
}
