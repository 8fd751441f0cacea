/*
 * Upgrade step for this version that only throws on a null update helper and otherwise changes
 * neither schema nor data.
 */
namespace BELDERIX.IM.CH.Electric.ExternalCrossSection.DataModel
{
    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Update;
    using BELDERIX.IM.CH.Electric.ExternalCrossSection.DbTables;
    using BELDERIX.IM.CH.Electric.ExternalCrossSection.Properties;

    internal static class Version210000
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
