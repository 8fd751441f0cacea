/*
 * Compares one property of two parent objects. If both parents are default, the result is equal.
 * If only one is default, the result is unequal and records the other side's property value.
 * Otherwise the property is read from both parents through its getter, and the two values go to
 * the comparer that the stored callback returns for the current context.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace BELDERIX.API.Core.Comparison
{
	public sealed class DiffPropertyComparer : IDiffComparer
	{
		private readonly Func<IDiffContext, IDiffComparer> compareDiff;
		private readonly PropertyInfo propertyInfo;


		public DiffPropertyComparer(Func<IDiffContext, IDiffComparer> compareDiff, PropertyInfo propertyInfo)
		{
			if (compareDiff == null)
			{
				throw new ArgumentNullException(nameof(compareDiff));
			}
			if (propertyInfo == null)
			{
				throw new ArgumentNullException(nameof(propertyInfo));
			}

			this.compareDiff = compareDiff;
			this.propertyInfo = propertyInfo;
		}


		public DiffResult Diff<T>(IDiffContext context, T first, T second, Type objectType, string comparedFieldName)
		{
			// Here first and second are the parent objects, not the property values.
			if (IsDefaultValue(first) && IsDefaultValue(second))
			{
				return new DiffResult(first, second, objectType, comparedFieldName, true, false);
			}

			if (IsDefaultValue(first))
			{
				return new DiffResult(first, GetPropertyValue(second), objectType, comparedFieldName, false, false);
			}

			if (IsDefaultValue(second))
			{
				return new DiffResult(GetPropertyValue(first), second, objectType, comparedFieldName, false, false);
			}

			var diffComparer = compareDiff(context);
			// The values are passed as object, so the nested comparer runs with T = object; with
			// DiffDefaultComparer, boxed ints 5 and 5 are still equal through the virtual Equals.
			return diffComparer.Diff(context, GetPropertyValue(first), GetPropertyValue(second), objectType, comparedFieldName);
		}

		private static bool IsDefaultValue<T>(T first)
		{
			return EqualityComparer<T>.Default.Equals(first, default(T));
		}

		private object GetPropertyValue<T>(T objectToGetPropertyFrom)
		{
			if (EqualityComparer<T>.Default.Equals(objectToGetPropertyFrom, default(T)))
			{
				return default(T);
			}

			// GetGetMethod returns only a public getter.
			return propertyInfo.GetGetMethod().Invoke(objectToGetPropertyFrom, null);
		}
	}
}
