/*
 * Upgrade step for this version; it only throws on a null update helper and makes no changes.
 */
namespace BELDERIX.IM.CH.Electric.ExternalCrossSection.DataModel
{
    using System;
    using Autodesk.Map.IM.Update;

    internal static class Version220000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }
        }
    }
}
