/*
 * Reads the stored licensee and, only when the options hold a valid email and a non-empty company
 * name, saves a copy with those two values replaced. The result pairs the licensee read before
 * with the one read back afterwards.
 */
using BELDERIX.IM.CH.Licensing;
using BELDERIX.IM.CH.Licensing.Windows;

namespace BELDERIX.IM.CH.LicensingApp
{
	public class LicenseeUpdaterResult
	{
		public Licensee BeforeUpdateLicensee { get; set; }
		public Licensee AfterUpdateLicensee { get; set; }
	}

	public sealed class LicenseeUpdater
	{
		public LicenseeUpdaterResult UpdateLicensee(LicensingAppOptions appOptions)
		{
			if (appOptions == null) return null;

			var licensee = new LicenseLocalStorage().ReadLicensee();
			Licensee resultLicensee = null;

			if (new EmailValidator().IsValid(appOptions.LicenseeEmail) && string.IsNullOrEmpty(appOptions.LicenseeCompanyName) == false)
			{
				var newLicensee = new Licensee(licensee);
				newLicensee.UserEmailAddress = appOptions.LicenseeEmail;
				newLicensee.CompanyName = appOptions.LicenseeCompanyName;
				new LicenseLocalStorage().WriteLicensee(newLicensee);

				resultLicensee = new LicenseLocalStorage().ReadLicensee();
			}

			// With no write, or a null read-back, After falls back to Before, so callers see an
			// unchanged licensee rather than null.
			return new LicenseeUpdaterResult { AfterUpdateLicensee = resultLicensee ?? licensee, BeforeUpdateLicensee = licensee };
		}
	}
}
