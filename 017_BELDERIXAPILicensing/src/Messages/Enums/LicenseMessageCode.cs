/*
 * Message codes for licensing results, from 22001 to 22028; not every number in that range is
 * defined. Each member's value equals the digits in its name. PostResponseActivateLicense casts
 * members to int and compares them with ResponseInfo.ErrorCode, so an unlisted server code matches
 * no member.
 */
namespace BELDERIX.API.Licensing.Messages.Enums;

public enum LicenseMessageCode
{
    NORLAVAN22001_CustomMessage = 22001,
    NORLAVAN22003_FileLicenseExpired = 22003,
    NORLAVAN22004_FileLicenseShortBeforeExpiration = 22004,
    NORLAVAN22005_LicenseActivationGeneralError = 22005,
    NORLAVAN22006_LicenseActivationNetworkError = 22006,
    NORLAVAN22007_LicenseExpired = 22007,
    NORLAVAN22009_LicenseReactivationGeneralWarning = 22009,
    NORLAVAN22011_LicenseReactivationNetworkWarning = 22011,
    /// <summary>
    /// LicenseIsValid tests for this value, 22012, and LicenseIsExpired tests for 22007.
    /// </summary>
    NORLAVAN22012_LicenseValid = 22012,
    NORLAVAN22014_NoLicense = 22014,
    NORLAVAN22015_LoginNetworkError = 22015,
    NORLAVAN22016_LoginError = 22016,
    NORLAVAN22017_WriteLicenseWarning = 22017,
    NORLAVAN22018_InsufficientToken = 22018,
    NORLAVAN22019_LoginCanceledByUser = 22019,
    NORLAVAN22020_LizenzExpiredQuitFlex = 22020,
    NORLAVAN22021_LizenzExpiredQuitAbo = 22021,
    NORLAVAN22022_LizenzExpiredQuitOffline = 22022,
    NORLAVAN22023_LizenzExpiredFlex = 22023,
    NORLAVAN22024_LizenzExpiredAbo = 22024,
    NORLAVAN22025_LizenzExpiredOffline = 22025,
    NORLAVAN22026_NoLicenseForFunction = 22026,
    NORLAVAN22027_NoLicenseForCommand = 22027,
    NORLAVAN22028_NoOnlineLicense = 22028
}
