using BELDERIX.API.Core.Diagnostics;
using BELDERIX.API.Core.FunctionalExtensions;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace BELDERIX.API.Core.Linq
{
    public static class EnumerableOfTExtensions
    {
        /// <summary>
        /// Determines whether the two specified arrays are of the same type and contain the same objects.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        private static bool ArePermutationsInternal<T, TElement>(IEnumerable<T> first, IEnumerable<T> second,
            Func<T, T> keySelector, Func<T, TElement> elementSelector)
        {
            // Two null sequences count as permutations; exactly one null does not.
            if (HasNullLists(first, second))
            {
                return AreNullLists(first, second);
            }
            // Only how often each key occurs is compared. Group contents from the element selector
            // are never compared.
            var firstLookup = first.ToLookup(keySelector, elementSelector);
            var secondLookup = second.ToLookup(keySelector, elementSelector);
            // Equal key counts, plus matching per-key counts, mean the same multiset. A key
            // missing from the second lookup gives an empty group of count 0. Example: {1,1,2} vs
            // {1,2,2} has the same keys but counts 2,1 vs 1,2, so false.
            return HaveSameLookupCount(firstLookup, secondLookup) 
                && firstLookup.All(firstGroup => secondLookup[firstGroup.Key].Count() == firstGroup.Count());
        }

        /// <summary>
        /// Determines whether the two specified arrays are permutations of each other.
        /// <para>If both arrays are null, they are permutations of each other.</para>
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <example>
        /// <para>The method will return false for the following arrays:</para>
        /// <para>{ 1, 1, 2, 3, 4 }</para>
        /// <para>{ 1, 2, 2, 3, 4 }</para>
        /// <para>since they are the same size but have a different (item, occurrence count).</para>
        /// </example>
        public static bool ArePermutations<T, TElement>(IEnumerable<T> first, IEnumerable<T> second,
                    Func<T, T> keySelector, Func<T, TElement> elementSelector)
        {          
            return ArePermutationsInternal(first, second, keySelector, elementSelector);
        }

        /// <summary>
        /// Determines whether the two specified arrays are permutations of each other.
        /// <para>If both arrays are null, they are permutations of each other.</para>
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        /// <example>
        /// <para>The method will return false for the following arrays:</para>
        /// <para>{ 1, 1, 2, 3, 4 }</para>
        /// <para>{ 1, 2, 2, 3, 4 }</para>
        /// <para>since they are the same size but have a different (item, occurrence count).</para>
        /// </example>
        public static bool ArePermutations<T>(IEnumerable<T> first, IEnumerable<T> second, Func<T,T> keySelector)
        {
            // Items with equal selected keys are treated as interchangeable.
            return ArePermutationsInternal(first, second, keySelector, item => item);
        }

        public static bool ArePermutations<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            // Items are compared by their default equality, so {1,2,2} and {2,1,2} are
            // permutations.
            return ArePermutationsInternal(first, second, key => key, item => item);
        }

        private static bool HaveSameLookupCount<T, TElement>(ILookup<T, TElement> firstLookup,
            ILookup<T, TElement> secondLookup)
        {
            return firstLookup.Count == secondLookup.Count;
        }

        private static bool HasNullLists<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            return first == null || second == null;
        }

        private static bool AreNullLists<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            return first == null && second == null;
        }

#nullable disable
        /// <summary>
        /// Converts the specified flat structure to a hierarchical structure based on the specified sources.
        /// </summary>
        /// <typeparam name="T">The type of the enumerable source.</typeparam>
        /// <param name="source">The source.</param>
        /// <param name="parentSelector">The parent selector.</param>
        /// <param name="childrenSelector">The children selector.</param>
        /// <param name="root">The root.</param>
        /// <returns>Hierarchical implementation of the enumerable source.</returns>
