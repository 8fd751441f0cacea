/*
 * Describes the Casing data model to the structure update framework: its code and text, the
 * license and database checks, the embedded structure definition and the yearly version steps.
 * Each version entry pairs a version number and a description with a delegate that does the update
 * work.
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

namespace BELDERIX.IM.CH.Casing.Extension.DataModel
{
    /// <summary>
    /// Structure update plug-in of the Casing data model (84.10.12): runs its yearly version steps.
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// It is found as an embedded resource whose name is the class namespace followed by this
        /// file name.
        /// </summary>
        private const string dataModelFileName = "DataModelCA.genx";
        /// <summary>
        /// This is the module name handed to the license activation.
        /// </summary>
        private const string modulName = "Casing plug-in";

        /// <inheritdoc/>
        public override DMCodeNumber DataModelCode => new DMCodeNumber(84, 10, 12);

        /// <inheritdoc/>
        public override string DataModelCodeText => "BELDERIX Casing";

        /// <inheritdoc/>
        public sealed override bool LicenseAvailable()
        {
            Assembly currentAssembly = GetType().Assembly;
            // The assembly must carry an AssemblyProductAttribute; without one, FirstOrDefault
            // returns null and reading Product throws.
            string productName = currentAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // The title is null when the product manager does not know the product name, and that
            // null is passed on to the license check.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(currentAssembly, productTitle, modulName, false);
        }

        /// <inheritdoc/>
        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // Any enterprise connection qualifies; otherwise Equals compares ordinally, so only
            // the exact text "SQLite" matches.
            return connectionIdentifier.EnterpriseMode || connectionIdentifier.DatabaseType.Equals("SQLite");
        }

        /// <inheritdoc/>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // No file on disk is given; the structure comes only from the resource name set next.
            xmlStructureUpdateFile = null;
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
        }

        /// <inheritdoc/>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // The steps are listed in ascending version order, 21.0.0 to 25.0.0, each with its own
            // SetVersion delegate.
            return new List<DocumentStructureUpdateVersionBase>
            {
                new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 0), "Qualification update 2021.", Version210000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 0), "Qualification update 2022.", Version220000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(23, 0, 0), "Qualification update 2023.", Version230000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(24, 0, 0), "Qualification update 2024.", Version240000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 0), "Qualification update 2025.", Version250000.SetVersion),
            };
        }
    }
}
