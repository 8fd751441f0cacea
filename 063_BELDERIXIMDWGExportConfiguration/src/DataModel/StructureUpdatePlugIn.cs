/*
 * Describes to the update framework the data model this module installs: its license check, model
 * code and text, the connections it supports, preferred units, an embedded XML structure, and the
 * ordered list of structure versions. The base class is expected to call these overrides, so their
 * return values steer how a database is created or upgraded. After the version 1.0.0 structure
 * update, an event hook is attached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Update;

using BELDERIX.IM.DWG.Export.Configuration.Properties;

namespace BELDERIX.IM.DWG.Export.Configuration.DataModel
{
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        private const string dataModelFileName = "DWG.DataModel.genx";

        public sealed override bool LicenseAvailable()
        {
            //First we need to get Product ID. We use this as Module name
            var assembly = this.GetType().Assembly;
            var productId = assembly.GetCustomAttributes(false).OfType<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            // If no product matches the assembly's product name, moduleName is null and is passed
            // on unchanged to the license activation.
            var moduleName = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productId)?.Title;
            return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, moduleName, BELDERIX.IM.DWG.Export.Configuration.Properties.Resources.genModulName, false, false);
        }

        public override DMCodeNumber DataModelCode
        {
            get { return new DMCodeNumber(84, 17, 24); }
        }

        public override string DataModelCodeText
        {
            get { return BELDERIX.IM.DWG.Export.Configuration.Properties.Resources.UpdatePluginCodeText; }
        }

        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // Enterprise connections always qualify. Otherwise only a database type equal to
            // "SQLite" qualifies, and that comparison is ordinal and case-sensitive.
            return connectionIdentifier.EnterpriseMode || connectionIdentifier.DatabaseType.Equals("SQLite");
        }

        public override CategoryType Category()
        {
            return CategoryType.None;
        }

        public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
        {
            switch (unitType)
            {
                case MeasuringUnitType.Length:
                    return MeasuringUnit.Meter;
                case MeasuringUnitType.Angle:
                    return MeasuringUnit.Degree;
            }

            return null; //No preference, so use the one set on Setup
        }

        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            xmlStructureUpdateFile = null;
            // No file is supplied, so the resource name alone locates the structure. Here it is
            // this class's namespace plus ".DWG.DataModel.genx".
            fullQualifiedXmlStructureUpdateResourceName = this.GetType().Namespace + "." + dataModelFileName;
        }

        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // The fixed versions are listed in ascending order: 21.0.0, 21.0.2 and 22.0.0. The
            // collected update classes are appended after them.
            List<DocumentStructureUpdateVersionBase> versions = new List<DocumentStructureUpdateVersionBase>()
            {
                new DocumentStructureUpdateVersion(
                    new VersionNumber(21, 0, 0), Resources.Version210000Description, Version210000.SetVersion),
                new DocumentStructureUpdateVersion(
                    new VersionNumber(21, 0, 2), Resources.VersionImportFormsDescription, ImportsForms.Import),
                new DocumentStructureUpdateVersion(
                    new VersionNumber(22, 0, 0), Resources.Version220000Description, Version220000.SetVersion)
            };

            var allStructureUpdateClasses = CollectAllStructureUpdateClasses();
            versions.AddRange(allStructureUpdateClasses);

            return versions;
        }

        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            Version currentBusinessLayerProgramVersion = this.GetCurrentVersion();

            // The indexer throws KeyNotFoundException if the dictionary has no entry for 1.0.0.
            Autodesk.Map.IM.Update.XmlBasedStructureVersionEvents v100events = versionEvents[new Version("1.0.0")];
            v100events.AfterStructureUpdate += V10000_AfterStructureUpdate;
        }

        private void V10000_AfterStructureUpdate(object sender, EventArgs e)
        {
        }
    }
}
