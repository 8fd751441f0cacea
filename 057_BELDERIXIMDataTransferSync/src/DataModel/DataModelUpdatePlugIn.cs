/*
 * Registers this module's database structure update with the Autodesk Map IM update framework. It
 * gates the update on a license and on the database type, and points the framework at an embedded
 * XML structure definition. It also supplies the code-driven version steps that go with that
 * definition. The framework calls the overrides: LicenseAvailable and IsModuleAvailable decide
 * whether the module takes part, while GetXmlStructurePath and GetConventionalStructureVersions
 * provide what is applied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.Data.Transfer.Sync.Properties;

namespace BELDERIX.IM.Data.Transfer.Sync.DataModel
{
    public class DataModelUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// Embedded resource file name; GetXmlStructurePath puts the namespace in front of it to
        /// form the full resource name.
        /// </summary>
        private const string dataModelFileName = "GB.DataModelOIDataSync.genx";

        public sealed override bool LicenseAvailable()
        {
            // The product name comes from the AssemblyProductAttribute of the assembly that holds
            // the runtime type. The product's Title, or null when ProductManager returns no
            // product, is passed with the module name resource to the license activation, and its
            // result is returned.
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            var productInfo = ProductManager.GetInstance().GetProductByName(productName);
            string titleForLicenseSettings = productInfo?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, titleForLicenseSettings, Properties.Resources.genModulName, false, false);
        }

        public override DMCodeNumber DataModelCode => new DMCodeNumber(84, 17, 30);

        public override string DataModelCodeText => Properties.Resources.genDMdataModelCodeText;

        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // These are exact, case-sensitive comparisons, so only the three listed database type
            // strings enable the module.
            return connectionIdentifier.DatabaseType.Equals("SQLite")
                || connectionIdentifier.DatabaseType.Equals("Oracle")
                || connectionIdentifier.DatabaseType.Equals("PostgreSQL");
        }

        public override CategoryType Category()
        {
            return CategoryType.DatabaseStructure;
        }

        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // No file on disk is given, so the structure comes only from the embedded resource;
            // for this class the name becomes
            // "BELDERIX.IM.Data.Transfer.Sync.DataModel.GB.DataModelOIDataSync.genx".
            xmlStructureUpdateFile = null;
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
        }

        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // Two fixed steps come first: 1.0.1 runs CreateOrReplaceObjectRules.CreateRules and
            // 21.0.0 runs Version210000.SetVersion. Whatever the base class's
            // CollectAllStructureUpdateClasses returns is appended after them.
            List<DocumentStructureUpdateVersionBase> versions = new List<DocumentStructureUpdateVersionBase>
            {
                new DocumentStructureUpdateVersion(
                    new VersionNumber(1, 0, 1),
                    Properties.Resources.VersionDescriptionCreateRules,
                    new DocumentStructureUpdateVersion.StructureUpdateVersionMethod(CreateOrReplaceObjectRules.CreateRules)),
                new DocumentStructureUpdateVersion(
                    new VersionNumber(21, 0, 0),
                    Properties.Resources.Version210000Description,
                    new DocumentStructureUpdateVersion.StructureUpdateVersionMethod(Version210000.SetVersion))
            };
            List<DocumentStructureUpdateVersionBase> structureUpdateClasses = CollectAllStructureUpdateClasses();
            versions.AddRange(structureUpdateClasses);
            return versions;
        }
    }

    internal static class Version210000
    {
        /// <summary>
        /// Throws ArgumentNullException for a null helper and otherwise returns without touching
        /// the structure, so the 21.0.0 step makes no change of its own.
        /// </summary>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }
        }
    }
}
