/*
 * Declares P/Invoke entry points into Advapi32 for reading, writing and deleting Windows
 * credentials, and for freeing buffers those functions allocate. The Unicode (W) variants are
 * named explicitly to match the wide strings in NativeCredential.
 */
using BELDERIX.API.Licensing.CredentialManager.Enums;
using System.Runtime.InteropServices;

namespace BELDERIX.API.Licensing.CredentialManager.Native;

internal static class NativeVault
{
    /// <summary>
    /// Windows reserves reservedFlag, so pass 0. When the call returns false, SetLastError lets
    /// Marshal.GetLastWin32Error report the cause.
    /// </summary>
    [DllImport("Advapi32.dll", EntryPoint = "CredReadW", SetLastError = true, CharSet = CharSet.Unicode)]
    internal static extern bool CredRead([MarshalAs(UnmanagedType.LPWStr)] string target, CredentialType type, int reservedFlag, out NativeCredentialSafeHandle CredentialPtr);

    [DllImport("Advapi32.dll", EntryPoint = "CredDeleteW", SetLastError = true, CharSet = CharSet.Unicode)]
    internal static extern bool CredDelete([MarshalAs(UnmanagedType.LPWStr)] string target, CredentialType type, int reservedFlag);

    /// <summary>
    /// userCredential is passed by reference, so the struct layout must match the native one
    /// exactly.
    /// </summary>
    [DllImport("Advapi32.dll", EntryPoint = "CredWriteW", SetLastError = true, CharSet = CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool CredWrite([In] ref NativeCredential userCredential, [In] uint flags);

    /// <summary>
    /// Releases memory that the credential functions allocated.
    /// </summary>
    [DllImport("Advapi32.dll", EntryPoint = "CredFree", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool CredFree([In] IntPtr cred);
}
