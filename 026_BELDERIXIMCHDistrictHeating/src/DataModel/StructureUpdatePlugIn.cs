/*
 * Defines the district heating data model module: its code number, name, license check, supported
 * databases, preferred units and the embedded XML structure file that the base plugin applies.
 * GetConventionalStructureVersions lists the code-driven steps by version number, each bound to a
 * static method or, for 1.0.1, to a version class. AttachVersionEvents adds handlers that run
 * after the XML structure for 1.0.0, 3.0.0 or 8.0.5 is applied, but only while the database is
 * still below that version. These handlers add info redirects, delete duplicate relations and
 * create location definitions through the connection held by the base class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Doc.Forms;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Update;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.API.Licensing;

using Properties = BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel;

/// <summary>
/// Stellt die Versionen definition für dieses Plugin bereit.
/// </summary>
public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
{
    /// <summary>
    /// Joined with the namespace to give the name of the embedded resource, for example
    /// "BELDERIX.IM.CH.DistrictHeating.DataModel.GB.DataModelDH.genx".
    /// </summary>
    private const string dataModelFileName = "GB.DataModelDH.genx";

    public override DMCodeNumber DataModelCode
    {
        get
        {
            // Die Modulcodenummer setzt sich so zusammen:
            // Das erste ist die ID der Software (Das ist normalerweise die ID 3)
            // Das zweite ist der Typ des Moduls. Fachdatenmodule haben den Typ 5
            // Das dritte ist die laufende Nummer. Der erste Standardname (als Gegenbeispiel) für eine Funktionalität 
            // im BELDERIX.EASY-Client endet mit "1"
            return new DMCodeNumber(3, 5, 1);
        }
    }

    public override String DataModelCodeText
    {
        // The text comes from resources and so follows the resource culture. The same text is
        // passed as the module name to licensing and to Version250001.
        get { return Properties.Resources.genModulName; }
    }

    public sealed override bool LicenseAvailable()
    {
        Assembly thisAssembly = GetType().Assembly;
        // The product name comes from this assembly's AssemblyProductAttribute and is used to find
        // the product whose title is passed on.
        string productName = thisAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
        // When the product manager has no entry for that name, the null-conditional operator
        // yields null as the display name.
        string productDisplayName = ProductManager.GetInstance().GetProductByName(productName)?.Title;
        // The activation result is returned as is, so the module counts as licensed only when
        // activation succeeds.
        return LicenseManager.GetInstance().ActivateLicenseV4(thisAssembly, productDisplayName, Properties.Resources.genModulName, false, false);
    }

    public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
    {
        // Oracle and PostgreSQL are accepted only in enterprise mode, while SQLite is accepted in
        // any mode. For example, a non-enterprise PostgreSQL connection gives false. Both
        // comparisons are ordinal and case-sensitive, so "oracle" does not match.
        return (connectionIdentifier.EnterpriseMode &&
            (string.Equals(connectionIdentifier.DatabaseType, "Oracle") ||
            connectionIdentifier.DatabaseType == "PostgreSQL")) ||
            connectionIdentifier.DatabaseType == "SQLite";
    }

    public override CategoryType Category()
    {
        return CategoryType.CommunicationSpecial;
    }

    /// <summary>
    /// Length is preferred in millimetres and time in seconds, and every other unit type gets null.
    /// </summary>
    public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
    {
        switch (unitType)
        {
            case MeasuringUnitType.Length:
                return MeasuringUnit.Millimeter;
            case MeasuringUnitType.Time:
                return MeasuringUnit.Second;
            default:
                return null;
        }
    }

    protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
    {
        xmlStructureUpdateFile = null; // null für embedded Resource
        // The resource must be embedded under exactly this name, so moving the class to another
        // namespace changes the name looked up.
        fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
    }

    /// <summary>
    ///  Liste der gültigen Versionen (sollte sequenziell sein)
    /// </summary>
    protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
    {
        // Entries are listed in ascending version order, and each callback receives the update
        // helper. For example, 9.0.3 creates the ILI2_OID indexes and 21.0.1 registers the
        // workflows. The 21.0.0, 22.0.0, 23.0.0 and 24.0.0 callbacks only check the helper for
        // null.
        List<DocumentStructureUpdateVersionBase> result = new()
        {
            new Version10001(),
            new DocumentStructureUpdateVersion(new VersionNumber(7, 0, 0), Properties.Resources.Version70000Description, Version70000.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(7, 0, 2), Properties.Resources.Version70002Description, Version70002.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(9, 0, 3), Properties.Resources.VersionCreateOrUpdateIndexesDescription, CreateOrUpdateIndexes.CreateOrUpdate),
            new DocumentStructureUpdateVersion(new VersionNumber(9, 9, 2), Properties.Resources.VersionUpdateLabelDefsDescription, DataModel.LabelDefs.UpdateLabelDefs.Update),
            new DocumentStructureUpdateVersion(new VersionNumber(10, 0, 1), Properties.Resources.Version100001Description, Version100001.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 0), string.Format(Properties.Resources.Version2X0000Description, "2021"), Version210000.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 1), Properties.Resources.VersionCreateOrReplaceWorkflowsDescription, CreateOrUpdateWorkflows.CreateOrUpdate),
            new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 0), string.Format(Properties.Resources.Version2X0000Description, "2022"), Version220000.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 2), Properties.Resources.Version220002Description, Version220002.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(23, 0, 0), string.Format(Properties.Resources.Version2X0000Description, "2023"), Version230000.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(24, 0, 0), string.Format(Properties.Resources.Version2X0000Description, "2024"), Version240000.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 1), Properties.Resources.updateVersion25_0_1, Version250001.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 2), Properties.Resources.VersionCreateOrUpdateFeatureRulesDescription, CreateOrUpdateFeatureRules.CreateOrUpdate),
        };
        return result;
    }

    /// <summary>
    /// Die Add-Events für Versionen, die sonst über die Methoden von oben implementiert sind. In dieser Methode 
    /// muss die aktuelle Versionsnummer bestimmt und die Events anhand einer if-Monsterstruktur implementiert werden.
    /// </summary>
    /// <param name="versionEvents"></param>
    protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
    {
        Version myCurrentVersion = (Version)GetCurrentVersion();
        // Each handler is attached only while the stored version is below its target, so a
        // database that has already passed that version does not run it again. For example, at
        // 3.0.0 only the 8.0.5 handler is attached. The dictionary needs an entry for each key
        // used, because the indexer throws otherwise.
        if (myCurrentVersion < new Version(1, 0, 0))
        {
            versionEvents[new Version(1, 0, 0)].AfterStructureUpdate += StructureUpdatePlugIn_AfterStructureUpdate10000;
        }
        if (myCurrentVersion < new Version(3, 0, 0))
        {
            versionEvents[new Version(3, 0, 0)].AfterStructureUpdate += StructureUpdatePlugIn_AfterStructureUpdate30000;
        }
        if (myCurrentVersion < new Version(8, 0, 5))
        {
            versionEvents[new Version(8, 0, 5)].AfterStructureUpdate += StructureUpdatePlugIn_AfterStructureUpdate80005;
        }
    }

    private void StructureUpdatePlugIn_AfterStructureUpdate10000(object sender, EventArgs e)
    {
        // Each redirect sends info for a site line, point or polygon to its parent DH_SITE row.
        AddRedirectEntry("DH_SITE_LINE", "DH_SITE", "FID in (select FID_SITE from DH_SITE_LINE where {Fids})");
        AddRedirectEntry("DH_SITE_POINT", "DH_SITE", "FID in (select FID_SITE from DH_SITE_POINT where {Fids})");
        AddRedirectEntry("DH_SITE_POLYGON", "DH_SITE", "FID in (select FID_SITE from DH_SITE_POLYGON where {Fids})");
    }

    private void StructureUpdatePlugIn_AfterStructureUpdate30000(object sender, EventArgs e)
    {
        // Each call handles one parent and child table pair joined from FID to FID_ATTR, and
        // leaves at most one such relation.
        RemoveDuplicateRelation("DH_PIPE", "FID", "DH_LINE", "FID_ATTR");
        RemoveDuplicateRelation("DH_FITTING", "FID", "DH_POINT", "FID_ATTR");
        RemoveDuplicateRelation("DH_FIXTURE", "FID", "DH_POINT", "FID_ATTR");
        RemoveDuplicateRelation("DH_ARMATURE", "FID", "DH_POINT", "FID_ATTR");
        RemoveDuplicateRelation("DH_FEEDER", "FID", "DH_POINT", "FID_ATTR");
        RemoveDuplicateRelation("DH_STATICS_POINT", "FID", "DH_POINT", "FID_ATTR");
        RemoveDuplicateRelation("DH_LEAKAGE_LOCATING", "FID", "DH_POINT", "FID_ATTR");
        RemoveDuplicateRelation("DH_INTERMEDIATE_POINT", "FID", "DH_POINT", "FID_ATTR");
        RemoveDuplicateRelation("DH_SEGMENT_POINT", "FID", "DH_STR_POINT", "FID_ATTR");
        RemoveDuplicateRelation("DH_SEGMENT", "FID", "DH_STR_LINE", "FID_ATTR");
        RemoveDuplicateRelation("DH_C_CABLE", "FID", "DH_C_LINE", "FID_ATTR");
        RemoveDuplicateRelation("DH_C_CABLE_POINT", "FID", "DH_C_POINT", "FID_ATTR");
    }

    private void StructureUpdatePlugIn_AfterStructureUpdate80005(object sender, XmlBasedStructureVersionEventArgs e)
    {
        // Two location definitions are added, one for the DH_GEN_UP_* tables and one for the
        // DH_GEN_WP_* tables. Each is bound to point, line, polygon and collection feature classes
        // found by table name.
        LocationDef locU = new();
        locU.Name = Properties.Resources.GEN_UP_Name;
        locU.PointFeatureClassID = DocumentStructure.GetFeatureClass("DH_GEN_UP_P").ID;
        locU.LineFeatureClassID = DocumentStructure.GetFeatureClass("DH_GEN_UP_L").ID;
        locU.PolygonFeatureClassID = DocumentStructure.GetFeatureClass("DH_GEN_UP_A").ID;
        locU.CollectionFeatureClassID = DocumentStructure.GetFeatureClass("DH_GEN_UP_CO").ID;
        // Version100001 later finds these definitions by name and rebinds their feature class IDs.
        TBConnection.LocationDefs.Add(locU);

        LocationDef locW = new();
        locW.Name = Properties.Resources.GEN_WP_Name;
        locW.PointFeatureClassID = DocumentStructure.GetFeatureClass("DH_GEN_WP_P").ID;
        locW.LineFeatureClassID = DocumentStructure.GetFeatureClass("DH_GEN_WP_L").ID;
        locW.PolygonFeatureClassID = DocumentStructure.GetFeatureClass("DH_GEN_WP_A").ID;
        locW.CollectionFeatureClassID = DocumentStructure.GetFeatureClass("DH_GEN_WP_CO").ID;
        TBConnection.LocationDefs.Add(locW);
    }


    /// <param name="fcTableName">The feature class to apply to.</param>
    /// <param name="dialogTablename">The xml table information expression.</param>
    /// <param name="infoFilter">The redirect to retrieve the information in the form of an SQL statement.</param>
    private void AddRedirectEntry(string fcTableName, string dialogTablename, string infoFilter)
    {
        // The redirect list is created for the connection and the feature class table. The entry
        // added to it carries the dialog table and the SQL filter.
        InfoRedirectList irl = new(TBConnection, fcTableName);
        InfoRedirect ir = new(fcTableName);
        ir.DialogTableName = dialogTablename;
        // In every call here, {Fids} sits inside the subquery, so the DH_SITE rows shown are those
        // whose FID is the FID_SITE of the matched child rows.
        ir.InfoFilter = infoFilter;
        irl.Add(ir);
    }

    private void RemoveDuplicateRelation(string parentfc, string parentcolumn, string childfc, string childcolumn)
    {
        // Only the child relations of the parent class are searched, and ToList fixes the set
        // before any deletion. Stored names are upper-cased before comparison, and every argument
        // passed here is upper case.
        List<Relation> relations = TBConnection.FeatureClasses[parentfc].ChildRelations.Where(r => r.ParentColumnName.ToUpper().Equals(parentcolumn) && r.ChildFeatureClass.Name.ToUpper().Equals(childfc) && r.ChildColumnName.ToUpper().Equals(childcolumn)).ToList();
        // Nothing is done when there is at most one matching relation. With two or more, every
        // match except the first is deleted.
        if (relations != null && relations.Count > 1)
        {
            // Skip(1) keeps the first match in collection order.
            foreach (var relation in relations.Skip(1))
            {
                TBConnection.Relations.Delete(relation);
            }
        }
    }
}
