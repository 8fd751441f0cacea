/*
 * Applies a licensee email and company name from the command-line options to the licensee held in
 * registry-backed storage, and reports the licensee as it was before and after. Only options that
 * are not blank are applied. Storage is written only when at least one value changed, and stored
 * licenses are deleted first when the licensee's text form changes.
 */
using System;
using BELDERIX.API.Licensing;
using BELDERIX.API.Licensing.Registry;
using BELDERIX.API.Licensing.Validators;

namespace BELDERIX.API.LicensingApp
{
    public sealed class LicenseeUpdater
    {
        public LicenseeUpdaterResult UpdateLicensee(LicensingAppOptions appOptions)
        {
            var storage = new LicenseRegistryStorage();
            var oldLicensee = storage.ReadLicensee();
            Licensee newLicensee = null;

            // Edits go to a new Licensee built from the stored one, so oldLicensee stays the
            // baseline for the comparison and for BeforeUpdateLicensee.
            var licensee = new Licensee(oldLicensee);
            var licenseeInformationChanged = false;

            if (appOptions == null)
            {
                // Null options yield a null result rather than an unchanged one, so callers must
                // check for null.
                return null;
            }

            if (!string.IsNullOrWhiteSpace(appOptions.LicenseeEmail))
            {
                if (EmailValidator.IsValidEmail(appOptions.LicenseeEmail))
                {
                    licensee.UserEmailAddress = appOptions.LicenseeEmail;
                    licenseeInformationChanged = true;
                }
                else
                {
                    Console.WriteLine(Properties.Resources.InvalidEmail);
                    // An invalid email aborts the whole update, so a company name given with it is
                    // not saved either.
                    return null;
                }
            }

            if (!string.IsNullOrWhiteSpace(appOptions.LicenseeCompanyName))
            {
                licensee.CompanyName = appOptions.LicenseeCompanyName;
                licenseeInformationChanged = true;
            }

            if (licenseeInformationChanged)
            {
                // Both refreshes run before the ToString comparison, so their results count toward
                // deciding whether licenses are deleted.
                licensee.UpdateMachineIdentifierHash();
                licensee.UpdateSupportId();

                // Delete old licenses when the licensee changes
                if (licensee.ToString() != oldLicensee.ToString())
                {
                    storage.DeleteAllLicenses();
                }

                storage.WriteLicensee(licensee);
                // The licensee is re-read so the result shows what storage holds; if nothing
                // changed, newLicensee stays null and both result properties hold the old
                // licensee.
                newLicensee = storage.ReadLicensee();
            }

            return new LicenseeUpdaterResult
            {
                AfterUpdateLicensee = newLicensee ?? oldLicensee,
                BeforeUpdateLicensee = oldLicensee
            };
        }
    }
}
