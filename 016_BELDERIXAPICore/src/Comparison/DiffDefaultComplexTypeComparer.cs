/*
 * Compares two objects of type T property by property. The constructor reflects once over T's
 * public instance properties, skips any marked IgnoreDiff, and keeps a DiffPropertyComparer for
 * each property under a prefixed name. Each of those resolves its own comparer through the
 * context's factory only when a diff runs. Diff starts from an equal result and ANDs in the
 * children; when the two values are already equal by default equality, no children are compared or
 * attached. Callers can drop properties afterwards with RemoveFieldToCompare, using the prefixed
 * names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace BELDERIX.API.Core.Comparison
{
	public sealed class DiffDefaultComplexTypeComparer<T> : IDiffComparer
	{
		private readonly string comparerName;
		/// <summary>
		/// Keys have the form "&lt;comparerName&gt;_&lt;propertyName&gt;", and each key becomes the
		/// ComparedFieldName of its child result.
		/// </summary>
		private readonly Dictionary<string, IDiffComparer> fieldsToCompare = new Dictionary<string, IDiffComparer>(); 


		public DiffDefaultComplexTypeComparer(string comparerName)
		{
			// An empty name also throws ArgumentNullException.
			if (string.IsNullOrEmpty(comparerName))
			{
				throw new ArgumentNullException(nameof(comparerName));
			}

			this.comparerName = comparerName;
			InitializeFieldComparers();
		}

		private void InitializeFieldComparers()
		{
			var propertiesToCheck = typeof (T).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);
			
			foreach (var propertyInfo in propertiesToCheck)
			{
				if (propertyInfo.GetCustomAttributes(typeof (IgnoreDiffAttribute), true).Length == 0)
				{
					fieldsToCompare.Add(GetComparerName(propertyInfo), CreateDiffPropertyComparer(propertyInfo));
				}
			}
		}

		private DiffPropertyComparer CreateDiffPropertyComparer(PropertyInfo propertyInfo)
		{
			// The lambda delays the lookup until diff time. A comparer registered on the factory
			// later still applies, as long as that property type hasn't been looked up yet.
			return new DiffPropertyComparer(context => context.DiffComparerFactory.FindDiffComparer(propertyInfo.PropertyType), propertyInfo);
		}

		private string GetComparerName(PropertyInfo propertyInfo)
		{
			return GetComparerName(propertyInfo.Name);
		}

		public string GetComparerName(string fieldName)
		{
			// Example: comparerName "Order" and property "Total" give "Order_Total".
			return string.Format(CultureInfo.InvariantCulture, "{0}_{1}", comparerName, fieldName);
		}

		/// <summary>
		/// TCompare isn't tied to T; each property comparer reads its property by reflection from
		/// whatever objects are passed in.
		/// </summary>
		public DiffResult Diff<TCompare>(IDiffContext context, TCompare first, TCompare second, System.Type objectType, string comparedFieldName)
		{
			if (context == null)
			{
				throw new ArgumentNullException(nameof(context));
			}
			
			var diffResult = new DiffResult(first, second, objectType, comparedFieldName, true, false);

			var childrenAreEqual = DiffChildren(context, first, second, objectType, diffResult);
			diffResult.AreEqual &= childrenAreEqual;

			
			return diffResult;
		}

		private bool DiffChildren<TCompare>(IDiffContext context, TCompare first, TCompare second, System.Type objectType, DiffResult mainObjectResult)
		{
			// Pairs that are equal here, including both null or the same reference, return true
			// with no children, so their ChildResults stays empty.
			if (EqualityComparer<TCompare>.Default.Equals(first, second))
			{
				return true;
			}

			var childResults = new List<IDiffResult>();
			var childrenAreEqual = true;
			foreach (var fieldPair in fieldsToCompare)
			{
				// Every property is compared even after a mismatch, so the full set of child
				// results is collected.
				var propertyResult = fieldPair.Value.Diff(context, first, second, objectType, fieldPair.Key);
				childResults.Add(propertyResult);
				childrenAreEqual = childrenAreEqual && propertyResult.AreEqual;
			}
			mainObjectResult.AddRangeChildResult(childResults);

			return childrenAreEqual;
		}

		public IEnumerable<string> FieldNamesToCompare
		{
			get { return fieldsToCompare.Keys; }
		}

		public void RemoveFieldToCompare(string fieldName)
		{
			fieldsToCompare.Remove(fieldName);
		}
	}
}
