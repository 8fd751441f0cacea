/*
 * Names the two formats a file can be saved in.
 */
namespace BELDERIX.IM.DORVIVIO.BOXtools.Functions
{
	public enum FileSaveType
	{
		HTML,
		Excel
	}
}
