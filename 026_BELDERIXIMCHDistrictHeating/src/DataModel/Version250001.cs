/*
 * Applies three data model changes through helper objects. It sets precision 10 and scale 0 on
 * FID_CONTACT_DATA_OWNER of DH_ARMATURE. It drops two columns from DH_STATIC_NODE, and it changes
 * USER_MODIFICATION in DH_MEASUREMENT_POINT to a 255-character text type.
 */
using System;

using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;

using BELDERIX.IM.API.DataModel;

using DocumentStructure = Autodesk.Map.IM.Update.DocumentStructure;

using Properties = BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel;

/// <summary>
/// Version der DatenModifikationen in Version 25.0.1 des Plugins.
/// </summary>
internal static class Version250001
{
    internal static void SetVersion(DocumentStructure updateHelper)
    {
        if (updateHelper == null) { throw new ArgumentNullException(nameof(updateHelper)); }
        DataModelChangeDataType dmCDT = new(updateHelper, "DH_ARMATURE",
                "FID_CONTACT_DATA_OWNER", Properties.Resources.genModulName);
        dmCDT.ChangePrecisionOnColumn(10, 0, "GBDH-6099", true);
        DataModelDropColumn dmC = new(updateHelper, "DH_STATIC_NODE", "ATTR_297622", Properties.Resources.genModulName);
        dmC.DropColumn("GBDH-6089", true);
        // Each helper is bound to one table and column, so a new one is created for the second
        // dropped column.
        dmC = new(updateHelper, "DH_STATIC_NODE", "ATTR_408380", Properties.Resources.genModulName);
        dmC.DropColumn("GBDH-6089", true);
        DataModelChangeDataType dmCDTMP = new(updateHelper, "DH_MEASUREMENT_POINT",
                "USER_MODIFICATION", Properties.Resources.genModulName);
        // The statement depends on the database type. Oracle and SQLite use varchar2(255) and
        // PostgreSQL uses character varying(255). Any other database type only logs the default
        // error message.
        if (updateHelper.Connection.Identifier.DatabaseType == "Oracle")
        { dmCDTMP.ChangeOracleDataTypeOnColumn("varchar2(255)", "GBDH-6088", true); }
        else if (updateHelper.Connection.Identifier.DatabaseType == "PostgreSQL")
        { dmCDTMP.ChangePGDataTypeOnColumn("character varying(255)", "GBDH-6088", true); }
        else if (updateHelper.Connection.Identifier.DatabaseType == "SQLite")
        { dmCDTMP.ChangeSQLiteDataTypeOnColumn("varchar2(255)", "GBDH-6088", true); }
        else
        { dmCDTMP.LogDefaultErrorMessage("GBDH-6088", true); }
    }

}
