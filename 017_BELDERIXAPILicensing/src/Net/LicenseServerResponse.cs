/*
 * Reply from the license service, deserialized by LicenseServerClient. Its checks classify
 * ActivationMessage by comparing it with the ToString() text of LicenseMessages values.
 */
using System;
using BELDERIX.API.Licensing.Date;
using BELDERIX.API.Licensing.Enums;

namespace BELDERIX.API.Licensing.Net
{
    public sealed class LicenseServerResponse
    {
        public string ActivationMessage { get; set; }

        public DateTime? ExpirationDate { get; set; }

        public string Signature { get; set; }

        public bool LicenseIsValid()
        {
            return ActivationMessage == LicenseMessages.NORLAVAN20007_LicenseValid.ToString() ||
                   ActivationMessage == LicenseMessages.NORLAVAN20010_TrialLicenseValid.ToString();
        }

        public bool LicenseIsExpired()
        {
            return ActivationMessage == LicenseMessages.NORLAVAN20008_LicenseExpired.ToString() ||
                   ActivationMessage == LicenseMessages.NORLAVAN20011_TrialLicenseExpired.ToString();
        }

        /// <summary>
        /// True for any other message except a general service error or an invalid API key, so
        /// those two leave the license state unchanged in the client.
        /// </summary>
        public bool LicenseIsInValid()
        {
            return !(LicenseIsValid() || 
                LicenseIsExpired()) && (ActivationMessage != LicenseMessages.NORLAVAN20002_GeneralServiceError.ToString() && 
                ActivationMessage != LicenseMessages.NORLAVAN20003_ApiKeyIsNotValid.ToString());
        }
    }    
}
