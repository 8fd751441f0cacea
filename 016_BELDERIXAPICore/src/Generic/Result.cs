namespace BELDERIX.API.Core.Generic
{
	/// <summary>
	/// Creates results.
	/// </summary>
	public static class Result
	{
		/// <summary>
		/// A successful result carrying the value.
		/// </summary>
		public static Result<T> Ok<T>(T value) => new Result<T> { Value = value, Success = true };
	}

	/// <summary>
	/// The outcome of an operation: success or failure, the value and a message.
	/// </summary>
	public class Result<T> : IBooleanResult<T>
	{
		public T Value { get; set; }
		public string Message { get; set; }
		public bool Success { get; set; }
		public bool Failed { get; set; }

		/// <summary>
		/// A failed result without a value.
		/// </summary>
		public static Result<T> Fail(string message = null) => new Result<T> { Failed = true, Message = message };
	}
}
