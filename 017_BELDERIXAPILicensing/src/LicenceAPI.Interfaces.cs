/*
 * Declares the contracts the licensing code relies on: user-facing prompts and notices about a
 * license, an activator that turns a License into a LicenseActivatorResult, and local persistence
 * for licenses and the licensee.
 */
using System;

using BELDERIX.API.Licensing.Objects;

namespace BELDERIX.API.Licensing
{
    public interface ILicenceInteractions
    {
        /// <summary>
        /// The trailing flags default to false, so a caller names only the conditions that apply.
        /// </summary>
        Boolean UpdateLicensee(License license, Boolean saveLicenseeOnly, Boolean credentialsInvalid = false, Boolean emailTokenRequired = false, Boolean emailTokenInvalid = false);

        void ShortBeforeExpiration(License license);

        void ActivationConfirmation(License license);

        void TrialConfirmation(License license);

        Boolean InvalidLicense(License license);

        Boolean Fraud(License license);

        Boolean MessageYesNo(String text, String caption);

        void CloseWindow();
    }

    public interface ILicenseActivator
    {
        LicenseActivatorResult Activate(License license);
    }

    public interface ILicenseLocalStorage
    {
        /// <summary>
        /// The caller passes a License it has already partly built and receives a License back.
        /// </summary>
        License ReadLicense(License partlyInitializedLicense);

        void WriteLicense(License license);

        Licensee ReadLicensee();

        void WriteLicensee(Licensee licensee);

        void DeleteLicensee();

        void DeleteLicense(License license);

        void DeleteAllLicenses();

        Boolean IsGenuine(License license);
    }
}
