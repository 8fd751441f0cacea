using System;
using BELDERIX.API.Core.Properties;

namespace BELDERIX.API.Core.FunctionalExtensions;

/// <summary>
/// A present value; converts implicitly to an Option holding it. Null is refused.
/// </summary>
[Serializable]
public struct Some<T>
{
	public T Value { get; }

	public Some(T value)
	{
		if (value == null)
		{
			throw new ArgumentNullException(nameof(value), Resources.Some_ArgumentNullException);
		}

		Value = value;
	}

	public override string ToString() => $"Some({Value})";
}
