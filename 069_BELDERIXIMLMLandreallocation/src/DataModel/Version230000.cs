/*
 * Data-model version step whose SetVersion checks its update helper and then returns without
 * changing anything.
 */
using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.LM.Landreallocation.DataModel
{
    static class Version230000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                // A null helper fails at once.
                throw new ArgumentNullException("updateHelper");
            }
        }
    }
}
