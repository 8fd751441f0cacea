/*
 * Builds the form fields for an authorization request from a client id, a client secret and a
 * Credentials object, whose user id, password and computer identifier the constructor copies in.
 * Callers may add scopes with AddScope before GetAttributes turns everything into a name-to-value
 * dictionary. The password stays a SecureString and becomes plain text only while that dictionary
 * is built. The request adds no headers.
 */
using System;
using System.Collections.Generic;
using System.Security;
using BELDERIX.API.Licensing.Net.Requests;
using System.Runtime.InteropServices;

namespace BELDERIX.API.Licensing.Authentication.Requests
{
    internal class PostRequestAuthorize : RequestBase
    {
        internal string ClientId { get; set; }
        internal string ClientSecret { get; set; }
        internal string UserName { get; set; }
        internal SecureString UserPassword { private get; set; }
        internal string ComputerIdentifier { get; set; }
        internal string Scope { get; set; }


        /// <summary>
        /// credentials and its BelderixId must be non-null, or the constructor throws
        /// NullReferenceException.
        /// </summary>
        public PostRequestAuthorize(string clientId, string clientSecret, Credentials credentials)
        {   
            ClientId = clientId;
            ClientSecret = clientSecret;
            UserName = credentials.BelderixId.UserId;
            UserPassword = credentials.Password;
            ComputerIdentifier = credentials.BelderixId.ComputerIdentifier;
        }

        /// <summary>
        /// Scopes are joined with ", ", so adding "license:activate" and then "x" gives
        /// "license:activate, x". A null or empty Scope simply takes the first value.
        /// </summary>
        internal void AddScope(string scope)
        {
            if (string.IsNullOrEmpty(Scope))
            {
                Scope = scope;
            }
            else
            {
                Scope += ", " + scope;
            }
        }

        /// <summary>
        /// UserPassword must be set, because converting a null SecureString throws.
        /// </summary>
        public override Dictionary<string, string> GetAttributes()
        {
            return new Dictionary<string, string>
            {
                { "ClientID", ClientId },
                { "ClientSecret", ClientSecret },
                { "UserName", UserName },
                { "UserPassword", SecureStringToString(UserPassword ) },
                { "ComputerIdentifier", ComputerIdentifier },
                { "Scope", Scope }
            };
        }

        /// <summary>
        /// Copies the secret into unmanaged memory and reads it back as a managed string. The
        /// finally block zeroes and frees that copy even when reading fails.
        /// </summary>
        private string SecureStringToString(SecureString value)
        {
            IntPtr ptr = IntPtr.Zero;
            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(ptr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        public override Dictionary<string, string> GetHeaders()
        {
            return new Dictionary<string, string>();
        }
    }
}
