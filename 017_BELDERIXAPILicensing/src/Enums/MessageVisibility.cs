/*
 * Options for showing not-licensed messages; ShowAll is zero, the default.
 */
namespace BELDERIX.API.Licensing.Enums
{
	public enum MessageVisibility
	{
		ShowAll,
		HideNotLicensedMessage,
		ShowNotLicensedMessageOnce
	}
}
