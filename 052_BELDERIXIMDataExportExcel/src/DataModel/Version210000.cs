/*
 * Update step registered for data model version 21.0.0; it rejects a null update helper and
 * changes nothing else.
 */
using log4net;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.Data.Export.Excel.DataModel
{
    internal static class Version210000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new System.ArgumentNullException("updateHelper");
            }

        }
    }
}
