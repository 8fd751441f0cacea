/*
 * Marks views read-only: after rejecting a null helper, it builds a ViewsReadOnlySetter from the
 * helper and calls SetAllViewsReadOnly.
 */
using System;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    internal static class UpdateViews
    {
        internal static void Update(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            new ViewsReadOnlySetter(updateHelper).SetAllViewsReadOnly();
        }
    }
}
