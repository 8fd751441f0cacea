/*
 * Version step for 23.2.0 that only checks the update helper for null and changes nothing else.
 */
using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.Metadata.DataModel
{
    internal static class Version230200
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper is null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }
        }
    }
}
