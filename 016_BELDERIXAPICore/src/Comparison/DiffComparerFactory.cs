/*
 * Picks and caches an IDiffComparer for each runtime type. FindDiffComparer checks for null and
 * hands off to GetTypeComparer. On a cache miss, that method uses a collection comparer for any
 * type that exposes IEnumerable<T> other than string, and a DiffDefaultComparer for everything
 * else, then stores the choice in the shared dictionary. Callers can register their own comparer
 * through AddTypeComparer, but only before the first lookup for that type, because registering the
 * same key twice throws. The static generic-interface helpers do the reflection behind the
 * collection test.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.API.Core.Comparison
{
	public sealed class DiffComparerFactory : IDiffComparerFactory
	{
		/// <summary>
		/// Keyed by exact runtime type. Entries are never replaced or removed, so the first
		/// comparer registered or built for a type serves every later lookup.
		/// </summary>
		private readonly Dictionary<Type, IDiffComparer> typeComparers = new Dictionary<Type, IDiffComparer>();


		public IDiffComparer FindDiffComparer(Type type)
		{
			if (type == null)
			{
				throw new ArgumentNullException(nameof(type));
			}

			return GetTypeComparer(type);
		}

		/// <summary>
		/// Example: for List&lt;int&gt; the IEnumerable&lt;int&gt; interface is found. If
		/// IEnumerable&lt;int&gt; already has a comparer, List&lt;int&gt; reuses it; otherwise a
		/// DiffIEnumerableComparer&lt;int,int&gt; is built and cached under List&lt;int&gt;.
		/// </summary>
		private IDiffComparer GetTypeComparer(Type type)
		{
			if (!typeComparers.ContainsKey(type))
			{
				// String is excluded because it implements IEnumerable<char> and would otherwise
				// be diffed character by character.
				if (!IsIEnumerableTypeToIgnore(type) && ImplementsIEnumerableOfTInterface(type))
				{
					Type iEnumerable = GetIEnumerableOfTInterface(type);

					if (typeComparers.ContainsKey(iEnumerable))
					{
						// Storing the concrete type under the interface's comparer means the next
						// lookup for it hits the cache directly.
						AddTypeComparer(type, typeComparers[iEnumerable]);
						return typeComparers[iEnumerable];
					}
					
					// Key type equals element type, so the default key selector casts each element
					// to itself and items are matched with object.Equals.
					var elementType = iEnumerable.GetGenericArguments()[0];
					var collectionDiffer = Activator.CreateInstance(typeof (DiffIEnumerableComparer<,>).MakeGenericType(elementType, elementType));
					AddTypeComparer(type, collectionDiffer as IDiffComparer);
				}
				else
				{
					AddTypeComparer(type, new DiffDefaultComparer());
				}
			}
			
			return typeComparers[type];
		}

		private static bool ImplementsIEnumerableOfTInterface(Type type)
		{
			return ImplementsGenericInterface(type, typeof(IEnumerable<>));
		}

		private static Type GetIEnumerableOfTInterface(Type type)
		{
			return GetGenericInterfaceTypeOrDefault(type, typeof(IEnumerable<>));
		}

		private static bool IsIEnumerableTypeToIgnore(Type type)
		{
			return IsStringType(type);
		}

		private static bool IsStringType(Type type)
		{
			return typeof (string) == type;
		}

		public void AddTypeComparer(Type type, IDiffComparer diffComparer)
		{
			if (type == null)
			{
				throw new ArgumentNullException(nameof(type));
			}
			if (diffComparer == null)
			{
				throw new ArgumentNullException(nameof(diffComparer));
			}
			
			// Dictionary.Add throws ArgumentException if the type already has a comparer,
			// including one built automatically by an earlier lookup.
			typeComparers.Add(type, diffComparer);
		}

		/// <summary>
		/// Returns false for null arguments; otherwise it checks the object's runtime type.
		/// </summary>
		public static bool ImplementsGenericInterface(object objectToCheck, Type genericInterfaceType)
		{
			if (genericInterfaceType == null || objectToCheck == null)
			{
				return false;
			}

			return ImplementsGenericInterface(objectToCheck.GetType(), genericInterfaceType);
		}

		public static bool ImplementsGenericInterface(Type objectToCheck, Type genericInterfaceType)
		{
			return GetGenericInterfaceTypeOrDefault(objectToCheck, genericInterfaceType) != default(Type);
		}

		/// <summary>
		/// Returns the closed interface, such as IEnumerable&lt;int&gt;, or null. The first test
		/// covers a type that is itself a constructed form of the generic interface.
		/// </summary>
		public static Type GetGenericInterfaceTypeOrDefault(Type objectToCheck, Type genericInterfaceType)
		{
			if (genericInterfaceType == null)
			{
				return null;
			}
			if (objectToCheck == null)
			{
				return null;
			}
			
			if (objectToCheck.IsGenericType && objectToCheck.GetGenericTypeDefinition() == genericInterfaceType)
			{
				return objectToCheck;
			}

			// Matches the constructed interface by the generic definition's full name.
			// Type.GetInterface throws AmbiguousMatchException when the type implements more than
			// one constructed form.
			return objectToCheck.GetInterface(genericInterfaceType.FullName);
		}
	}
}
