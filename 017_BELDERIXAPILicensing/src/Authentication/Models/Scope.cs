/*
 * A granted scope name with its last-used time; the named constructor stamps the current local
 * time.
 */
using System;

namespace BELDERIX.API.Licensing.Authentication.Models
{
	internal sealed class Scope
	{
		internal string Name
		{
			get;
			set;
		}

		internal DateTime Lastused
		{
			get;
			set;
		}

		internal Scope()
		{
		}

		internal Scope(string name)
		{
			Name = name;
			Lastused = DateTime.Now;
		}

		internal Scope DeepCopy()
		{
			return (Scope)MemberwiseClone();
		}
	}
}