#nullable enable
        public static IEnumerable<T> AsHierarchy<T>(this IEnumerable<T> source,
            Func<T, T> parentSelector, Expression<Func<T, IEnumerable<T>>> childrenSelector, T root = default)
        {
            // Copied once because each recursion level filters the whole source again.
            source = (source ?? Enumerable.Empty<T>()).ToArray();

            // A null parent matches a null root.
            var entities = source.Where(x => object.Equals(parentSelector(x), root)).ToArray();

            // Children are assigned only when childrenSelector is a direct property access such as
            // x => x.Children. Parent links must form a tree, because each level recurses eagerly.
            foreach (var entity in entities)
            {
                ((childrenSelector.Body as MemberExpression)?.Member as System.Reflection.PropertyInfo)?.SetValue(entity,
                    source.AsHierarchy(parentSelector, childrenSelector, entity), null);
            }
            return entities;
        }

        /// <summary>
        /// Splits list of items into several smaller (chunkSize) lists.
        /// </summary>
        /// <typeparam name="T">The type of the enumerable list.</typeparam>
        /// <param name="list">The list.</param>
        /// <param name="chunkSize">Size of the chunk.</param>
        /// <returns>IEnumerable&lt;IEnumerable&lt;T&gt;&gt;.</returns>
        public static IEnumerable<IEnumerable<T>> Chunk<T>(this IEnumerable<T> list, int chunkSize)
        {
            // Checked before the null test, so a bad size fails even for a null list.
            if (chunkSize < 1)
            {
                throw new ArgumentOutOfRangeException($"{nameof(chunkSize)}",
                    Properties.Resources.EnumerableOfTExtensions_ChunkSizeIsSmallerThan1);
            }

            // A null list gives null, not an empty sequence.
            if (list is null)
            {
                return null!;
            }

            // The element index maps position p to group p / chunkSize. Example: 7 items with
            // chunkSize 3 give chunks of 3, 3 and 1.
            return list.Select((item, index) => (item, index))
                .GroupBy(x => x.index / chunkSize, x => x.item).Select(part => part.AsEnumerable());
        }

        /// <summary>
        /// Returns a function that wraps one value in a one-element sequence.
        /// </summary>
        public static Func<T, IEnumerable<T>> Return<T>() => t => Fx.ParamsList(t);

        public static IEnumerable<T> Append<T>(this IEnumerable<T> source, params T[] ts)
        {
            return source.Concat(ts);
        }

        /// <summary>
        /// This is an iterator, so the null check runs when enumeration starts, not at the call.
        /// </summary>
        public static IEnumerable<T> Prepend<T>(this IEnumerable<T> source, T val)
        {
            source.ThrowIfIsNull(nameof(source));
            yield return val;
            foreach (var item in source)
            {
                yield return item;
            }
        }

        public static Option<T> Find<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            source.ThrowIfIsNull(nameof(source));
            predicate.ThrowIfIsNull(nameof(predicate));
            // Relies on an implicit conversion from T to Option<T>.
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    return item;
                }
            }
            return Fx.None;
        }

        public static T FirstOr<T>(this IEnumerable<T> source, T defaultValue)
        {
            // Head gives None for both empty and null sources, so both fall back to defaultValue.
            return Head(source).Match(() => defaultValue, t => t);
        }

        /// <summary>
        /// Runs the action eagerly over all items, then returns a single Unit whatever the source
        /// length.
        /// </summary>
        public static IEnumerable<Unit> ForEachUnit<T>(this IEnumerable<T> source, Action<T> action)
        {
            source.ThrowIfIsNull(nameof(source));
            action.ThrowIfIsNull(nameof(action));
            foreach (var item in source)
            {
                action(item);
            }
            return Fx.ParamsList(Fx.Unit());
        }

        /// <summary>
        /// mapItemFunc runs eagerly inside Aggregate. The result is a lazy chain nested one Append
        /// deep per item.
        /// </summary>
        public static IEnumerable<TR> Map_InTermsOfFold<T, TR>(this IEnumerable<T> source, Func<T, TR> mapItemFunc)
        {
            mapItemFunc.ThrowIfIsNull(nameof(mapItemFunc));
            return source
                .Aggregate(Fx.ParamsList<TR>(), (IEnumerable<TR> resultList, T item) => resultList.Append(mapItemFunc(item)));
        }

        public static IEnumerable<T> Where_InTermsOfFold<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            predicate.ThrowIfIsNull(nameof(predicate));
            // The predicate runs eagerly during the fold. Only matching items add a nesting level.
            return source.Aggregate(Fx.ParamsList<T>(), (ts, t) => predicate(t) ? ts.Append(t) : ts);
        }

        public static IEnumerable<TR> Bind_InTermsOfFold<T, TR>(this IEnumerable<T> source, Func<T, IEnumerable<TR>> bindFunc)
        {
            bindFunc.ThrowIfIsNull(nameof(bindFunc));
            // bindFunc runs eagerly. The sequences it returns are enumerated only when the result
            // is.
            return source.Aggregate(Fx.ParamsList<TR>(), (resultLits, t) => resultLits.Concat(bindFunc(t)));
        }
        public static IEnumerable<TReturn> Map<T, TReturn>(this IEnumerable<T> source, Func<T, TReturn> mapFunc)
        {
            source.ThrowIfIsNull(nameof(source));
            mapFunc.ThrowIfIsNull(nameof(mapFunc));
            return source.Select(mapFunc);
        }
        public static TReturn Match<T, TReturn>(this IEnumerable<T> list, Func<TReturn> empty, 
            Func<T, IEnumerable<T>, TReturn> otherwise)
        {
            empty.ThrowIfIsNull(nameof(empty));
            otherwise.ThrowIfIsNull(nameof(otherwise));
            // The tail is list.Skip(1), so using it enumerates the source again from the start.
            return list.Head().Match(empty, head => otherwise(head, list.Skip(1)));
        }

        public static Option<T> Head<T>(this IEnumerable<T> list)
        {
            // Null is treated the same as empty.
            if (list == null)
            {
                return Fx.None;
            }
            var enumerator = list.GetEnumerator();
            // Reads at most one element, so infinite sequences are fine.
            return enumerator.MoveNext() ? Fx.Some(enumerator.Current) : Fx.None;
        }
        public static IEnumerable<Func<T2, R>> Map<T1, T2, R>(this IEnumerable<T1> list, Func<T1, T2, R> func)
        {
            // Each item becomes a function waiting for the second argument.
            return list.Map(Fx.Curry(func));
        }

        public static IEnumerable<Func<T2, Func<T3, R>>> Map<T1, T2, T3, R>(this IEnumerable<T1> opt, Func<T1, T2, T3, R> func)
        {
            return opt.Map(Fx.Curry(func));
        }

        public static IEnumerable<R> Bind<T, R>(this IEnumerable<T> list, Func<T, IEnumerable<R>> func)
        {
            return list.SelectMany(func);
        }

        public static IEnumerable<T> Flatten<T>(this IEnumerable<IEnumerable<T>> list)
        {
            return list.SelectMany(x => x);
        }

        public static IEnumerable<R> Bind<T, R>(this IEnumerable<T> list, Func<T, Option<R>> func)
        {
            return list.Bind(t => func(t).AsEnumerable());
        }

        public static IEnumerable<RR> SelectMany<T, R, RR>(this IEnumerable<T> source, Func<T, Option<R>> bind, Func<T, R, RR> project)
        {
            // Items whose bind result is None are skipped, so ValueUnsafe is only reached for
            // Some. This signature also lets an Option be used as a second from clause in query
            // syntax.
            return source.Select(t => new { t, opt = bind(t) })
            .Where(b => b.opt.IsSome())
            .Select(b => project(b.t, b.opt.ValueUnsafe()));
        }

        public static IEnumerable<T> TakeWhile<T>(this IEnumerable<T> @this, Func<T, bool> pred)
        {
            foreach (var item in @this)
            {
                // Stops at the first item that fails pred. Later matching items are not yielded.
                if (pred(item))
                {
                    yield return item;
                }
                else
                {
                    break;
                }
            }
        }

        public static IEnumerable<T> DropWhile<T>(this IEnumerable<T> @this, Func<T, bool> pred)
        {
            var dropping = true;
            foreach (var item in @this)
            {
                // Once an item is yielded the flag stays false, so later matches are kept.
                // Example: pred x < 3 over {1,2,5,1} yields {5,1}.
                if (dropping && pred(item))
                {
                    continue;
                }
                yield return item;
                dropping = false;
            }
        }

        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // A null source or selector gives an empty sequence. The first element for each key
            // wins; HashSet also accepts a null key.
            if (source is null || keySelector is null)
            {
                yield break;
            }

            var knownKeys = new HashSet<TKey>();
            foreach (var element in source)
            {
                if (knownKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// If the source is null will return the specified enumerable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T>? source)
        {
            return source ?? Enumerable.Empty<T>();
        }

        /// <summary>
        /// Enumerates elements expanding them with the selected traverser and return them depth traverse.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="elementSelector">Function to expand an element in the next level of elements</param>
        /// <returns></returns>
        public static IEnumerable<T> Expand<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> elementSelector)
        {
            // Depth-first preorder without recursion: each item is yielded before its children,
            // and the parent enumerator waits on the stack. Example: A with children B and C,
            // where B has D, yields A, B, D, C. Cyclic child links never end.
            if (source is null || elementSelector is null)
            {
                yield break;
            }

            var stack = new Stack<IEnumerator<T>>();

            var e = source.GetEnumerator();
            try
            {
                while (true)
                {
                    while (e.MoveNext())
                    {
                        var item = e.Current;
                        yield return item;

                        var elements = elementSelector(item);
                        // A null child sequence marks a leaf; the current level carries on.
                        if (elements is null)
                            continue;

                        stack.Push(e);
                        e = elements.GetEnumerator();
                    }

                    if (stack.Count == 0)
                        break;

                    // The finished child enumerator is disposed before its parent resumes.
                    e.Dispose();
                    e = stack.Pop();
                }
            }
            finally
            {
                // This also runs when the caller stops early, so enumerators still on the stack
                // get disposed.
                e?.Dispose();

                //fallback if stack is not empty
                while (stack.Count != 0)
                {
                    stack.Pop()?.Dispose();
                }
            }
        }

        /// <summary>
        /// Invoke custom action for each element in the sequence
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        public static void ForEach<T>(this IEnumerable<T>? source, Action<T>? action)
        {
            if (source is null)
                return;

            // A null action becomes a no-op, so the source is still enumerated.
            action ??= _ => { };
            foreach (var element in source)
            {
                action(element);
            }
        }

        public static IEnumerable<T> IgnoreNullItems<T>(this IEnumerable<T?> source) where T : class
        {
            // Runs only when enumeration starts, because this is an iterator.
            source.ThrowIfIsNull(nameof(source));

            foreach (var item in source)
            {
                if (item is not null)
                {
                    yield return item;
                }
            }
        }

        public static IOrderedEnumerable<TSource> OrderBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TKey, int> comparison)
        {
            // The comparison receives the selected keys, not the elements.
            return source.OrderBy(keySelector, ComparerFactory<TKey>.Create(comparison));
        }

        public static IOrderedEnumerable<TSource> OrderByDescending<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TKey, int> comparison)
        {
            return source.OrderByDescending(keySelector, ComparerFactory<TKey>.Create(comparison));
        }

        public static IEnumerable<T> Shuffle<T>(this IEnumerable<T> source)
        {
            // Uses a new Random on each call, so the order can't be reproduced. Pass a seeded
            // Random to get a repeatable order.
            return source.Shuffle(new Random());
        }

        /// <summary>
        /// Enumerates list randomly, elements are changing position in the list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="rng"></param>
        /// <returns></returns>
        public static IEnumerable<T> Shuffle<T>(this IEnumerable<T> source, Random rng)
        {
            // Checked outside the iterator so the checks run at the call, not on first
            // enumeration.
            source.ThrowIfIsNull(nameof(source));
            rng.ThrowIfIsNull(nameof(rng));
            return ShuffleIterator(source, rng);
        }

        private static IEnumerable<T> ShuffleIterator<T>(this IEnumerable<T> source, Random rng)
        {            
            // The source is buffered again on each enumeration, so each pass gives a fresh order.
            var buffer = source.ToArray();
            var counter = 0;
            while (counter < buffer.Length)
            {
                // Incremental Fisher–Yates: j is drawn from the unshuffled tail [counter, Length),
                // and buffer[counter] moves into slot j so it stays available. Example: with
                // length 4 and counter 1, j is 1, 2 or 3. Stopping early costs only the draws
                // made.
                var j = rng.Next(counter, buffer.Length);
                yield return buffer[j];
                buffer[j] = buffer[counter];
                counter++;
            }
        }
    }
}
