/*
 * Persistence scopes, stored as uint values 1 to 3, used in NativeCredential.Persist.
 */
namespace BELDERIX.API.Licensing.CredentialManager.Enums;

public enum Persistance : uint
{
    Session = 1,
    LocalMachine = 2,
    Enterprise = 3
}
