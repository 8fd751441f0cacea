/*
 * Throws ArgumentNullException on a null DocumentStructure; any non-null one is left untouched and
 * the method returns.
 */
using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Casing.Extension.DataModel
{
    static class Version230000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // Past this check nothing reads the helper.
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));
        }
    }
}
