/*
 * Base result: a value of type T1 together with a message.
 */
namespace BELDERIX.API.Core.Generic
{
	/// <summary>
	/// Schnittstelleninformationen
	/// </summary>
	public interface IResult<T1>
	{
		T1 Value { get; set; }
		string Message { get; set; }
	}

}
