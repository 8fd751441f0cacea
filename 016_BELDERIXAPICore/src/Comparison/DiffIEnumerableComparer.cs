/*
 * Compares two sequences of T by matching items on a key rather than by position. DiffInternal
 * unions both lists, projects each item to its key, and for every distinct key takes the first
 * item on each side that KeyFinder accepts. Each pair is then compared with the comparer the
 * factory returns for T, and the collection counts as equal only if every pair does. KeySelector
 * and KeyFinder can be replaced; the defaults cast an item to TKey and match with object.Equals,
 * which suits the T-to-T instances the factory builds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BELDERIX.API.Core.Comparison
{
	public sealed class DiffIEnumerableComparer<T, TKey> : IDiffComparer
	{
		private Func<T, TKey> keySelector;
		private Func<T, TKey, bool> keyFinder;
		

		public DiffResult Diff<TCompare>(IDiffContext context, TCompare first, TCompare second, System.Type objectType, string comparedFieldName)
		{
			return DiffInternal(context, first as IEnumerable<T>, second as IEnumerable<T>, objectType, comparedFieldName);
		}

		private DiffResult DiffInternal(IDiffContext context, IEnumerable<T> first, IEnumerable<T> second, System.Type objectType, string comparedFieldName)
		{
			// Starts unequal; only the both-null case or the finished loop sets AreEqual.
			var result = new DiffResult(first, second, objectType, comparedFieldName, false, false);
			
			if(first == null && second == null)
			{
				result.AreEqual = true;
				return result;
			}

			// A null side is treated as empty, so each item on the other side pairs with
			// default(T).
			first = first ?? Enumerable.Empty<T>();
			second = second ?? Enumerable.Empty<T>();

			var firstList = first.ToList();
			var secondList = second.ToList();

			// Union drops items that are equal by default equality, and Distinct drops repeated
			// keys. Example with ints: {1,2} against {2,3} gives keys 1, 2, 3 and pairs (1,0),
			// (2,2), (0,3), so the result is unequal. The query is lazy and runs inside the
			// foreach below, rescanning both lists for each key.
			var mergeResultList = firstList.Union(secondList)
												.Select(KeySelector)
												.Distinct()
												.Select(key => new DiffEnumerableResult<T, TKey>
												{
													Key = key, 
													First = firstList.FirstOrDefault(item => KeyFinder(item, key)), 
													Second = secondList.FirstOrDefault(item => KeyFinder(item, key))
												});
			
			var differ = context.DiffComparerFactory.FindDiffComparer(typeof (T));
			var i = 0;
			var allAreEqual = true;
			foreach (var item in mergeResultList)
			{
				// Child names use the position in the merged key order, for example "Items[0]",
				// not the item's index in either list.
				var itemResult = differ.Diff(context, item.First, item.Second, objectType, string.Format(CultureInfo.InvariantCulture, "{0}[{1}]", comparedFieldName, i));
				allAreEqual = allAreEqual && itemResult.AreEqual;
				result.AddChildResult(itemResult);
				i++;
			}
			result.AreEqual = allAreEqual;
			return result;
		}

		public Func<T, TKey> KeySelector
		{
			// The default selector is created on first read and reused afterwards.
			get { return keySelector ?? (keySelector = CreateDefaultKeySelector()); }
			set { keySelector = value; }
		}

		private Func<T, TKey> CreateDefaultKeySelector()
		{
			// The double cast only works when T converts to TKey by a reference or unboxing
			// conversion; otherwise it throws InvalidCastException at diff time.
			return item => (TKey) (object) item;
		}

		public Func<T, TKey, bool> KeyFinder
		{
			get { return keyFinder ?? (keyFinder = CreateDefaultKeyFinder()); }
			set { keyFinder = value; }
		}

		private Func<T, TKey, bool> CreateDefaultKeyFinder()
		{
			return (item, key) => object.Equals(item, key);
		}
	}
}
