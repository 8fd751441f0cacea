/*
 * A result that adds a status of caller-chosen type T alongside the value and message.
 */
namespace BELDERIX.API.Core.Generic
{
	/// <summary>
	/// Schnittstelleninformationen
	/// </summary>
	public interface IStatusResult<T, T1> : IResult<T1>
	{
		T Status { get; set; }
	}
}
