/*
 * Adds items to arrays or removes them by building a new array, which callers must assign back;
 * DataSection and similar types do this with their items field. Null input arrays are handled at
 * the start of each method.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    public static class ArrayExtensions
    {
        public static T[] AddItem<T>(this T[] originalArray, T toAddItem)
        {
            // A null array yields a new array holding only the added item.
            if (object.Equals(originalArray, null))
            {
                return new T[] { toAddItem };
            }

            var result = originalArray;
            int newSize = result.Length + 1;
            // Array.Resize allocates a new array and copies the elements over, so originalArray
            // keeps its old length.
            Array.Resize<T>(ref result, newSize);
            result[newSize - 1] = toAddItem;

            return result;
        }

        public static T[] AddItem<T>(this T[] originalArray, IEnumerable<T> toAddItemRange)
        {
            if (toAddItemRange == null)
            {
                // A null range leaves the array as it was, even when that array is null.
                return originalArray;
            }

            if (object.Equals(originalArray, null))
            {
                return toAddItemRange.ToArray();
            }


            return originalArray.Concat(toAddItemRange).ToArray();
        }

        public static T[] RemoveItem<T>(this T[] originalArray, T toRemoveItem)
        {
            if (object.Equals(originalArray, null))
            {
                return null;
            }

            // Drops every element equal to toRemoveItem, not just the first one; for example,
            // {1,2,1} minus 1 gives {2}.
            return originalArray.Where(item => !toRemoveItem.Equals(item)).ToArray();
        }

        public static T[] RemoveItem<T>(this T[] originalArray, IEnumerable<T> toRemoveItemRange)
        {
            if (object.Equals(originalArray, null))
            {
                return null;
            }


            // Except works as a set difference, so duplicates that remain collapse to one: {a,a,b}
            // minus {b} gives {a}.
            return originalArray.Except(toRemoveItemRange).ToArray();
        }
    }
}
