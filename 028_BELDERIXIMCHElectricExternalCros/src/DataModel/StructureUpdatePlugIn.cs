/*
 * Declares the external cross-section data model (code 84.10.14) to the structure update
 * framework. It names the structure definition embedded in this assembly and the ordered
 * conventional versions, each a delegate that changes the document structure. Before an update the
 * framework can ask three things: whether a license is active, whether the 84.10.7 model is among
 * the updates, and whether the connection type supports the module. The versions are listed in
 * ascending order, from the origin columns (1.0.4) through the default settings and display
 * definitions to the yearly steps.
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
using BELDERIX.IM.CH.Electric.ExternalCrossSection.Properties;

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection.DataModel
{
    /// <summary>
    /// The data model of the external cross sections: the display definitions (EL_ECS_DISPLAY,
    /// EL_ECS_DISPLAY_DEF, seeded with the duct block sizes), the marks of an external cross section
    /// on its origin (IS_EXTERNAL, EXT_CS_NUMBER, EXT_CS_USER), the default settings and the yearly
    /// versions. It extends the BELDERIX electric data model (84.10.7).
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// Name of the structure file embedded in this assembly; GetXmlStructurePath prefixes it
        /// with this class's namespace to form the manifest resource name.
        /// </summary>
        private const string DataModelFileName = "GB.DataModelECS.genx";

        public override DMCodeNumber DataModelCode => new DMCodeNumber(84, 10, 14);

        public override string DataModelCodeText => Resources.genModulName;

        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;
            // The product name comes from the assembly's AssemblyProductAttribute. The product
            // manager maps it to a title, which is null when it knows no product of that name.
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            // Activation is keyed on the assembly, the product title and the module name from the
            // resources, and its result is this method's answer.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Needs the BELDERIX electric data model (84.10.7) among the updates.
        /// </summary>
        public override bool IsCompatible(List<DocumentStructureUpdatePlugIn> updatePlugIns, out string errorMessage)
        {
            // A null list is a caller error and throws, instead of being reported as an
            // incompatibility through errorMessage.
            if (updatePlugIns == null)
            {
                throw new ArgumentNullException(nameof(updatePlugIns));
            }

            var requiredDataModelCode = new DMCodeNumber(84, 10, 7);
            // One plug-in whose code equals 84.10.7 is enough, however many plug-ins the list
            // holds.
            if (updatePlugIns.Any(updatePlugIn => requiredDataModelCode.Equals(updatePlugIn.DataModelCode)))
            {
                errorMessage = null;
                return true;
            }

            // On failure the message holds only the required code's text; the wording shown to the
            // user is left to the caller.
            errorMessage = requiredDataModelCode.ToString();
            return false;
        }

        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // The module is offered on any enterprise connection. Outside enterprise mode it is
            // offered only when the database type string is exactly "SQLite", since string Equals
            // is case-sensitive.
            return connectionIdentifier.EnterpriseMode || connectionIdentifier.DatabaseType.Equals("SQLite");
        }

        public override CategoryType Category()
        {
            return CategoryType.Electric;
        }

        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // No file on disk is given; only the resource name is set, e.g.
            // "BELDERIX.IM.CH.Electric.ExternalCrossSection.DataModel.GB.DataModelECS.genx".
            xmlStructureUpdateFile = null;
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + DataModelFileName;
        }

        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // Each entry pairs a version number, a description and a delegate that takes the
            // DocumentStructure. The entries run in ascending version order, so 1.0.4 adds the
            // origin columns before 1.0.6 seeds the display definitions.
            return new List<DocumentStructureUpdateVersionBase>
            {
                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 4), "External cross section attributes", AddExternalCrossSectionColumns),
                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 5), "Default settings", Version10005.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 6), "Display definitions", EcsDisplayEntrys.Insert),
                new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 0), "2021", Version210000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 0), "2022", Version220000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(23, 0, 0), "2023", Version230000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(24, 0, 0), "2024", Version240000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 0), "2025", Version250000.SetVersion),
            };
        }

        /// <summary>
        /// The origin of a cross section (EL_CS_ORIGIN) says whether it is external, its number and
        /// the user who made it.
        /// </summary>
        private static void AddExternalCrossSectionColumns(DocumentStructure updateHelper)
        {
            // IS_EXTERNAL is a number one digit wide and, unlike the two columns below, gets two
            // more arguments (true, 0). EXT_CS_NUMBER allows ten digits and EXT_CS_USER up to 255
            // characters.
            updateHelper.AddColumn("EL_CS_ORIGIN", "IS_EXTERNAL", DataType.Long, 1, 0, true, 0);
            updateHelper.AddColumn("EL_CS_ORIGIN", "EXT_CS_NUMBER", DataType.Long, 10, 0);
            updateHelper.AddColumn("EL_CS_ORIGIN", "EXT_CS_USER", DataType.Text, 255, 0);
        }
    }
}
