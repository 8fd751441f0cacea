/*
 * Login view states: a plain login, or the prompt shown for invalid credentials.
 */
namespace BELDERIX.API.Licensing.Views.Enums;

public enum LoginViewMode
{
    Login,
    InvalidCredentials
}
