/*
 * Guards against a null DocumentStructure and does nothing further, so a valid call has no effect.
 */
using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Casing.Extension.DataModel
{
    static class Version250000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // This check is the whole body.
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));
        }
    }
}
