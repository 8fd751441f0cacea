/*
 * Checks that the DocumentStructure argument is not null, then returns without reading or changing
 * the document.
 */
using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Casing.Extension.DataModel
{
    static class Version210000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // A null helper throws ArgumentNullException; no other input is checked.
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));
        }
    }
}
