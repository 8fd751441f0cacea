/*
 * Compares two values with EqualityComparer<T>.Default, so reference types without an Equals
 * override compare by reference. The result is never marked ignored.
 */
using System.Collections.Generic;

namespace BELDERIX.API.Core.Comparison
{
	public sealed class DiffDefaultComparer : IDiffComparer
	{
		public DiffResult Diff<T>(IDiffContext context, T first, T second, System.Type objectType, string comparedFieldName)
		{
			return new DiffResult(first, second, objectType, comparedFieldName, EqualityComparer<T>.Default.Equals(first, second), false);
		}
	}
}
