/*
 * Serves as the 4.0.1 update step. It changes GA_PO_PL_PLANT.CAPACITY_ACTUAL to a 30-character
 * string type, using the statement for Oracle or for PostgreSQL.
 */
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.CH.Gas.Properties;
using System;

namespace BELDERIX.IM.CH.Gas.DataModel
{
    /// <summary>
    /// Data type changes
    /// </summary>
    internal static class Version40001
    {
        /// <summary>
        /// Update data type
        /// </summary>
        /// <param name="updateHelper">DocumentStructure</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");

            // The helper is built before the database type is checked, so it is created even when
            // neither branch runs.
            var changeDataType = new DataModelChangeDataType(updateHelper, "GA_PO_PL_PLANT", "CAPACITY_ACTUAL", Resources.genModulName);
            // Type names must match exactly. A SQLite connection, or any other type, gets no
            // column change.
            if (updateHelper.Connection.Identifier.DatabaseType == "Oracle")
            {
                changeDataType.ChangeOracleDataTypeOnColumn("varchar2(30)", "BELLARIO-565", true);
            }
            if (updateHelper.Connection.Identifier.DatabaseType == "PostgreSQL")
            {
                // This is the PostgreSQL equivalent of the Oracle varchar2(30) type above.
                changeDataType.ChangePGDataTypeOnColumn("character varying(30)", "BELLARIO-565", true);
            }
        }
    }
}
