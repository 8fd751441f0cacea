/*
 * Mirrors the Windows CREDENTIALW structure with sequential layout and Unicode strings. Field
 * order and sizes must match the native struct, because the native credential functions read it in
 * place.
 */
using BELDERIX.API.Licensing.CredentialManager.Enums;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace BELDERIX.API.Licensing.CredentialManager.Native;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal struct NativeCredential
{
    public uint Flags;
    public CredentialType Type;

    [MarshalAs(UnmanagedType.LPWStr)]
    public string? TargetName;

    public nint Comment;
    public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
    /// <summary>
    /// The number of bytes at CredentialBlob.
    /// </summary>
    public uint CredentialBlobSize;
    public nint CredentialBlob;
    public Persistance Persist;
    public uint AttributeCount;
    public nint Attributes;
    public nint TargetAlias;

    [MarshalAs(UnmanagedType.LPWStr)]
    public string? UserName;
}
