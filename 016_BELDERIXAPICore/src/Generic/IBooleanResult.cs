/*
 * A result with a value and message plus separate Success and Failed flags, which the interface
 * does not tie together.
 */
namespace BELDERIX.API.Core.Generic
{
	/// <summary>
	/// Schnittstelleninformationen
	/// </summary>
	public interface IBooleanResult<T1> : IResult<T1>
	{
		bool Success { get; set; }
		bool Failed { get; set; }
	}
}
