using BELDERIX.API.Licensing.CredentialManager.Enums;
using BELDERIX.API.Licensing.CredentialManager.Native;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BELDERIX.API.Licensing.CredentialManager;

/// <summary>
/// Generic credentials of the Windows Credential Manager, one per resource name.
/// </summary>
public sealed class PasswordVault
{
    /// <summary>
    /// Reads the credential of the resource.
    /// </summary>
    /// <returns>The credential, or null when there is none or the system has no credential store.</returns>
    public PasswordCredential Retrieve(string resource)
    {
        try
        {
            if (!NativeVault.CredRead(resource, CredentialType.Generic, 0, out NativeCredentialSafeHandle credentialHandle))
            {
                return null;
            }

            using (credentialHandle)
            {
                NativeCredential credential = credentialHandle.GetCredential();
                return new PasswordCredential
                {
                    Resource = resource,
                    UserName = credential.UserName,
                    Password = credential.CredentialBlob == IntPtr.Zero ? string.Empty : Marshal.PtrToStringUni(credential.CredentialBlob, (int)credential.CredentialBlobSize / 2)
                };
            }
        }
        catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException)
        {
            return null;
        }
    }

    /// <summary>
    /// Writes the credential, replacing one of the same resource. Throws when it cannot be written.
    /// </summary>
    public void Add(PasswordCredential passwordCredential)
    {
        string password = passwordCredential.Password ?? string.Empty;
        IntPtr blob = Marshal.StringToCoTaskMemUni(password);
        try
        {
            var credential = new NativeCredential
            {
                Type = CredentialType.Generic,
                TargetName = passwordCredential.Resource,
                UserName = passwordCredential.UserName,
                CredentialBlob = blob,
                CredentialBlobSize = (uint)(password.Length * 2),
                Persist = Persistance.LocalMachine
            };

            if (!NativeVault.CredWrite(ref credential, 0))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }
        finally
        {
            Marshal.ZeroFreeCoTaskMemUnicode(blob);
        }
    }

    /// <summary>
    /// Deletes the credential of the resource. Throws when it cannot be deleted.
    /// </summary>
    public void Remove(PasswordCredential passwordCredential)
    {
        if (!NativeVault.CredDelete(passwordCredential.Resource, CredentialType.Generic, 0))
        {
            throw new Win32Exception(Marshal.GetLastWin32Error());
        }
    }
}
