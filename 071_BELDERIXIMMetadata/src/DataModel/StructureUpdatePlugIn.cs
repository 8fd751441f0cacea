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

namespace BELDERIX.IM.Metadata.DataModel
{
    /// <summary>
    /// Schnittstelle zum Update- und Structure-Verwalter.
    /// 
    /// Ueber GetXmlStructurePath wird das Datenmodell als eingebettete Ressource angegeben, ueber welche das Strukturupdate durchgeführt wird.
    /// 
    /// Ueber GetConventionalStructureVersions werden die versionsbasierten Strukturupdates geliefert.
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// Name of the data model xml file.
        /// The extension needs to be .genx in order to work with the OEM client.
        /// </summary>
        private const string dataModelFileName = "GB.DataModelMD.genx";

        /// <summary>
        /// Für Structur Updatedienst
        /// Code des Datenmodells.
        /// </summary>
        public override Autodesk.Map.IM.Data.DMCodeNumber DataModelCode => new DMCodeNumber(84, 17, 40);

        /// <summary>
        /// Modulname des Datenmodells.
        /// </summary>
        public override string DataModelCodeText => Properties.Resources.genModulName;

        /// <summary>
        /// Gives external parties possibility to ask at the plug-in whether it can actively start.
        /// </summary>
        /// <returns>
        /// <c>true</c>, if this instance [can active]; otherwise, <c>false</c>.
        /// </returns>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;
            var assemblyProduct = (AssemblyProductAttribute)assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            var productname = ProductManager.GetInstance().GetProductByName(assemblyProduct.Product)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productname, Properties.Resources.genModulName, false, false);
        }

        /// <summary>
        /// Für Structur Updatedienst
        /// gibt an ob das Structure-Plugin für die aktuelle Datenbankverbindung verfügbar ist.
        /// </summary>
        /// <param name="connectionIdentifier">opened IM database connection identifier</param>
        /// <returns>true wenn das Plugin aktiviert ist.</returns>
        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // Available only for enterprise connections or SQLite databases.
            return connectionIdentifier.EnterpriseMode || connectionIdentifier.DatabaseType.Equals("SQLite");
        }

        /// <summary>
        /// zeigt bei einer Modulierung an welche Tabelle zu der Kategerie gehört.
        /// </summary>
        /// <returns>angegebene Kategorie</returns>
        public override CategoryType Category()
        {
            return CategoryType.Workflows;
        }

        #region Overridden methods

        /// <summary>
        /// Used by XmlBasedDocumentStructureUpdatePlugln for version  based data model updates.
        /// GetConventionalStructureVersions will be called after this method finishes.
        /// Returns the file name and full qualified resource  name of the data model that should be used for the version based update.
        /// Depending on how this method is implemented only one of the out parameters need to be filled.
        /// </summary>
        /// <param name="xmlStructureUpdateFile">(out) file info object for the resource data model</param>
        /// <param name="fullQualifiedXmlStructureUpdateResourceName"> (out)Fully qualified name of the resource (i.e. Grx_Basic.Grx_Basic_v4_0_0.xml)</param>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            xmlStructureUpdateFile = null;
            // The file info stays null, so the data model is loaded only from the embedded
            // resource in this class's namespace, as namespace + ".GB.DataModelMD.genx".
            fullQualifiedXmlStructureUpdateResourceName = this.GetType().Namespace + "." + dataModelFileName;
        }

        /// <summary>
        /// Used by XmlBasedDocumentStructureUpdatePlugln for version based data model update.
        /// For all versions that should be performed during the update the corresponding
        /// DocumentStructureUpdateVersionBase object must be collected.
        /// </summary>
        /// <returns>Vector with all data structure updates that are should be applied during the update.</returns>
        protected override System.Collections.Generic.ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // Steps are listed by version number: workflows in 1.0.1, forms in 1.0.2.
            var result = new List<DocumentStructureUpdateVersionBase>
            {
                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 1), Properties.Resources.VersionCreateOrReplaceWorkflowsDescription, CreateOrUpdateWorkflows.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 2), Properties.Resources.VersionImportFormsDescription, ImportForms.Import),
                new DocumentStructureUpdateVersion(new VersionNumber(23, 2, 0), Properties.Resources.Version230200Description, Version230200.SetVersion)
            };

            // Aufruf: all versions that a class is responsible for
            List<DocumentStructureUpdateVersionBase> allClasses = CollectAllStructureUpdateClasses();
            // Version classes found by reflection are added after the explicit steps.
            result.AddRange(allClasses);

            return result;
        }

        #endregion Overridden methods
    }
}
