/*
 * Upgrades the WA data model of a document through the XML-based structure update framework. The
 * base structure is read from an embedded XML resource. GetConventionalStructureVersions adds
 * code-based steps keyed by version number, and each step points to a static method that takes the
 * DocumentStructure. A handler attached to the 1.0.0 version creates two location definitions once
 * that structure exists. The class also reports the data model code, the license check, module
 * availability, the plug-in category and the preferred units.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Update;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.DataModel.LabelDefs;
using BELDERIX.IM.CH.Water.Properties;


namespace BELDERIX.IM.CH.Water.DataModel
{
    ///<summary>
    /// Performs updates on a Transportbase document structure depending on the version differences
    ///</summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// Combined with the class namespace to form the manifest resource name used in
        /// GetXmlStructurePath.
        /// </summary>
        private const string dataModelFileName = "GB.DataModelWA.genx";

        public override DMCodeNumber DataModelCode
        {
            get { return new DMCodeNumber(84, 10, 5); }
        }

        public override string DataModelCodeText
        {
            get { return Resources.UpdatePluginCodeText; }
        }

        ///<summary>
        ///Check if a valid Licence for the DLL exists. 
        ///</summary>
        ///<returns>Flag if licence is now set.</returns>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            // The product name comes from the assembly's AssemblyProductAttribute, and the title
            // from the product manager.
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // The null-conditional leaves the title null when no product of that name is
            // registered, and that null is passed on to activation.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        public override bool IsModuleAvailable(Autodesk.Map.IM.Data.Provider.ConnectionIdentifier connectionIdentifier)
        {
            // The module is offered in enterprise mode or for SQLite documents, so a
            // non-enterprise Oracle or PostgreSQL connection yields false.
            return connectionIdentifier.EnterpriseMode || connectionIdentifier.DatabaseType.Equals("SQLite");
        }

        ///<summary>
        /// Gets the plug-in Category.
        ///</summary>
        ///<returns>Plug-In Category</returns>
        public override CategoryType Category()
        {
            return CategoryType.GEOmedia;
        }

        ///<summary>
        /// Gets the preferred unit for the unit type for map and document
        ///</summary>
        ///<param name="unitType">Type of measuring unit</param>
        ///<returns>The preferred unit for the unit type</returns>
        public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
        {
            // Area maps to square meters and distance to meters, and every other unit type returns
            // null.
            switch (unitType)
            {
                case MeasuringUnitType.Area: return MeasuringUnit.SqMeter;
                case MeasuringUnitType.Distance: return MeasuringUnit.Meter;
                default: return null;
            }
        }

        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // No file on disk is given, and the structure is named only by the manifest resource,
            // for example the namespace followed by ".GB.DataModelWA.genx".
            xmlStructureUpdateFile = null;
            fullQualifiedXmlStructureUpdateResourceName = this.GetType().Namespace + "." + dataModelFileName;
        }

        /// <summary>
        /// Gets a list of all registered DocumentStructureUpdateVersions.
        /// </summary>
        /// <returns>Returns list of DocumentStructureUpdateVersions</returns>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // Each entry pairs a version number with a description and the static method to run,
            // and the entries are listed in ascending version order. Several steps, such as
            // 21.0.0, 22.0.0, 23.0.0 and 24.0.0, point at methods that only check their argument,
            // so they mark a version without changing the structure. Others import the explorer
            // manager (2.0.3), change a column type (4.0.1), set views read-only (9.9.2), register
            // workflows (21.0.1) or remove old rules (22.0.3).
            List<DocumentStructureUpdateVersionBase> versions =
                new List<DocumentStructureUpdateVersionBase>
		            {
                        new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 5), Resources.VersionCreateOrUpdateReferenceRowsDescription, CreateOrUpdateReferenceRows.CreateOrUpdate),
                        new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 6), Resources.VersionCreateOrUpdatePositionFindersDescription, CreateOrUpdatePositionFinders.CreateOrUpdate),
                        new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 8), Resources.VersionCreateOrUpdateInfoRedirectDescription, CreateOrUpdateInfoRedirect.CreateOrUpdate),
                        new DocumentStructureUpdateVersion(new VersionNumber(2, 0, 3), Resources.VersionImportExplorerManagerDescription, ImportExplorerManager.Import),
                        new DocumentStructureUpdateVersion(new VersionNumber(3, 0, 1), string.Format(Resources.Version2X0000Description, "2013"), Version30001.SetVersion),
                        new DocumentStructureUpdateVersion(new VersionNumber(3, 0, 4), Resources.Version30004Description, Version30004.SetVersion),
                        new DocumentStructureUpdateVersion(new VersionNumber(3, 0, 6), Resources.Version30006Description, Version30006.SetVersion),
                        new DocumentStructureUpdateVersion(new VersionNumber(3, 1, 4), Resources.Version30101Description, Version30104.SetVersion),
                        new DocumentStructureUpdateVersion(new VersionNumber(4, 0, 1), string.Format(Resources.Version2X0000Description, "2014"), Version40001.SetVersion),
                        new DocumentStructureUpdateVersion(new VersionNumber(5, 0, 4), string.Format(Resources.Version2X0000Description, "2015"), Version50004.SetVersion),
                        new DocumentStructureUpdateVersion(new VersionNumber(7, 0, 1), Resources.VersionCreateOrUpdateNetworkTracingDescription, CreateOrUpdateNetworkTracing.CreateOrUpdate),
                        new DocumentStructureUpdateVersion(new VersionNumber(9, 9, 2), Resources.Version90902Description, Version90902.SetVersion),
                        new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 0), string.Format(Resources.Version2X0000Description, "2021"), Version210000.SetVersion),
                        new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 1), Resources.VersionCreateOrReplaceWorkflowsDescription, CreateOrUpdateWorkflows.CreateOrUpdate),
                        new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 0), string.Format(Resources.Version2X0000Description, "2022"), Version220000.SetVersion),
                        new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 3), Resources.Version220003Description, Version220003.SetVersion),
                        new DocumentStructureUpdateVersion(new VersionNumber(23, 0, 0), string.Format(Resources.Version2X0000Description, "2023"), Version230000.SetVersion),
                        new DocumentStructureUpdateVersion(new VersionNumber(24, 0, 0), string.Format(Resources.Version2X0000Description, "2024"), Version240000.SetVersion),
                        new DocumentStructureUpdateVersion(new VersionNumber(24, 0, 3), Resources.VersionUpdateLabelDefsDescription, UpdateLabelDefs.Update),
                        new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 1), Resources.VersionCreateOrUpdateFeatureRulesDescription, CreateOrUpdateFeatureRules.CreateOrUpdate),
		            };

            // Update classes collected by the base class are appended after the listed entries,
            // and both sets are returned in a single list.
            List<DocumentStructureUpdateVersionBase> versionClasses = CollectAllStructureUpdateClasses();
            versions.AddRange(versionClasses);

            return versions;
        }

        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            Version currentVersion = (Version)GetCurrentVersion();

            // The indexer expects an entry for version 1.0.0 in the dictionary, and the handler
            // runs after that version's structure update.
            versionEvents[new Version(1, 0, 0)].AfterStructureUpdate +=
                V10000_AfterStructureUpdate;
        }

        /// <summary>
        /// After creating the data model, fill the locationdef table
        /// </summary>
        private void V10000_AfterStructureUpdate(object sender, EventArgs e)
        {
            // Builds the "GEN UeP" location definition from the four WA_GEN_UP feature classes for
            // line, point, polygon and collection. This relies on the 1.0.0 structure having
            // created them, which is why it runs after that update.
            LocationDef genUpLocDef = new LocationDef();
            genUpLocDef.Name = "GEN UeP";
            genUpLocDef.LineFeatureClassID = DocumentStructure.GetFeatureClass("WA_GEN_UP_L").ID;
            genUpLocDef.PointFeatureClassID = DocumentStructure.GetFeatureClass("WA_GEN_UP_P").ID;
            genUpLocDef.PolygonFeatureClassID = DocumentStructure.GetFeatureClass("WA_GEN_UP_A").ID;
            genUpLocDef.CollectionFeatureClassID = DocumentStructure.GetFeatureClass("WA_GEN_UP_CO").ID;
            // The definition is stored only when it is added to the connection's LocationDefs.
            TBConnection.LocationDefs.Add(genUpLocDef);

            // Same pattern for "GEN WP", using the WA_GEN_WP feature classes.
            LocationDef genWpLocDef = new LocationDef();
            genWpLocDef.Name = "GEN WP";
            genWpLocDef.LineFeatureClassID = DocumentStructure.GetFeatureClass("WA_GEN_WP_L").ID;
            genWpLocDef.PointFeatureClassID = DocumentStructure.GetFeatureClass("WA_GEN_WP_P").ID;
            genWpLocDef.PolygonFeatureClassID = DocumentStructure.GetFeatureClass("WA_GEN_WP_A").ID;
            genWpLocDef.CollectionFeatureClassID = DocumentStructure.GetFeatureClass("WA_GEN_WP_CO").ID;
            TBConnection.LocationDefs.Add(genWpLocDef);
        }
    }
}
