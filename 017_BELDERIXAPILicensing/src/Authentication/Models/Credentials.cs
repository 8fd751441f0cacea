/*
 * Holds a user name and a password kept as a SecureString, which DeletePassword clears, disposes
 * and drops.
 */
using System.Security;

namespace BELDERIX.API.Licensing.Authentication.Models
{
	public sealed class Credentials
	{
		public string UserName
		{
			get;
			set;
		}

		public SecureString Password
		{
			internal get;
			set;
		}

		internal void DeletePassword()
		{
			Password.Clear();
			Password.Dispose();
			Password = null;
		}
	}
}
