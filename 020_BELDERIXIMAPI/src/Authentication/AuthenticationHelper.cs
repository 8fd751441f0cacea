/*
 * Opens external targets for the user: the account page in the default browser, and the licensing
 * app. The licensing app's executable path is read from HKLM under the path that RegHelper builds
 * from the licensing product and release names.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using BELDERIX.API.Core.Registry;
using BELDERIX.API.Core.Web;
using BELDERIX.IM.API.Properties;
using Microsoft.Win32;

namespace BELDERIX.IM.API.Authentication;

public static class AuthenticationHelper
{
    public static void OpenUserInfo()
    {
        WebHelper.OpenInDefaultBrowser(GEOBOXIDURI);
    }

    /// <summary>
    /// The assembly argument is ignored. The call forwards to the parameterless overload and drops
    /// its bool result.
    /// </summary>
    [Obsolete("25.1 - Use OpenLicenseApp() instead. This method will be removed in 2026 R1")]
    public static void OpenLicenseApp(Assembly callingAssembly)
    {
        OpenLicenseApp();
    }

    public static bool OpenLicenseApp()
    {
        var reghelper = new RegHelper(LICENSINGPRODUCTNAME, LICENSINGRELEASENAME);

        try
        {
            // A missing key, a missing value or a failed start all surface as exceptions and are
            // reported as false. The registry value's text is passed to Process.Start as the file
            // to run.
            Process.Start(Registry.LocalMachine.OpenSubKey(reghelper.ProductRegPath).GetValue(LICENSINGAPPVALUENAME).ToString());
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private const string GEOBOXIDURI = "https://www.belderix.example/geoboxid";
    private const string GEOBOXFOLDER = "BELDERIX AG";
    private const string LICENSINGRELEASENAME = "V4";
    private const string LICENSINGPRODUCTNAME = "BELDERIX Licensing";
    private const string LICENSINGAPPVALUENAME = "BELDERIX Licensing App";
}
