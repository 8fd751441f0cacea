/*
 * Pairs the items from two collections that share a key; an item missing from one side stays at
 * default.
 */
namespace BELDERIX.API.Core.Comparison
{
	public sealed class DiffEnumerableResult<T, TKey>
	{
		public TKey Key { get; set; }
		public T First { get; set; }
		public T Second { get; set; }
	}
}
