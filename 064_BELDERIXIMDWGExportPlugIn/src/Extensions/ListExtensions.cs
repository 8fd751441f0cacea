/*
 * Moves the first element matching a condition to index 0 in place, while the other elements keep
 * their order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.DWG.Export.PlugIn.Extensions
{
    internal static class ListExtensions
    {
        internal static List<T> MoveElementToTop<T>(this List<T> list, Func<T, bool> condition)
        {
            // If nothing matches, the list is returned untouched.
            if (!list.Any(elem => condition(elem)))
                return list;

            var foundElemIndex = list.FindIndex(elem => condition(elem));
            var foundElem = list[foundElemIndex];
            list.RemoveAt(foundElemIndex);
            list.Insert(0, foundElem);
            return list;
        }
    }
}
