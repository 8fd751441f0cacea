using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

namespace BELDERIX.API.Licensing.CredentialManager.Native;

/// <summary>
/// Owns the memory that CredRead returns and releases it through CredFree.
/// </summary>
internal sealed class NativeCredentialSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
{
    private NativeCredentialSafeHandle() : base(true)
    {
    }

    internal NativeCredential GetCredential()
    {
        return Marshal.PtrToStructure<NativeCredential>(handle);
    }

    protected override bool ReleaseHandle()
    {
        return NativeVault.CredFree(handle);
    }
}
