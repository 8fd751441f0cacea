/*
 * Holds the server's reply to an activation: status, license text, optional signature, expiration,
 * type and product name.
 */
using BELDERIX.API.Licensing.Enums;
using BELDERIX.API.Licensing.Messages.Enums;
using BELDERIX.API.Licensing.Net.Responses;

namespace BELDERIX.API.Licensing.Activation.Responses;

public class PostResponseActivateLicense
{
	public ResponseInfo ResponseInfo { get; set; }

	public string LicenseString { get; set; }

	public string? LicenseSignature { get; set; }

	public DateTime LicenseExpiration { get; set; }
	public LicenseType LicenseType { get; set; }
	public string ProductName { get; set; }

	/// <summary>
	/// Returns true only when ErrorCode equals 22012; a null ResponseInfo or any other code gives
	/// false.
	/// </summary>
	public bool LicenseIsValid()
	{
		if (ResponseInfo == null) return false;
		return ResponseInfo.ErrorCode == (int)LicenseMessageCode.NORLAVAN22012_LicenseValid;
	}

	/// <summary>
	/// Returns true only for 22007. When ResponseInfo is null, both checks return false.
	/// </summary>
	public bool LicenseIsExpired()
	{
		if (ResponseInfo == null) return false;
		return ResponseInfo.ErrorCode == (int)LicenseMessageCode.NORLAVAN22007_LicenseExpired;
	}
}
