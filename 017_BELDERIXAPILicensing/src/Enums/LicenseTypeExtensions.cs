using BELDERIX.API.Licensing.Properties;
using System.ComponentModel;
using System.Reflection;

namespace BELDERIX.API.Licensing.Enums;

public static class LicenseTypeExtensions
{
    /// <summary>
    /// Display text of a licence type: the resource named by its Description, e.g. LicenseType_Abo.
    /// </summary>
    public static string GetTitle(this LicenseType licenseType)
    {
        string resourceKey = typeof(LicenseType).GetField(licenseType.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description;
        return (resourceKey == null ? null : Resources.ResourceManager.GetString(resourceKey)) ?? licenseType.ToString();
    }
}
