/*
 * Changes column CAPACITY_ACTUAL of table WA_PO_PU_PUMP to text of up to 30 characters. Oracle
 * uses varchar2(30) and PostgreSQL uses character varying(30). Other database types, such as
 * SQLite, are left unchanged.
 */
using System;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.CH.Water.Properties;

namespace BELDERIX.IM.CH.Water.DataModel
{
    /// <summary>
    /// Version where changed DataType of column CAPACITY_ACTUAL from WA_PO_PU_PUMP
    /// </summary>
    internal static class Version40001
    {
        /// <summary>
        /// Sets the new Version.
        /// </summary>
        /// <param name="updateHelper">The update helper.</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // The helper is bound to the table, the column and the module name, and is created for
            // every database type even though only two branches use it.
            API.DataModel.DataModelChangeDataType dataModelChangeDataType = new API.DataModel.DataModelChangeDataType(updateHelper, "WA_PO_PU_PUMP", "CAPACITY_ACTUAL", Resources.genModulName);

            if ("Oracle".Equals(updateHelper.Connection.Identifier.DatabaseType))
            {
                // Oracle and PostgreSQL each get their own type name, and both calls pass the same
                // identifier string and the same true flag.
                dataModelChangeDataType.ChangeOracleDataTypeOnColumn("varchar2(30)", "GBWA-559", true);
            }
            else if ("PostgreSQL".Equals(updateHelper.Connection.Identifier.DatabaseType))
            {
                dataModelChangeDataType.ChangePGDataTypeOnColumn("character varying(30)", "GBWA-559", true);
            }
        }
    }
}
