/*
 * Creates or replaces an index on the ILI2_OID column of each district heating feature class named
 * in CreateOrUpdate, one table at a time. CreateOrUpdate is the entry point the update run calls.
 * It passes each table name to AddIli2OidIndex, which derives the index name and asks the update
 * helper to build the index over the shared column list. A failure on one table becomes a warning,
 * and the remaining tables are still processed.
 */
using System;
using System.Collections.Generic;

using Autodesk.Map.IM.Update;

using DocumentStructure = Autodesk.Map.IM.Update.DocumentStructure;

using Properties = BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel;

/// <summary>
/// Stellt Checks und Anpassungen der Indexe bereit. Sollte bei jedem Plugin-Update die bereits vorhandenen Indizes
/// kontrollieren und gegebenenfalls aktualisieren.
/// </summary>
internal class CreateOrUpdateIndexes
{
    private const string ILI2OIDINDEXPREFIX = "ILI2OID";

    internal static void CreateOrUpdate(DocumentStructure updateHelper)
    {
        // The null check runs before any index work, so no table is touched when no helper is
        // supplied.
        if (updateHelper == null) { throw new ArgumentNullException(nameof(updateHelper)); }
        AddIli2OidIndex(updateHelper, "DH_PIPE");
        AddIli2OidIndex(updateHelper, "DH_PIPE_DAMAGE");
        AddIli2OidIndex(updateHelper, "DH_ARMATURE");
        AddIli2OidIndex(updateHelper, "DH_FEEDER");
        AddIli2OidIndex(updateHelper, "DH_FITTING");
        AddIli2OidIndex(updateHelper, "DH_FIXTURE");
        AddIli2OidIndex(updateHelper, "DH_INTERMEDIATE_POINT");
        AddIli2OidIndex(updateHelper, "DH_LEAKAGE_LOCATING");
        AddIli2OidIndex(updateHelper, "DH_PIPE_POINT_DAMAGE");
        AddIli2OidIndex(updateHelper, "DH_STATICS_POINT");
        AddIli2OidIndex(updateHelper, "DH_HYDRAULIC_NODE");
        AddIli2OidIndex(updateHelper, "DH_HYDRAULIC_SECTION");
        AddIli2OidIndex(updateHelper, "DH_STATIC_NODE");
        AddIli2OidIndex(updateHelper, "DH_STATIC_SECTION");
        AddIli2OidIndex(updateHelper, "DH_SITE");
        AddIli2OidIndex(updateHelper, "DH_SITE_LINE");
        AddIli2OidIndex(updateHelper, "DH_SITE_POINT");
        AddIli2OidIndex(updateHelper, "DH_SITE_POLYGON");
        AddIli2OidIndex(updateHelper, "DH_SITE_DAMAGE");
        AddIli2OidIndex(updateHelper, "DH_SEGMENT");
        AddIli2OidIndex(updateHelper, "DH_SEGMENT_DETAIL");
        AddIli2OidIndex(updateHelper, "DH_SEGMENT_DAMAGE");
        AddIli2OidIndex(updateHelper, "DH_SEGMENT_POINT");
        AddIli2OidIndex(updateHelper, "DH_STR_LINE");
        AddIli2OidIndex(updateHelper, "DH_CONTACT_HIERARCHY");
        AddIli2OidIndex(updateHelper, "DH_SEGMENT_SURFACE");
    }

    /// <summary>
    /// One shared single-column list, used for every index call, so each index covers only
    /// ILI2_OID.
    /// </summary>
    private static IEnumerable<string> ili2oidColumns = new List<string> { "ILI2_OID" };

    private static void AddIli2OidIndex(DocumentStructure updateHelper, string featureClassName)
    {
        // The index name is the table name plus a fixed suffix, for example "DH_PIPE" gives
        // "DH_PIPE_ILI2OID".
        string idxName = featureClassName + "_ILI2OID";
        try
        {
            updateHelper.CreateReplaceIndex(true, featureClassName, idxName, ili2oidColumns, false);
        }
        catch
        {
            // Any exception from the index call is swallowed and reported as a warning that names
            // the table. A missing table or column therefore does not abort the remaining calls or
            // the version step.
            updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, "ILI2-OID Index für '" + featureClassName + "' konnte nicht erstellt werden.");
        }
    }

}
