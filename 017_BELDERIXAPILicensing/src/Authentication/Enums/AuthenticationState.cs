/*
 * Outcome codes of an authentication attempt, fixed at 0 to 6, so an unset value reads as
 * NotExecuted.
 */
namespace BELDERIX.API.Licensing.Authentication.Enums
{
    public enum AuthenticationState
    {
        NotExecuted = 0,
        Success = 1,
        InvalidRefreshtoken = 2,
        InvalidLogin = 3,
        NetworkError = 4,
        UnknownError = 5,
        Cancelled = 6
    }
}
