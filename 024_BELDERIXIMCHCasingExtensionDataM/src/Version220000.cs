/*
 * Rejects a null DocumentStructure and otherwise returns at once, so calling it leaves the
 * document unchanged.
 */
using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Casing.Extension.DataModel
{
    static class Version220000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // This guard is the method's only statement.
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));
        }
    }
}
