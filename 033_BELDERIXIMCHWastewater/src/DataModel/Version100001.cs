/*
 * Changes the data types of four text columns in two tables. It uses Oracle or PostgreSQL type
 * syntax according to the connection's database type, and any other database type gets no change.
 * Each DataModelChangeDataType is bound to one table, one column and the module name. Every call
 * passes the same identifier string and true flag.
 */
using System;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.CH.Wastewater.Properties;
using global::Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    /// <summary>
    /// Functions to update from version 1.0.0.1 to version of datamodel
    /// </summary>
    static class Version100001
    {
        /// <summary>
        /// Main function: Change data types of columns and update
        /// </summary>
        /// <param name="updateHelper">updateHelper</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");

            // All four helpers are built before the database type is checked, so they exist even
            // when neither branch below runs.
            DataModelChangeDataType changeDataTypeMUNI_1 = new DataModelChangeDataType(updateHelper, "WW_MA_IN_DA_MANHOLE", "QUANTIFICATION_1", Resources.genModulName);
            DataModelChangeDataType changeDataTypeMUNI_2 = new DataModelChangeDataType(updateHelper, "WW_MA_IN_DA_MANHOLE", "QUANTIFICATION_2", Resources.genModulName);
            DataModelChangeDataType changeDataTypeImportUser = new DataModelChangeDataType(updateHelper, "WW_MA_IMPORT", "IMPORTUSER", Resources.genModulName);
            DataModelChangeDataType changeDataTypeNarrative = new DataModelChangeDataType(updateHelper, "WW_MA_IMPORT", "NARRATIVE", Resources.genModulName);

            // These are two independent ifs, each compared by exact string. A type spelled
            // differently, such as "oracle", matches neither branch.
            if (updateHelper.Connection.Identifier.DatabaseType == "Oracle")
            {
                // The lengths 20, 20, 255 and 2000 are the same in both branches. A change to one
                // branch must be mirrored in the other so that both databases keep the same column
                // sizes.
                changeDataTypeMUNI_1.ChangeOracleDataTypeOnColumn("Varchar2(20)", "MIMERA-02573", true);
                changeDataTypeMUNI_2.ChangeOracleDataTypeOnColumn("Varchar2(20)", "MIMERA-02573", true);
                changeDataTypeImportUser.ChangeOracleDataTypeOnColumn("Varchar2(255)", "MIMERA-02573", true);
                changeDataTypeNarrative.ChangeOracleDataTypeOnColumn("Varchar2(2000)", "MIMERA-02573", true);
            }
            if (updateHelper.Connection.Identifier.DatabaseType == "PostgreSQL")
            {
                // PostgreSQL uses character varying where Oracle uses Varchar2, with identical
                // lengths.
                changeDataTypeMUNI_1.ChangePGDataTypeOnColumn("character varying(20)", "MIMERA-02573", true);
                changeDataTypeMUNI_2.ChangePGDataTypeOnColumn("character varying(20)", "MIMERA-02573", true);
                changeDataTypeImportUser.ChangePGDataTypeOnColumn("character varying(255)", "MIMERA-02573", true);
                changeDataTypeNarrative.ChangePGDataTypeOnColumn("character varying(2000)", "MIMERA-02573", true);
            }
        }
    }
}
