/*
 * Shows a license-expired notice that only informs the user and neither saves nor quits. Run
 * serialises callers on a static lock so that one message is built and shown at a time.
 * ShowExpirationMessage maps the license type to a resource text and code, shows it through
 * LicenseInteractionsUI as information only, then closes the window.
 */
using BELDERIX.API.Licensing;
using BELDERIX.API.Licensing.Enums;
using BELDERIX.API.Licensing.Messages;

namespace BELDERIX.IM.API.Licensing
{
    internal static class ExpirationActionDorvivioAndImDataEditor
    {
        /// <summary>
        /// Held for the whole of ShowExpirationMessage, so a second Run from another thread waits
        /// until the first call's ShowError and CloseWindow have returned.
        /// </summary>
        private static object messageLock = new object();
        
        /// <summary>
        /// Repeat calls each show another message; in LicenseManager, the quitInitiated check is
        /// what limits this to one call.
        /// </summary>
        internal static void Run(ExpirationActionData expirationActionData)
        {
            lock (messageLock)
            {
                ShowExpirationMessage(expirationActionData.LicenseType, expirationActionData.TranslatedProductName);
            }
        }

        private static void ShowExpirationMessage(
            BELDERIX.API.Licensing.Enums.LicenseType licenseType,
            string translatedProductName)
        {
            string message;
            int messageCode;

            // Flex, Abo and any other (offline) type map to codes 22023, 22024 and 22025, separate from
            // the ones used when quitting.
            switch (licenseType)
            {
                case BELDERIX.API.Licensing.Enums.LicenseType.FLEX:
                    message = BELDERIX.API.Licensing.Properties.Resources.ErrorCode_NORLAVAN22023;
                    messageCode = 22023;
                    break;
                case BELDERIX.API.Licensing.Enums.LicenseType.ABO:
                    message = BELDERIX.API.Licensing.Properties.Resources.ErrorCode_NORLAVAN22024;
                    messageCode = 22024;
                    break;
                default:
                    message = BELDERIX.API.Licensing.Properties.Resources.ErrorCode_NORLAVAN22025;
                    messageCode = 22025;
                    break;
            }

            LicenseInteractionsUI licenseInteractions = new LicenseInteractionsUI(
                translatedProductName,
                ErrorActionMessageType.InformationOnly);

            LicenseMessage licenseMessage = new LicenseMessage()
            {
                Summary = BELDERIX.API.Licensing.Properties.Resources.LicenseExpiredTitle,
                Text = message,
                Code = messageCode,
            };

            licenseInteractions.ShowError(licenseMessage, licenseType);
            licenseInteractions.CloseWindow();
        }
    }
}
