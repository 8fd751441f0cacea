/*
 * Compact, read-mostly copy of a feature's attribute values, kept as an array of name, value and
 * modified-flag entries sorted case-insensitively by name. The constructor leaves out unmodified,
 * non-key attributes whose value equals the column default. The indexer finds entries by binary
 * search and falls back to the feature class default for left-out names. Unpack rebuilds a full
 * Feature from the stored entries.
 */
using System;
using System.Collections.Generic;

using Autodesk.Map.IM.Collections.Generic.Comparers;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
	/// <summary>
	/// This class is supposed to be a faster replacement of <seealso cref="Feature"/> but offers less
	/// functionality near the database. It uses explicit sorting to avoid predictable hashing,
	/// which is quite predictable when you generate keys from an integer enumeration.
	/// </summary>
	public class PackedFeature
	{
		private struct Attribute : IComparable<Attribute>
		{
			private string name;
			private object value;
			private bool modified;
	
			public Attribute(string name, object value, bool modified)
			{
				this.name = name;
				this.value = value;
				this.modified = modified;
			}
	
			public string Name
			{
				get { return name; }
			}
	
			public object Value
			{
				get { return value; }
			}
	
			public bool Modified
			{
				get { return modified; }
			}

			public int CompareTo(Attribute other)
			{
				// Invariant-culture, case-insensitive comparison, so lookups by name ignore case
				// and the sort order matches the binary searches below.
				return StringComparer.InvariantCultureIgnoreCase.Compare(name, other.name);
			}
		}
		
		private static ComparableComparer<Attribute> comparer = ComparableComparer<Attribute>.Instance;
		private FeatureClass featureClass;
		private Attribute[] attributes;

		public PackedFeature(Feature feature)
		{
			if (feature == null) throw new ArgumentNullException("feature");
			this.featureClass = feature.FeatureClass;
			List<Attribute> packedAttributes = new List<Attribute>();
			foreach (Autodesk.Map.IM.Data.Attribute attr in feature.Attributes)
			{
				string name = attr.Name;
				object value = attr.Value;
				bool modified = attr.Modified;
				// Primary key and modified attributes are always kept, which Fid relies on.
				if (!modified && !attr.IsPrimaryKey)
				{
					object defaultValue = attr.Default;
					// Null and DBNull count as equal. Examples: default null and value DBNull
					// gives a skip; default 0 and value 0 gives a skip; default 0 and value 5
					// keeps the entry.
					if ((defaultValue == null || (DBNull.Value == defaultValue)) ?
						(value == null || DBNull.Value == value) :
						defaultValue.Equals(value))
					{
						continue;
					}
				}
				packedAttributes.Add(new Attribute(name, value, modified));
			}
			attributes = packedAttributes.ToArray();
			// Sorting once here is what allows Fid and the indexer to use Array.BinarySearch.
			Array.Sort(attributes, comparer);
		}

		public FeatureClass FeatureClass
		{
			get { return featureClass; }
		}

		public long Fid
		{
			get
			{
				// The primary key attribute is always kept by the constructor, so the search is
				// expected to find it.
				Attribute searchAttr = new Attribute(featureClass.Attributes.PrimaryKey.Name, null, false);
				int pos = Array.BinarySearch(attributes, searchAttr, comparer);
				return Convert.ToInt64(attributes[pos].Value);
			}
		}

		public Feature Unpack()
		{
			// Attributes left out during packing keep whatever values CreateFeature gives the new
			// feature.
			Feature feature = featureClass.CreateFeature(-1L);
			for (int i = 0; i < attributes.Length; i++)
			{
				Attribute attr = attributes[i];
				Autodesk.Map.IM.Data.Attribute unpacked = feature.Attributes[attr.Name];
				unpacked.Value = attr.Value;
				// Restoring the Modified flag keeps the rebuilt feature's change state equal to
				// the original's.
				unpacked.Modified = attr.Modified;
			}
			return feature;
		}
		
		public object this[string attributeName]
		{
			get
			{
				Attribute searchAttr = new Attribute(attributeName, null, false);
				int pos = Array.BinarySearch(attributes, searchAttr, comparer);
				if (pos >= 0)
				{
					return attributes[pos].Value;
				}
				// A name missing from the array was dropped for equalling its default, so the
				// default is returned; a name the class does not know throws
				// ArgumentOutOfRangeException.
				Autodesk.Map.IM.Data.Attribute attr = featureClass.Attributes[attributeName];
				if (attr == null)
				{
					throw new ArgumentOutOfRangeException("attributeName");
				}
				return attr.Default;
			}
		}
	}
}
