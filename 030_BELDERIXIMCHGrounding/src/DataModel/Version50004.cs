/*
 * Update step for version 5.0.4 that only rejects a null helper and changes nothing.
 */
using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
    internal static class Version50004
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));
        }
    }
}
