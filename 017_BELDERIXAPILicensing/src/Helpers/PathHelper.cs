using System;
using System.IO;

namespace BELDERIX.API.Licensing.Helpers;

/// <summary>
/// Locations of the licensing files below the user's roaming application data folder
/// ("BELDERIX AG\Licensing" and "BELDERIX AG\Auth").
/// </summary>
public static class PathHelper
{
    private const string COMPANYFOLDERNAME = "BELDERIX AG";
    private const string LICENSINGFOLDERNAME = "Licensing";
    private const string AUTHFOLDERNAME = "Auth";
    private const string LOGFOLDERNAME = "Log";

    private static string LicensingDirectoryPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), COMPANYFOLDERNAME, LICENSINGFOLDERNAME);

    /// <summary>
    /// The licence file, a JSON list of all stored licences.
    /// </summary>
    public static string LicenseFilePath => Path.Combine(LicensingDirectoryPath, "BELDERIX.lic");

    public static string ProxyFilePath => Path.Combine(LicensingDirectoryPath, "ProxySettings.json");

    public static string ComputerInformationFilePath => Path.Combine(LicensingDirectoryPath, "ComputerInformation.json");

    /// <summary>
    /// For client id "abc" the file is "BELDERIX_abc.auth".
    /// </summary>
    public static string GetAuthFilePath(string clientId)
    {
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), COMPANYFOLDERNAME, AUTHFOLDERNAME, "BELDERIX_" + clientId + ".auth");
    }

    /// <summary>
    /// One activation log per major version, e.g. "Activation_24.log".
    /// </summary>
    public static string GetLoggerPath(int majorVersion)
    {
        return Path.Combine(LicensingDirectoryPath, LOGFOLDERNAME, $"Activation_{majorVersion}.log");
    }
}
