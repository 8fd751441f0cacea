/*
 * Version step like the previous one: SetVersion only checks its update helper and makes no
 * changes.
 */
using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.LM.Landreallocation.DataModel
{
    static class Version240000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                // Rejects a null helper immediately.
                throw new ArgumentNullException("updateHelper");
            }
        }
    }
}
