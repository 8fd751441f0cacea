/*
 * Pairs a BelderixId with a SecureString password; DeletePassword wipes, disposes and drops the
 * password after it has been sent.
 */
namespace BELDERIX.API.Licensing.Authentication;

using global::System;
using global::System.Security;
using BELDERIX.API.Licensing.Security.Cryptography;

public class Credentials
{
    public BelderixId BelderixId { get; set; }
    public SecureString Password { get; set; }

    public void DeletePassword()
    {
        Password.Clear();
        Password.Dispose();
        Password  = null;
    }
}
