/*
 * AuthenticationController fills BelderixId only on Success results and never sets Message;
 * setters are internal, so callers only read.
 */
using BELDERIX.API.Licensing.Authentication.Enums;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Messages;

namespace BELDERIX.API.Licensing.Authentication.Controllers;

/// <summary>
/// Contains Results of an Authentication.
/// </summary>
public sealed class AuthenticationResult
{
    public BelderixId BelderixId { get; internal set; }

    public AuthenticationState State { get; internal set; }

    public LicenseMessage Message { get; internal set; }
}
