/*
 * Supplies a data model's structure-update plug-in. It reports its license state, its fixed model
 * code and name, whether it is available (enterprise connections only), and its preferred length
 * and area units. Structure changes come from an XML resource embedded under this class's
 * namespace. They are supplemented by a hand-ordered list of version steps backed by code, to
 * which the result of CollectAllStructureUpdateClasses is appended. A handler on the 1.0.2
 * AfterStructureUpdate event rewrites class types in TB_DICTIONARY, and a static helper reads
 * embedded resources from the calling assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Plugins;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Update;

using SdfCommand = Autodesk.Map.IM.Data.Provider.Command;
using SdfConnection = Autodesk.Map.IM.Data.Provider.Connection;

namespace BELDERIX.IM.InterlisCH.DataModel
{
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        #region Fields

        /// <summary>
        /// Appended to the class namespace in GetXmlStructurePath to form the embedded resource
        /// name of the XML structure definition.
        /// </summary>
        private const string dataModelFileName = "DatenModel_DM01AVCH.genx";

        #endregion

        #region Methods

        // Hier kann Lizenz zum Modul geprüft werden, falls bedingt nötig / gewünscht. 
        public sealed override bool LicenseAvailable()
        {
            // Reflection-Infos zu Assembly abrufen.
            var assembly = GetType().Assembly;
            // The product name comes from the assembly's AssemblyProductAttribute and is used as
            // the lookup key for the product registry.
            var assemblyProductName = assembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;

            // The null-conditional operator yields a null title when no product with that name is
            // registered.
            var productTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(assemblyProductName)?.Title;
            var licManager = BELDERIX.IM.API.Licensing.LicenseManager.GetInstance();
            // The licence result is returned unchanged.
            return licManager.ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }        

        public override DMCodeNumber DataModelCode
        {
            get { return new DMCodeNumber(84, 20, 5); }
        }

        public override string DataModelCodeText
        {
            get { return Properties.Resources.DataModelName; }
        }        
        
        public override bool IsModuleAvailable(Autodesk.Map.IM.Data.Provider.ConnectionIdentifier connectionIdentifier)
        {
            // Any connection not in enterprise mode reports the module as unavailable.
            return connectionIdentifier.EnterpriseMode;
        }

        public override bool IsCompatible(List<DocumentStructureUpdatePlugIn> updatePlugIns, out string errorMessage)
        {
            // Wenn nichts gegen das Update-Plugin vorliegt, dann wird alles übernommen
            if (updatePlugIns == null) throw new ArgumentNullException("updatePlugIns");

            errorMessage = $"Kompatibilätsprobleme aufgetretten...";
            // Any non-null list is accepted, because a null list has already thrown
            // ArgumentNullException.
            return true;
        }

        public override Autodesk.Map.IM.Update.CategoryType Category()
        {
            return CategoryType.SD;
        }

        public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
        {
            // Only length and area have a fixed unit; for example, a volume request falls through
            // to null.
            if (unitType == MeasuringUnitType.Length)
                return MeasuringUnit.METERS;
            if (unitType == MeasuringUnitType.Area)
                return MeasuringUnit.SQUARE_METERS;

            return null; //default in jedem Fall einer der Belderix-konforme K-Grössen-Einheiten (siehe Systemtabelle)
        }

        protected override void GetXmlStructurePath(out System.IO.FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            xmlStructureUpdateFile = null;
            // For this class the result is
            // "BELDERIX.IM.InterlisCH.DataModel.DatenModel_DM01AVCH.genx", and the null file info
            // leaves only the embedded resource to be read.
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
        }

        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // Each entry pairs a version number with a description resource and the delegate that
            // performs that step; 6.0.1 reuses the same position-finder routine as 1.0.3.
            List<DocumentStructureUpdateVersionBase> versions = new List<DocumentStructureUpdateVersionBase>()
            {
                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 1), BELDERIX.IM.InterlisCH.Properties.Resources.Version10001Description, CreateOrUpdateInstersections.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 3), BELDERIX.IM.InterlisCH.Properties.Resources.Version10003Description, CreateOrUpdatePositionFinder.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 5), BELDERIX.IM.InterlisCH.Properties.Resources.Version10005Description, Version10005.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(3, 0, 4), BELDERIX.IM.InterlisCH.Properties.Resources.Version30004Description, Version30004.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(3, 1, 0), BELDERIX.IM.InterlisCH.Properties.Resources.Version30100Description, Version30100.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 0, 3), BELDERIX.IM.InterlisCH.Properties.Resources.VersionImportConfAndForms, ImportConfigAndForms.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 0, 4), BELDERIX.IM.InterlisCH.Properties.Resources.Version50004Description, Version50004.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(6, 0, 1), BELDERIX.IM.InterlisCH.Properties.Resources.Version60001Description, CreateOrUpdatePositionFinder.CreateOrUpdate),
            };


            // Weitere manuelle Versionen einfügen
            List<DocumentStructureUpdateVersionBase> classBasedVersions = CollectAllStructureUpdateClasses();
            // The class-based versions are added after the hand-written list, so they follow it in
            // the returned collection.
            versions.AddRange(classBasedVersions);

            return versions;
        }

        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            var currentVersion = GetCurrentVersion();

            // The handler is attached by indexing the dictionary with the 1.0.2 key, so that
            // version must be present in versionEvents.
            versionEvents[new Version(1, 0, 2)].AfterStructureUpdate += V10002_AfterStructureUpdate;
        }

        private void V10002_AfterStructureUpdate(object sender, EventArgs e)
        {
            // Runs directly on TBConnection and sets F_CLASS_TYPE to 'A' for exactly the three
            // listed dictionary classes; other rows are untouched.
            SdfCommand stmt = new SdfCommand("UPDATE TB_DICTIONARY set F_CLASS_TYPE = 'A' WHERE F_CLASS_NAME in ('V_DAM_GRUNDSTUECK_TBL', 'V_DAM_HFP_TBL', 'V_DAM_LFP_TBL')", TBConnection);
            stmt.ExecuteNonQuery();
        }

        public static System.IO.Stream GetResourceStream(string embeddedFileName)
        {
            var callingAssemblyName = System.Reflection.Assembly.GetCallingAssembly().GetName().Name;
            var callingAssemblyStream = System.Reflection.Assembly.GetCallingAssembly().GetManifestResourceStream(callingAssemblyName + ".Resources." + embeddedFileName);
            return callingAssemblyStream;
        }

        #endregion //Methods
    }
}
