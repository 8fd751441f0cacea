using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.Data.Export.Excel.Properties;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Update;


namespace BELDERIX.IM.Data.Export.Excel.DataModel
{
    /// <summary>
    /// Registers the module's data model: licence check, data model code and the ordered structure
    /// updates.
    /// </summary>
    public class DataModelUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// Holt die License
        /// </summary>
        /// <returns>gibt true wenn License verfügbar</returns>
        public sealed override bool LicenseAvailable()
        {
            // PlugIn Assembly
            Assembly assembly = GetType().Assembly;

            // Product Name
            string pdtName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // Product Title
            string pdtTitle = ProductManager.GetInstance().GetProductByName(pdtName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, pdtTitle, BELDERIX.IM.Data.Export.Excel.Properties.Resources.genModulName, false, false);
        }

        /// <summary>
        /// Identifies this module's data model; changing it makes the database treat it as a
        /// different model.
        /// </summary>
        public override DMCodeNumber DataModelCode => new DMCodeNumber(84, 17, 31);

        public override string DataModelCodeText
        {
            get
            {
                return BELDERIX.IM.Data.Export.Excel.Properties.Resources.genDMdataModelCodeText;
            }
        }

        /// <summary>
        /// Gibt an, ob das Modul verfügbar ist.
        /// </summary>
        /// <param name="connectionIdentifier">Der Connectionidentifier, der die Connectionwerte enthält</param>
        /// <returns>gibt true im Falle der Verfügbarkeit</returns>
        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // The module is offered only on enterprise-mode connections.
            return connectionIdentifier.EnterpriseMode;
        }

        /// <summary>
        /// Gibt die Kategorie der Datenstruktur zurück.
        /// </summary>
        /// <returns>Gibt die Kategorie der Datenstruktur zurück.</returns>
        public override CategoryType Category()
        {
            return CategoryType.XDS;
        }

        /// <summary>
        /// Gibt über die uebergebenen Parameter Pfad und Dateinamen der Datenstruktur an.
        /// </summary>
        /// <param name="xmlStructureUpdateFile"></param>
        /// <param name="fullQualifiedXmlStructureUpdateResourceName"></param>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // No file is given; the structure is read from the embedded resource named by
            // namespace plus file name.
            xmlStructureUpdateFile = null;
            // The resource name depends on this class's namespace, so moving the class needs the
            // embedded resource renamed too.
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
        }

        /// <summary>
        /// Gibt die geschachtelten Versionen als einzelne Klassen mithilfe der Basisklasse zurück.
        /// </summary>
        /// <returns>Gibt die geschachtelten Versionen als einzelne Klassen mithilfe der Basisklasse zurück.</returns>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // calling base and getting all updates 
            List<DocumentStructureUpdateVersionBase> versions =
                new List<DocumentStructureUpdateVersionBase>
                {
                    new DocumentStructureUpdateVersion (
                        new VersionNumber(1, 0, 1),
                        BELDERIX.IM.Data.Export.Excel.Properties.Resources.VersionImportFormsDescription,
                        ImportsForms.Import),
                    new DocumentStructureUpdateVersion (
                        new VersionNumber(21, 0, 0),
                        Resources.Version210000Description,
                        Version210000.SetVersion)
                };

            // getting all annotated classes with special version sign
            List<DocumentStructureUpdateVersionBase> annotatedClasses = CollectAllStructureUpdateClasses();

            // combining the results
            versions.AddRange(annotatedClasses);

            // returning all updates 
            return versions;
        }

        /// <summary>
        /// Attach built-in events for updates of individual version.
        /// </summary>
        /// <param name="versionEvents"></param>
        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            // The value is read but not used.
            Version currentVersion = (Version)GetCurrentVersion();
        }

        private const string dataModelFileName = @"DRAVOVIA.DataModelOIExcel.genx";
    }
}
