/*
 * Changes the precision of three FID columns in three tables, passing 10 and 0 together with the
 * same identifier string and true flag to each. The helper handles every database type itself, so
 * unlike the data-type update there is no branch here.
 */
using System;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.CH.Wastewater.Properties;
using global::Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    /// <summary>
    /// Functions to update from version 2.4.0.x to version of datamodel
    /// </summary>
    static class Version250001
    {
        /// <summary>
        /// Main function: Set version
        /// </summary>
        /// <param name="updateHelper">updateHelper</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");

            new DataModelChangeDataType(updateHelper, "WW_SI_BW_SECURITY", "FID_CONVEYING", Resources.genModulName).ChangePrecisionOnColumn(10, 0, "MIMERA-6087", true);
            new DataModelChangeDataType(updateHelper, "WW_PO_RE_RESTRICTOR", "FID_OUTFALL", Resources.genModulName).ChangePrecisionOnColumn(10, 0, "MIMERA-6087", true);
            new DataModelChangeDataType(updateHelper, "WW_SI_BASIN_EMPTYING", "FID_OUTFALL", Resources.genModulName).ChangePrecisionOnColumn(10, 0, "MIMERA-6087", true);
        }
    }
}
