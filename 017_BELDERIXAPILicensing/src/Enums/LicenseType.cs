/*
 * License kinds. Only the first five carry Description texts, and AvailableLicense treats the
 * three _OFF members as offline.
 */
using BELDERIX.API.Licensing.Identification.Models;
using System.ComponentModel;

namespace BELDERIX.API.Licensing.Enums;

public enum LicenseType
{
	[Description("LicenseType_Abo")]
	ABO,
	[Description("LicenseType_Flex")]
	FLEX,
	[Description("LicenseType_TrialOffline")]
	TRIAL_OFF,
	[Description("LicenseType_AboOffline")]
	ABO_OFF,
	[Description("LicenseType_NfrOffline")]
	NFR_OFF,
	Server,
	Standalone
	
}
