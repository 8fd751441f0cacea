/*
 * Holds a value that is either present or absent, and a default-constructed instance counts as
 * absent. Values enter only through implicit conversions from None, Some<T> or a raw T, where the
 * raw T is checked for null first. Callers read the value through Match or AsEnumerable.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.API.Core.FunctionalExtensions;

[Serializable]
public struct Option<T> : IEquatable<None>, IEquatable<Option<T>>
{
	private readonly T internalValue;

	private readonly bool isSome;

	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return false;
		}

		return obj is Option<T> && Equals((Option<T>)obj);
	}

	public override int GetHashCode()
	{
		return EqualityComparer<T>.Default.GetHashCode(internalValue) * 397 ^ isSome.GetHashCode();
	}

	private bool IsNone => !isSome;

	private Option(T internalValue)
	{
		// Rejecting null means any Some holds a non-null value, which the Equals call on
		// internalValue relies on.
		if (internalValue == null)
		{
			throw new ArgumentNullException();
		}

		isSome = true;
		this.internalValue = internalValue;
	}

	public static implicit operator Option<T>(None b)
	{
		// The default instance leaves isSome false, and this is how None is represented.
		return default;
	}

	public static implicit operator Option<T>(Some<T> some)
	{
		return new Option<T>(some.Value);
	}

	public static implicit operator Option<T>(T value)
	{
		if (value != null)
		{
			return Fx.Some(value);
		}

		return Fx.FxNone;
	}

	public TReturn Match<TReturn>(Func<TReturn> none, Func<T, TReturn> some)
	{
		if (!isSome)
		{
			return none();
		}

		return some(internalValue);
	}

	public IEnumerable<T> AsEnumerable()
	{
		// Yields zero elements for None and exactly one for Some.
		if (!isSome) yield break;

		yield return internalValue;
	}

	public bool Equals(Option<T> other)
	{
		// Two Nones compare equal without looking at the stored value.
		if (isSome == other.isSome)
		{
			if (!IsNone)
			{
				return internalValue.Equals(other.internalValue);
			}

			return true;
		}

		return false;
	}

	public bool Equals(None b)
	{
		return IsNone;
	}

	public static bool operator ==(Option<T> @this, Option<T> other)
	{
		return @this.Equals(other);
	}

	public static bool operator !=(Option<T> @this, Option<T> other)
	{
		return !(@this == other);
	}

	public override string ToString()
	{
		if (!isSome)
		{
			return "None";
		}

		return $"Some({internalValue})";
	}
}
