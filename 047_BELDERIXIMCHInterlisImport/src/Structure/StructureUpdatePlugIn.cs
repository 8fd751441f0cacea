using System;
using System.IO;
using System.Linq;
using System.Reflection;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Update.Xml;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.InterlisImport.Properties;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Util;

namespace BELDERIX.IM.CH.InterlisImport.Structure
{
    /// <summary>
    /// The StructureUpdatePlugIn plugin can update the Ili base structure to the Ili structure
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// Relative data model file name
        /// </summary>
        private const string dataModelFileName = "ImportBaseStructure.genx";

        /// <summary>
        /// Indicates to the Host application if this plugin will be available
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            // retrieving product information associated with this assembly
            Assembly assembly = GetType().Assembly;
            // This throws when the assembly lacks a product attribute, because FirstOrDefault then
            // gives null.
            string product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

            // retrieving product information
            string assemblyTitle = ProductManager.GetInstance().GetProductByName(product)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(
                assembly, assemblyTitle, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Returns the name of the embedded resource holding the data model ImportBaseStructure.genx.
        /// </summary>
        /// <param name="xmlStructureUpdateFile">null</param>
        /// <param name="fullQualifiedXmlStructureUpdateResourceName">Assembly's resource</param>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile,
            out string fullQualifiedXmlStructureUpdateResourceName)
        {
            xmlStructureUpdateFile = null;
            // The structure is read from an embedded resource whose name is the namespace of this
            // type plus the file name, so the resource must stay in the matching namespace.
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
        }

        /// <summary>
        /// Updates the structure to match the wanted version.
        /// </summary>
        /// <param name="status">the status displayer.</param>
        /// <exception cref="StructureUpdateException">If the document structure update fails.</exception>
        public override void UpdateDocumentStructure(IStatusDisplay status)
        {
            // Updating is refused until the wizard has brought the document to the complete
            // structure version; only then does the base update run.
            if (GetCurrentVersion().CompareTo(CreateStructurePlugIn.InterlisStructureVersion) < 0)
            {
                throw new StructureUpdateException(Resources.ErrorCompleteInterlisStructureWizard);
            }
            base.UpdateDocumentStructure(status);
        }

        /// <summary>
        /// Modules this StructureUpdatePlugIn is available by the given connection, 
        /// if the provided connectionIdentifier is supporting enterprise mode.
        /// </summary>
        /// <param name="connectionIdentifier"></param>
        /// <returns></returns>
        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // Only enterprise-mode connections offer this module, in line with the wizard
            // plug-in's own availability check.
            return connectionIdentifier.EnterpriseMode;
        }
    }
}
