/*
 * Credential kinds, stored as uint values 1 to 3, used in NativeCredential.Type.
 */
namespace BELDERIX.API.Licensing.CredentialManager.Enums;

public enum CredentialType : uint
{
    Generic = 1,
    Windows = 2,
    Certificate = 3
}
