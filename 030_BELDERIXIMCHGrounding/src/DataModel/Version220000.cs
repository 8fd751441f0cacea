/*
 * Update step for version 22.0.0 that only rejects a null helper and changes nothing.
 */
using System;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
    internal static class Version220000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));
        }
    }
}
