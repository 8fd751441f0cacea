/*
 * Builds the login request from the client id and secret, the user's name and password, and the
 * requested scopes, returned as attribute pairs with no extra headers. The password stays a
 * SecureString until GetAttributes, which turns it into plain text only to fill the attribute map.
 */
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Net.Requests;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;

namespace BELDERIX.API.Licensing.Authentication.Net.Requests
{
	internal sealed class PostRequestAuthorize : RequestBase
	{
		internal string ClientId
		{
			get;
			set;
		}

		internal string ClientSecret
		{
			get;
			set;
		}

		internal string UserName
		{
			get;
			set;
		}

		internal SecureString UserPassword
		{
			private get;
			set;
		}

		internal string Scope
		{
			get;
			set;
		}

		internal PostRequestAuthorize(string clientId, string clientSecret, Credentials credentials)
		{
			ClientId = clientId;
			ClientSecret = clientSecret;
			UserName = credentials.UserName;
			// The SecureString is referenced, not copied, so calling DeletePassword on the
			// credentials before GetAttributes leaves this field cleared and disposed.
			UserPassword = credentials.Password;
		}

		internal void AddScope(string scope)
		{
			if(string.IsNullOrEmpty(Scope))
			{
				Scope = scope;
				return;
			}

			// Adding "auth:login" and then "license:info" gives "auth:login, license:info".
			Scope += ", " + scope;
		}

		protected internal override Dictionary<string, string> GetAttributes()
		{
			return new Dictionary<string, string>
			{
				{"ClientID", ClientId },
				{"ClientSecret", ClientSecret},
				{"UserName", UserName},
				{"UserPassword", SecureStringToString(UserPassword) },
				{"Scope", Scope }
			};
		}

		protected internal override Dictionary<string, string> GetHeaders()
		{
			return new Dictionary<string, string>();
		}
		private string SecureStringToString(SecureString value)
		{
			IntPtr valuePtr = IntPtr.Zero;
			try
			{
				// Copies the secret into unmanaged memory; the finally block zeroes and frees that
				// buffer even if reading it fails.
				valuePtr = Marshal.SecureStringToGlobalAllocUnicode(value);
				return Marshal.PtrToStringUni(valuePtr);
			}
			finally
			{
				Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
			}
		}
	}
}
