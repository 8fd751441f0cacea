using System;

namespace BELDERIX.API.Licensing.Authentication.DAL
{
	public sealed class ScopeDAL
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
		/// Last used
		/// </summary>
		public DateTime Lastused
		{
			// This holds local time, as stamped by DateTime.Now.
			get;
			set;
		}
	}
}
