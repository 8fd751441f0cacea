/*
 * Lists the scopes a settings overview covers: total, construction, repository, user.
 */
namespace BELDERIX.IM.DORVIVIO.BOXtools.Functions
{
	public enum SettingsOverviewType
	{
		Total,
		Construction,
		Repository,
		User
	}
}
