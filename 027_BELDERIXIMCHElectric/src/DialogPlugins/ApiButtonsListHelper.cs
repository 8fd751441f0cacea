/*
 * Disposes every item in the given list, in order, and then empties the list so the disposed
 * objects cannot be reached through it.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public static class ApiButtonsListHelper
    {
        public static void ClearWithItemDisposal(List<IDisposable> toClearList)
        {
            foreach (var toClearItem in toClearList)
            {
                toClearItem.Dispose();
            }
            toClearList.Clear();
        }
    }
}
