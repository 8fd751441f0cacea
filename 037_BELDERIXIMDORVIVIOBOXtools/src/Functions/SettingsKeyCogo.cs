/*
 * Two enums name settings keys: general Cogo keys and keys for point insertion.
 */
namespace BELDERIX.IM.DORVIVIO.BOXtools.Functions
{
	public enum SettingsKeyCogo
	{
		Precision,
		SplitTolerance,
		SplitAfterInsertPoint,
		RightAngleCourse
	}
	
	public enum SettingsKeyCogoInsert
	{
		PointInsertPrecision,
		PointInsertReliablility,
		PointInsertReliable,
		PointInsertNotReliable
	}
}
