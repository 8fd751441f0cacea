/*
 * A token value with its expiry and type that records whether the value changed since it was
 * loaded or saved.
 */
using BELDERIX.API.Licensing.Authentication.Enums;
using System;

namespace BELDERIX.API.Licensing.Authentication.Models
{
	internal sealed class Token
	{
		private string _value;

		internal string Value
		{
			get => _value;
			set
			{
				// The first assignment always marks the token changed; assigning an equal value
				// again leaves IsChanged as it was.
				if(_value == null || !_value.Equals(value))
					IsChanged = true;

				_value = value;
			}
		}

		internal DateTime Expiration
		{
			get;
			set;
		}

		internal TokenType Type
		{
			get;
			set;
		}

		internal bool IsChanged
		{
			get;
			set;
		}

		internal Token()
		{

		}

		internal Token(string value, DateTime expiration, TokenType type)
		{
			Value = value;
			Expiration = expiration;
			Type = type;
		}

		internal bool IsExpired(int marginMs = 0)
		{
			// With a margin of 10000 ms, a token expiring at 12:00:10 counts as expired from
			// 12:00:00 onward.
			return (DateTime.Now >= Expiration.AddMilliseconds(-marginMs));
		}

		internal Token DeepCopy()
		{
			return (Token)MemberwiseClone();
		}
	}
}
