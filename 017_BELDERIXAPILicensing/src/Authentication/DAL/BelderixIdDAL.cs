using System.Collections.Generic;

namespace BELDERIX.API.Licensing.Authentication.DAL
{
	/// <summary>
	/// This is the file form of BelderixId. Scopes must stay non-null, because DalToDomain iterates
	/// it without a check.
	/// </summary>
	public sealed class BelderixIdDAL
	{
		// Properties

		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Verification status
		/// </summary>
		public bool IsVerified
		{
			get;
			set;
		}

		/// <summary>
		/// Access token
		/// </summary>
		public TokenDAL AccessToken
		{
			get;
			set;
		}

		/// <summary>
		/// Refresh token
		/// </summary>
		public TokenDAL RefreshToken
		{
			get;
			set;
		}

		/// <summary>
		/// Scopes
		/// </summary>
		public List<ScopeDAL> Scopes
		{
			get;
			set;
		} = new List<ScopeDAL>();
	}
}
