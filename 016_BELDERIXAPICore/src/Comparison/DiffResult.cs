/*
 * A mutable diff node holding the two compared values, their type, the field name, the equality
 * and ignore flags, and nested child results. Comparers build one node per comparison and attach
 * children for each property or collection item. Both add methods skip null children.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.API.Core.Comparison
{
	public sealed class DiffResult : IDiffResult
	{
		private readonly List<IDiffResult> childResults = new List<IDiffResult>();

		public DiffResult()
		{
		}

		public DiffResult(object first, object second, Type objectType, string comparedFieldName, bool isEqual, bool isIgnored = false)
		{
			First = first;
			Second = second;
			ComparedFieldName = comparedFieldName;
			ObjectType = objectType;
			AreEqual = isEqual;
			IsIgnored = isIgnored;

		}

		public Type ObjectType { get; set; }
		public object First { get; set; }
		public object Second { get; set; }
		public string ComparedFieldName { get; set; }
		public bool AreEqual { get; set; }
		public bool IsIgnored { get; set; }

		public IEnumerable<IDiffResult> ChildResults
		{
			// Returns the live list, so results added later are visible through an enumerable
			// obtained earlier.
			get { return childResults; }
		}

		public void AddChildResult(IDiffResult diffResult)
		{
			if (diffResult != null)
			{
				childResults.Add(diffResult);
			}
		}

		public void AddRangeChildResult(IEnumerable<IDiffResult> diffResults)
		{
			if (diffResults == null)
			{
				return;
			}

			foreach (var diffResult in diffResults)
			{
				AddChildResult(diffResult);
			}
		}
	}
}
