/*
 * Treats null and empty strings as equal and otherwise falls back to default equality; for
 * example, null and "" are equal, while "" and "a" are not. Values that aren't strings become null
 * under the casts, so two such values also produce an equal result.
 */
namespace BELDERIX.API.Core.Comparison
{
	public sealed class DiffEmptyFriendlyStringComparer : IDiffComparer
	{
		public DiffResult Diff<T>(IDiffContext context, T first, T second, System.Type objectType, string comparedFieldName)
		{
			var firstString = first as string;
			var secondString = second as string;

			if (string.IsNullOrEmpty(firstString) && string.IsNullOrEmpty(secondString))
			{
				return new DiffResult(first, second, objectType, comparedFieldName, true, false);
			}

			return new DiffResult(first, second, objectType, comparedFieldName, System.Collections.Generic.EqualityComparer<T>.Default.Equals(first, second), false);
		}
	}
}
