/*
 * Extension that disposes every ExtendedClickHandler in a TreeNode-keyed dictionary and then
 * empties it. The loop runs over a ToList snapshot, and Clear runs only after all disposals.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Functions;
using System.Linq;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public static class ExtendedClickHandlersDictionaryHelpers
    {
        public static void DisposeAll(this Dictionary<TreeNode, ExtendedClickHandler> clickHandlersDictionary)
        {
            foreach (var keyValuePair in clickHandlersDictionary.ToList())
            {
                keyValuePair.Value.Dispose();
            }

            clickHandlersDictionary.Clear();
        }
    }
}
