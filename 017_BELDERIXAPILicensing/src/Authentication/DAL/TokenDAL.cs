using BELDERIX.API.Licensing.Authentication.Enums;
using Newtonsoft.Json;
using System;

namespace BELDERIX.API.Licensing.Authentication.DAL
{
	/// <summary>
	/// ValueConfidential is marked [JsonIgnore], so it is never written to JSON and only the
	/// credential store keeps it.
	/// </summary>
	public sealed class TokenDAL
	{
		// Properties

		/// <summary>
		/// Value
		/// </summary>
		public string Value
		{
			get;
			set;
		}

		/// <summary>
		/// Value stored in confidential storage
		/// </summary>
		[JsonIgnore]
		public string ValueConfidential
		{
			get;
			set;
		}

		/// <summary>
		/// Expiration date and time
		/// </summary>
		public DateTime Expiration
		{
			get;
			set;
		}

		/// <summary>
		/// Token type
		/// </summary>
		public TokenType Type
		{
			get;
			set;
		}
	}
}
