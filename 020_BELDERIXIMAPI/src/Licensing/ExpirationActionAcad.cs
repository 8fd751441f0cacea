/*
 * Reacts to license expiry inside AutoCAD by showing an expiration error, then saving the open
 * documents and quitting. Run hands CloseAcad to the document manager's command context, with the
 * expiration data as payload. CloseAcad lets only its first call through a static flag, resolves
 * the payload, shows the message and then asks AcadActionsHelper to save and quit.
 * ShowExpirationMessage turns the license type into a resource text and code and shows it as a
 * quit-type error.
 */
using Autodesk.AutoCAD.ApplicationServices;
using BELDERIX.API.Licensing;
using BELDERIX.API.Licensing.Enums;
using BELDERIX.API.Licensing.Messages;
using BELDERIX.IM.API.Licensing.Helpers;
using System;
using System.Threading.Tasks;

namespace BELDERIX.IM.API.Licensing
{
    internal static class ExpirationActionAcad
    {
        /// <summary>
        /// Set once under quitLock and never cleared, so any later CloseAcad call, such as one from
        /// a repeated timer tick, returns before showing anything.
        /// </summary>
        private static bool quitInitiated = false;
        private static object quitLock = new object();

        /// <summary>
        /// The task from ExecuteInCommandContextAsync is not awaited, so Run returns at once and
        /// the caller never waits for the message or the quit.
        /// </summary>
        internal static void Run(ExpirationActionData expirationActionData)
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.ExecuteInCommandContextAsync(
                CloseAcad,
                expirationActionData);
        }

        private static async Task CloseAcad(object data)
        {
            // Test and set happen inside one lock, so two overlapping calls cannot both reach the
            // message and the quit.
            lock (quitLock)
            {
                if (quitInitiated)
                {
                    return;
                }
                quitInitiated = true;
            }

            await Task.Run(() => {
                System.Threading.Thread.Sleep(1); //For dropping current thread. It's not working if the thread is shortly executed.
            });

            ExpirationActionData expirationActionData;
            // Any other payload, including null, falls back to the unknown product name and Flex,
            // so the message still shows code 22020.
            if(data is ExpirationActionData)
            {
                expirationActionData = (ExpirationActionData)data;
            }
            else
            {
                expirationActionData = new ExpirationActionData()
                {
                    TranslatedProductName = BELDERIX.API.Licensing.Properties.Resources.UnknownProduct,
                    LicenseType = LicenseType.FLEX,
                };
            }

            ShowExpirationMessage(expirationActionData.LicenseType, expirationActionData.TranslatedProductName);

            // Reached only after ShowExpirationMessage returns, so the message comes before
            // documents are saved and AutoCAD quits.
            AcadActionsHelper.SaveDocumentsAndQuitAcad();
        }

        private static void ShowExpirationMessage(
            BELDERIX.API.Licensing.Enums.LicenseType licenseType,
            string translatedProductName)
        {
            string message;
            int messageCode;

            // Flex, Abo and any other (offline) license type map to codes 22020, 22021 and 22022.
            switch (licenseType)
            {
                case BELDERIX.API.Licensing.Enums.LicenseType.FLEX:
                    message = BELDERIX.API.Licensing.Properties.Resources.ErrorCode_NORLAVAN22020;
                    messageCode = 22020;
                    break;
                case BELDERIX.API.Licensing.Enums.LicenseType.ABO:
                    message = BELDERIX.API.Licensing.Properties.Resources.ErrorCode_NORLAVAN22021;
                    messageCode = 22021;
                    break;
                default:
                    message = BELDERIX.API.Licensing.Properties.Resources.ErrorCode_NORLAVAN22022;
                    messageCode = 22022;
                    break;
            }

            // QuitApplication marks this dialog as leading to a quit, unlike the information-only
            // type used on the data editor path.
            LicenseInteractionsUI licenseInteractions = new LicenseInteractionsUI(
                translatedProductName,
                ErrorActionMessageType.QuitApplication);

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
