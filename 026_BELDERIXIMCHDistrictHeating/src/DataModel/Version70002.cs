/*
 * Schema update 7.0.2 changes the ILI2_OID column to a 16-character string type, first on
 * DH_STATIC_SECTION and then on a list of further DH_ tables. The target type is picked from the
 * connection's database type, either Oracle or PostgreSQL; any other type changes nothing.
 * Failures from the table loop are gathered and reported once, as an information message.
 */
using System;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel
{
    /// <summary>
    /// Schemaupdate auf Schemaversion 7.0.2 bzw. Softwareversion 23.xx durchfuehren
    /// </summary>
    internal static class Version70002
    {
        /// <summary>
        /// Schemaupdate auf Schemaversion 7.0.2 bzw. Softwareversion 23.xx durchfuehren 
        /// </summary>
        /// <param name="updateHelper">Hilfsklasse zur Durchfuehrung des Schemaupdates</param>
        /// <exception cref="ArgumentNullException">Ist der Parameter updateHelper = null, kann das Update nicht durchgefuehrt werden</exception>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // DH_STATIC_SECTION is handled on its own with true as the last argument, and its
            // return value is not checked, so nothing from it reaches the message.
            DataModelChangeDataType datatypeSource = new(updateHelper, "DH_STATIC_SECTION", "ILI2_OID", Resources.genModulName);

            if (updateHelper.Connection.Identifier.DatabaseType == "Oracle")
            {
                datatypeSource.ChangeOracleDataTypeOnColumn("varchar2(16)", "GBDH-2021", true);
            }

            if (updateHelper.Connection.Identifier.DatabaseType == "PostgreSQL")
            {
                datatypeSource.ChangePGDataTypeOnColumn("character varying(16)", "GBDH-2021", true);
            }

            string message = string.Empty;
            string[] tables = { "DH_ARMATURE", "DH_FEEDER", "DH_FITTING",
                                "DH_FIXTURE", "DH_HYDRAULIC_NODE", "DH_HYDRAULIC_SECTION",
                                "DH_INTERMEDIATE_POINT", "DH_LEAKAGE_LOCATING", "DH_PIPE",
                                "DH_PIPE_DAMAGE", "DH_PIPE_POINT_DAMAGE", "DH_SEGMENT",
                                "DH_SEGMENT_DAMAGE", "DH_SEGMENT_POINT", "DH_SITE",
                                "DH_SITE_DAMAGE", "DH_STATIC_NODE", "DH_STATICS_POINT"};
            
            // The loop is skipped when TBConnection reports SQLite, while the type choice inside
            // the loop reads Connection.
            if (updateHelper.TBConnection.Identifier.DatabaseType != "SQLite")
            {
                foreach (string tab in tables)
                {
                    DataModelChangeDataType datatypeSourceTbl = new(updateHelper, tab, "ILI2_OID", Resources.genModulName);
                   
                    // The && stops early on other database types, so the change is attempted only
                    // on Oracle; a false result appends that table's Message as one line.
                    if (updateHelper.Connection.Identifier.DatabaseType == "Oracle"
                        && !datatypeSourceTbl.ChangeOracleDataTypeOnColumn("varchar2(16)", "GBDH-2021", false))
                    {
                        message += datatypeSourceTbl.Message + Environment.NewLine;
                    }

                    if (updateHelper.Connection.Identifier.DatabaseType == "PostgreSQL"
                        && !datatypeSourceTbl.ChangePGDataTypeOnColumn("character varying(16)", "GBDH-2021", false))
                    {
                        message += datatypeSourceTbl.Message + Environment.NewLine;
                    }
                }
            }

            // The message is sent only when at least one table in the loop failed; an empty text
            // means every attempt succeeded or none was made.
            if (!string.IsNullOrEmpty(message))
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Information, message);
            }
        }
    }
}
