/*
 * Represents the signed-in identity: a lower-cased name, a verified flag tied to that name, access
 * and refresh tokens, and granted scopes with last-used times. Verification is remembered through
 * verifiedName, so changing the name clears it and setting the verified name again restores it.
 * DeepCopy gives callers a copy whose scopes and tokens are separate objects.
 */
using BELDERIX.API.Core.Linq;
using BELDERIX.API.Licensing.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.API.Licensing.Authentication.Models
{
	public sealed class BelderixId
	{
		private bool isVerified = false;
		private string verifiedName = string.Empty;
		private string name = string.Empty;

		public string Name
		{
			get => name;
			internal set
			{
				// After verifying "alice", setting "Bob" clears the flag; setting "Alice" again
				// yields "alice", which matches verifiedName and restores it.
				name = value?.ToLower();
				if(name != verifiedName)
				{
					isVerified = false;
				}
				else
				{
					if(!string.IsNullOrEmpty(verifiedName))
					{
						isVerified = true;
					}
				}
			}
		}

		public bool IsVerified
		{
			get => isVerified;
			internal set
			{
				isVerified = value;

				if(isVerified)
				{
					// Captures the current Name, so Name must be set before IsVerified, as the
					// mapper's initializer does.
					verifiedName = Name;
				}
				else
				{
					verifiedName = string.Empty;
				}
			}
		}

		internal Token AccessToken
		{
			get;
			set;
		}

		internal Token RefreshToken
		{
			get;
			set;
		}

		internal List<Scope> Scopes
		{
			get;
			set;
		} = new List<Scope>();

		public BelderixId()
		{
		}

		public BelderixId(string name)
		{
			Name = name;
		}

		public override string ToString()
		{
			if(string.IsNullOrEmpty(Name))
				return Resources.LoggedOut;

			return Name + (isVerified ? string.Empty : Resources.NotVerified);
		}

		internal bool HasScope(string scope)
		{
			// A null Scopes list gives false; a scope with a null Name throws.
			return (Scopes?.Any((elem) =>
			{
				return elem.Name.Equals(scope);
			})).GetValueOrDefault();
		}

		internal void ScopeUpdateLastusedDate(string scope)
		{
			DateTime now = DateTime.Now;
			Scopes?.Where(elem => elem.Name.Equals(scope)).ForEach(elem => elem.Lastused = now);
		}

		internal void ScopesUpdateLastusedDate(string[] scopes)
		{
			DateTime now = DateTime.Now;
			Scopes?.Where((elem) => scopes.Contains(elem.Name)).ForEach(elem => elem.Lastused = now);
		}

		internal BelderixId DeepCopy()
		{
			// MemberwiseClone copies the flags and strings; the list and tokens are replaced below
			// so the copy shares no mutable objects.
			BelderixId belderixIdCopy = (BelderixId)MemberwiseClone();

			belderixIdCopy.Scopes = new List<Scope>();
			foreach(Scope scope in Scopes)
			{
				belderixIdCopy.Scopes.Add(scope.DeepCopy());
			}
			belderixIdCopy.AccessToken = AccessToken?.DeepCopy();
			belderixIdCopy.RefreshToken = RefreshToken?.DeepCopy();

			return belderixIdCopy;
		}
	}
}
