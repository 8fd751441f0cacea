/*
 * Guard extensions that callers invoke on a value with the parameter's name, so a missing argument
 * fails at the start of the call rather than later.
 */
using System;

namespace BELDERIX.API.Core.Diagnostics;

/// <summary>
/// Argument guards: each throws when the checked value is missing.
/// </summary>
public static class ArgumentExtensions
{
	public static void ThrowIfIsNull(this object value, string paramName)
	{
		if (value == null)
		{
			throw new ArgumentNullException(paramName);
		}
	}

	/// <summary>
	/// Whitespace-only text such as "  " fails here, while ThrowIfStringIsNullOrEmpty below accepts
	/// it.
	/// </summary>
	public static void ThrowIfStringIsNullOrWhitespace(this string value, string paramName)
	{
		if (string.IsNullOrWhiteSpace(value))
		{
			throw new ArgumentException("Value cannot be null, empty or white space.", paramName);
		}
	}

	public static void ThrowIfStringIsNullOrEmpty(this string value, string paramName)
	{
		if (string.IsNullOrEmpty(value))
		{
			throw new ArgumentException("Value cannot be null or empty.", paramName);
		}
	}
}
