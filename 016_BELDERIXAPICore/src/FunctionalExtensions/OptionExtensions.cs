using System;

namespace BELDERIX.API.Core.FunctionalExtensions;

/// <summary>
/// Queries on an Option that need no matching by the caller.
/// </summary>
public static class OptionExtensions
{
	public static bool IsSome<T>(this Option<T> option) => option.Match(() => false, _ => true);

	/// <summary>
	/// The held value; throws on None, so callers check IsSome first.
	/// </summary>
	public static T ValueUnsafe<T>(this Option<T> option) => option.Match(() => throw new InvalidOperationException("None"), value => value);
}
