/*
 * Serializable name-and-version record for installed software, written as the XML attributes name
 * and version. Equality and hashing use the name alone, compared case-insensitively in the current
 * culture.
 */
using System;
using System.Xml.Serialization;

namespace BELDERIX.API.Core.Products {
	[Serializable]
	public class Software
	{
		[XmlAttribute("name")]
		public string Name { get; set; }

		[XmlAttribute("version")]
		public string Version { get; set; }

		public Software(string name, string version)
		{
			Name = name;
			Version = version;
		}

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to create instances when
		/// deserializing.
		/// </summary>
		public Software()
		{ }

		// Fügt den Namen mit der Version zusammen.
		public string GetNameWithVersion()
		{
			// For Name "Tool" and Version "1.2" this gives "Tool (1.2)".
			return string.Format("{0} ({1})", Name, Version);
		}

		public override bool Equals(object obj)
		{
			if (obj is Software)
			{
				Software objSW = (Software)obj;
				// The version is ignored, so "Tool" 1.0 and "TOOL" 2.0 are equal.
				return Name.Equals(objSW.Name, StringComparison.CurrentCultureIgnoreCase);
			}
			else
			{
				return false;
			}

		}

		public bool Equals(Software other)
		{
			if (other is null)
				return false;
			return Name.Equals(other.Name, StringComparison.CurrentCultureIgnoreCase);
		}

		public static bool operator ==(Software obj1, Software obj2)
		{
			if (obj1 is null)
				return obj2 is null;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(Software obj1, Software obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// Hashes with the same comparer as Equals, so names that compare equal give equal hash
			// codes in sets and dictionaries.
			return StringComparer.CurrentCultureIgnoreCase.GetHashCode(Name);
		}
	}

}
