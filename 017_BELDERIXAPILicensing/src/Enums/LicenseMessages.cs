namespace BELDERIX.API.Licensing.Enums
{
    public enum LicenseMessages
    {
        /// <summary>
        /// Each member's number equals the digits in its name, running from 22001 to 22016. New
        /// codes should keep name and value in step.
        /// </summary>
        NORLAVAN22001_CustomMessage = 22001,                         //will be used if the message was set in program
        NORLAVAN22002_ErrorReadingFileLicense = 22002,
        NORLAVAN22003_FileLicenseExpired = 22003,
        NORLAVAN22004_FileLicenseShortBeforeExpiration = 22004,
        NORLAVAN22005_LicenseActivationGeneralError = 22005,
        NORLAVAN22006_LicenseActivationNetworkError = 22006,
        NORLAVAN22007_LicenseExpired = 22007,
        NORLAVAN22008_LicenseReactivationGeneralError = 22008,
        NORLAVAN22009_LicenseReactivationGeneralWarning = 22009,     //license could check no later else than today
        NORLAVAN22010_LicenseReactivationNetworkError = 22010,
        NORLAVAN22011_LicenseReactivationNetworkWarning = 22011,     //license could check no later else than today   
        NORLAVAN22012_LicenseValid = 22012,
        NORLAVAN22013_NoFileLicenseForProduct = 22013,
        NORLAVAN22014_NoLicense = 22014,
        NORLAVAN22015_LoginNetworkError = 22015,
        NORLAVAN22016_LoginError = 22016,
    }
}
