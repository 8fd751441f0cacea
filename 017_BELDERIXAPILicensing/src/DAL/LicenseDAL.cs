using BELDERIX.API.Licensing.Enums;
using System;

namespace BELDERIX.API.Licensing.DAL;

/// <summary>
/// Stored form of a licence: one entry of the JSON list in the licence file.
/// </summary>
public sealed class LicenseDAL
{
    public string UserName { get; set; }

    public string ProductIdentifier { get; set; }

    public DateTime? ExpirationDate { get; set; }

    public DateTime? LastExpirationWarningDate { get; set; }

    public string Signature { get; set; }

    public LicenseType Type { get; set; }

    /// <summary>
    /// Full version text, e.g. "24.1.0.0"; the major version is its first part.
    /// </summary>
    public string ProductVersion { get; set; }

    public string ProductName { get; set; }
}
