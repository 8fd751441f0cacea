/*
 * Holds the configuration for the model attribute check: the feature class name, the model class
 * name, and two name lists, one for attributes to copy and one for attributes to ignore. The
 * constructor fills both lists from comma-separated strings and skips a list whose string is null
 * or empty. The public range methods can extend the lists later. Empty names are dropped at every
 * step, but duplicates are kept. DefaultIgnoreAttributeNames supplies a ready-made ignore string.
 */
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
	public sealed class ModelAttributesCheckerSettings
	{
		public string FeatureClassName { get; private set; }
		public string ModelClassName { get; private set; }

		/// <summary>
		/// Three-argument form that leaves the copy list empty. Its first two arguments become
		/// FeatureClassName and ModelClassName.
		/// </summary>
		public ModelAttributesCheckerSettings(
			string modelFeatureClassName,
			string modelAttributesFeatureClassName,
			string ignoreAttributeNames
		)
			: this(modelFeatureClassName, modelAttributesFeatureClassName, string.Empty, ignoreAttributeNames)
		{
		}

		private readonly List<string> ignoreAttributeNamesList = new List<string>();
		private readonly List<string> copyAttributeNamesList = new List<string>();

		public ModelAttributesCheckerSettings(
			string featureClassName,
			string modelClassName,
			string copyAttributesCsvString,
			string ignoreAttributesCsvString
		)
		{
			this.FeatureClassName = featureClassName;
			this.ModelClassName = modelClassName;

			if(!string.IsNullOrEmpty(copyAttributesCsvString))
			{
				AddCopyAttributeRange(this.SplitCommaSeparatedValues(copyAttributesCsvString));
			}
			if(!string.IsNullOrEmpty(ignoreAttributesCsvString))
			{
				AddToIgnoreAttributeRange(this.SplitCommaSeparatedValues(ignoreAttributesCsvString));
			}
		}

		/// <summary>
		/// Returns the live list, so names added later through AddToIgnoreAttributeRange also
		/// appear through references that were obtained earlier.
		/// </summary>
		public IEnumerable<string> IgnoreAttributeNames { get => ignoreAttributeNamesList; }

		public IEnumerable<string> CopyAttributeNames { get => copyAttributeNamesList; }

		public void AddCopyAttributeRange(IEnumerable<string> copyAttributes)
		{
			if(copyAttributes == null)
			{
				return;
			}

			foreach(var copyAttribute in copyAttributes)
			{
				AddCopyAttribute(copyAttribute);
			}
		}

		private void AddCopyAttribute(string copyAttribute)
		{
			// Skips empty items such as the middle one in "a,,b"; repeated names are added again.
			if(string.IsNullOrEmpty(copyAttribute))
			{
				return;
			}

			this.copyAttributeNamesList.Add(copyAttribute);
		}

		public void AddToIgnoreAttributeRange(IEnumerable<string> toIgnoreAttributes)
		{
			if(toIgnoreAttributes == null)
			{
				return;
			}

			foreach(var toIgnoreAttribute in toIgnoreAttributes)
			{
				AddToIgnoreAttribute(toIgnoreAttribute);
			}
		}

		private void AddToIgnoreAttribute(string toIgnoreAttribute)
		{
			if(string.IsNullOrEmpty(toIgnoreAttribute))
			{
				return;
			}

			this.ignoreAttributeNamesList.Add(toIgnoreAttribute);
		}

		/// <summary>
		/// Only leading whitespace is trimmed, so "A, B " yields "A" and "B " with its trailing
		/// space kept. The Select is lazy and is enumerated by the range methods.
		/// </summary>
		public IEnumerable<string> SplitCommaSeparatedValues(string commaSeparatedList)
		{
			return commaSeparatedList
				.Split(',')
				.Select(splittedValue => splittedValue.TrimStart());
		}

		/// <summary>
		/// Comma-separated names in the same form that the constructors' ignore argument accepts.
		/// </summary>
		public static string DefaultIgnoreAttributeNames { get => "FID,MODEL_GROUP,MODEL_NAME,ILI2_OID,ILI2_OID_MODEL,JOB_VERSION,USER_FLAG_MODEL,VALUE,NARRATIVE_MODEL"; }
	}
}
