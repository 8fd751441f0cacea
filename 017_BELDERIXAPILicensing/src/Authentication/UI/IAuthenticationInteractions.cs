/*
 * Abstracts the login prompt over a Credentials object; invalidCredentialsNotification defaults to
 * false.
 */
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Views;

namespace BELDERIX.API.Licensing.Authentication.UI;

public interface IAuthenticationInteractions
{
    bool ShowLogin(Credentials credentials, bool invalidCredentialsNotification = false);
}
