/*
 * Licensee view modes, from activation through credential or token problems to saving only.
 */
using System.Windows;

namespace BELDERIX.API.Licensing.Views
{
    public enum LicenseeViewMode
    {
        Activate = 0,
        InvalidCredentials = 1,
        TokenRequired = 2,
        InvalidToken = 3,
        SaveLicenseeOnly = 4
    }
}
