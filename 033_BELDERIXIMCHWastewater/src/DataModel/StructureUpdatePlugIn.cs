using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Update;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.DataModel.LabelDefs;
using BELDERIX.IM.CH.Wastewater.DataModel.Views;
using BELDERIX.IM.CH.Wastewater.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    /// <summary>
    /// StructureUpdatePlugIn class.
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// The datamodel's file path.
        /// </summary>
        private const string dataModelFileName = "GB.DataModelWW.genx";


        /// <summary>
        /// Gets the data model code number.
        /// </summary>
        public override DMCodeNumber DataModelCode
        {
            // This code number identifies the data model that this update plug-in belongs to.
            get { return new DMCodeNumber(84, 10, 2); }

        }

        /// <summary>
        /// Gets the data model code text.
        /// </summary>
        public override string DataModelCodeText
        {
            get
            {
                // The module name is read from the resources, so it follows the resource culture.
                // The same text is also used as the module name in the licence check.
                return global::BELDERIX.IM.CH.Wastewater.Properties.Resources.genModulName;
            }
        }

        /// <summary>
        /// Determines whether licensing is available.
        /// </summary>
        /// <returns>true if license is available; otherwise, false.</returns>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            // The product name comes from the assembly's AssemblyProductAttribute. It is then used
            // to look up the product registered with the ProductManager.
            var assemblyName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // If no product is registered under that name, the null-conditional operator makes
            // productName null, and null is what gets passed to the licence check.
            string productName = ProductManager.GetInstance().GetProductByName(assemblyName)?.Title;
            // The licence is activated against this assembly, using the product title and the
            // module name from the resources.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productName, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Checks whether this module is available for the specified connection. Modules can use this method
        /// to implement limitations concerning the database type or the database.
        /// </summary>
        /// <param name="connectionIdentifier"> The <see cref="ConnectionIdentifier"/> class contains informations
        /// about the connection to the database </param>
        /// <returns><b>true</b> if module is available otherwise <b>false</b></returns>
        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // The module is offered on any enterprise-mode connection. Outside enterprise mode it
            // is offered only when the database type string equals "SQLite" exactly, using an
            // ordinal, case-sensitive comparison.
            return (connectionIdentifier.EnterpriseMode || (connectionIdentifier.DatabaseType.Equals("SQLite")));
        }

        /// <summary>
        /// Gets the structure update Category.
        /// </summary>
        /// <returns>A <see cref="CategoryType"/> value.</returns>
        public override CategoryType Category()
        {
            // This places the structure update in the Swiss sewage category.
            return CategoryType.GBCH_Sewage;
        }

        /// <summary>
        /// Gets the preferred unit.
        /// </summary>
        /// <param name="unitType">Type of the unit.</param>
        /// <returns>A <see cref="MeasuringUnit"/> value.</returns>
        public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
        {
            //handle unit conversion    
            switch (unitType)
            {
                // Height values are given in meters.
                case MeasuringUnitType.HeightMeter:
                    return MeasuringUnit.Meter;

                // Pressure values are given in bar.
                case MeasuringUnitType.PressureBar:
                    return MeasuringUnit.Bar;
            }

            // Returning null means this module states no preference for any other unit type.
            return null;
        }

        /// <summary>
        /// Sets the physical location of the "structure description" file and returns
        /// its qualified name
        /// </summary>
        /// <param name="xmlStructureUpdateFile">
        /// A <see cref="FileInfo" /> that specifies the location of the logical structure update file, or <b>NULL</b>
        /// if the structure update file are embedded in the calling assembly resources
        /// </param>
        /// <param name="fullQualifiedXmlStructureUpdateResourceName">
        /// A <see cref="String" /> that receives the fully qualified name of the logical data model file.
        /// This is only relevant if you set the <paramref name="xmlStructureUpdateFile" /> to <b>NULL</b> because
        /// that means the structure update file is embedded in the calling assembly resources
        /// </param>
        /// <seealso cref="Autodesk.Map.IM.Update.XmlBasedDocumentStructureUpdatePlugIn.GetXmlStructurePath" />
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // A null file tells the base class to read the structure definition from the embedded
            // resource named below, not from disk.
            xmlStructureUpdateFile = null;
            // The resource name is the type's namespace joined to the file name. Here that gives
            // "BELDERIX.IM.CH.Wastewater.DataModel.GB.DataModelWW.genx". Moving this class to
            // another namespace changes the name and breaks the lookup, unless the embedded
            // resource moves with it.
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
        }

        /// <summary>
        /// Gets the structure versions that are part of the main XML definition.
        /// </summary>
        /// <returns>An ICollection.</returns>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // Each entry pairs a structure version with a description resource and the routine run
            // for that version. Some routines appear at more than one version:
            // CreateOrUpdateInfoRedirect runs at 1.0.8 and at 5.1.1, and
            // CreateOrUpdateFeatureRules is used at 7.0.6 and 25.0.3.
            var result = new List<DocumentStructureUpdateVersionBase>
            {
                new DocumentStructureUpdateVersion(new VersionNumber(1,0,6), Resources.VersionCreateOrUpdatePositionFindersDescription, CreateOrUpdatePositionFinders.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(1,0,8), Resources.VersionCreateOrUpdateInfoRedirectDescription, CreateOrUpdateInfoRedirect.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(2,0,1), Resources.VersionCreateOrUpdateNetworkTracingDescription, CreateOrUpdateNetworkTracing.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(2,0,3), Resources.VersionImportsExplorerManagerDescription, ImportsExplorerManager.Import),
                new DocumentStructureUpdateVersion(new VersionNumber(3,0,1), string.Format(Resources.Version2X0000Description, "2013"), Version30001.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(3,0,2), Resources.Version30002Description, Version30002.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(3,0,4), Resources.Version30004Description, Version30004.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(4,0,4), Resources.Version40004Description, Version40004.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5,0,4), Resources.Version50004Description, Version50004.SetVersion),
				new DocumentStructureUpdateVersion(new VersionNumber(5,1,1), Resources.VersionCreateOrUpdateInfoRedirectDescription, CreateOrUpdateInfoRedirect.CreateOrUpdate),
				new DocumentStructureUpdateVersion(new VersionNumber(5,1,2), Resources.Version50102Description, Version50102.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5,1,4), Resources.Version50104Description, Version50104.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5,2,2), Resources.Version50202Description, Version50202.SetVersion),
				new DocumentStructureUpdateVersion(new VersionNumber(7,0,3), Resources.VersionCreateOrUpdateReferenceRowsDescription, CreateOrUpdateReferenceRows.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(7,0,4), Resources.VersionCreateOrUpdateSectionProfilesDescription, CreateOrUpdateSectionProfiles.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(7,0,6), Resources.VersionRemoveObsoleteFeatureRulesDescription, CreateOrUpdateFeatureRules.RemoveObsoleteRules),
                new DocumentStructureUpdateVersion(new VersionNumber(8,0,1), Resources.VersionUpdateShortValueDomainDescription, UpdateShortValueDomain.Update),
                new DocumentStructureUpdateVersion(new VersionNumber(10,0,1), string.Format(Resources.Version2X0000Description, "2020"), Version100001.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 1), Resources.VersionUpdateViewsDescription, UpdateViews.Update),
                new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 3), Resources.VersionCreateOrUpdateWorkflowsDescription, CreateOrUpdateWorkflows.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 0), string.Format(Resources.Version2X0000Description, "2022"), Version220000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 2), Resources.Version220002Description, Version220002.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 3), Resources.Version220003Description, Version220003.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(24, 0, 0), string.Format(Resources.Version2X0000Description, "2024"), Version240000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 1), Resources.updateVersion25_0_1, Version250001.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 2), Resources.VersionUpdateLabelDefsDescription, UpdateLabelDefs.Update),
                new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 3), Resources.VersionCreateOrUpdateFeatureRulesDescription, CreateOrUpdateFeatureRules.CreateRules)
            };

            // The fixed list above is built first, and the dynamically collected update classes
            // are appended after it. The order of result therefore follows these two sources, not
            // the version numbers.
            var dynamicVersionList = CollectAllStructureUpdateClasses();

            // add dynamic structure updates
            result.AddRange(dynamicVersionList);

            return result;
        }

        /// <summary>
        /// Attaches an after update event on the required structure version
        /// </summary>
        /// <param name="versionEvents"></param>
        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            var currentVersion = (Version)GetCurrentVersion();

            // Each key must already exist in versionEvents, because the dictionary indexer throws
            // for a missing version. Only these five versions get an after-update handler.
            versionEvents[new Version(1, 0, 0)].AfterStructureUpdate += V10000_AfterStructureUpdate;
            versionEvents[new Version(6, 0, 2)].AfterStructureUpdate += V60002_AfterStructureUpdate;
            versionEvents[new Version(8, 0, 3)].AfterStructureUpdate += V80003_AfterStructureUpdate;
            versionEvents[new Version(9, 0, 0)].AfterStructureUpdate += V90000_AfterStructureUpdate;
            // Version 10.0.0 is the only attached handler that changes data. It adds the UeP and
            // WP location definitions once that structure version has been applied.
            versionEvents[new Version(10, 0, 0)].AfterStructureUpdate += V100000_AfterStructureUpdate;
        }

        /// <summary>
        /// V10000s the after structure update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An <see cref="EventArgs"/> instance.</param>
        private void V10000_AfterStructureUpdate(object sender, EventArgs e)
        {
            // nothing to do
        }


        /// <summary>
        /// V10001s the after structure update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An <see cref="EventArgs"/> instance.</param>
        private void V10001_AfterStructureUpdate(object sender, EventArgs e)
        {

            new Command("UPDATE TB_DICTIONARY set FEATURE_REPRESENTATION = '{TB_DICTIONARY.Caption}: {FID}', READ_ONLY = 1 where F_CLASS_NAME in (select VIEW_NAME from USER_VIEWS)", TBConnection).ExecuteNonQuery();
        }

        /// <summary>
        /// V60002s the after structure update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An <see cref="EventArgs"/> instance.</param>
        private void V60002_AfterStructureUpdate(object sender, EventArgs e)
        {
            // nothing to do
        }

        /// <summary>
        /// V80003s the after structure update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An <see cref="EventArgs"/> instance.</param>
        private void V80003_AfterStructureUpdate(object sender, EventArgs e)
        {
            // nothing to do
        }

        /// <summary>
        /// V90000s the after structure update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An <see cref="EventArgs"/> instance.</param>
        private void V90000_AfterStructureUpdate(object sender, EventArgs e)
        {
            // nothing to do
        }

        /// <summary>
        /// V100000s the after structure update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An <see cref="EventArgs"/> instance.</param>
        private void V100000_AfterStructureUpdate(object sender, EventArgs e)
        {          
            //Location UeP
            var locationDef = new LocationDef
            {
                Name = "GEN UeP",
                LineFeatureClassID = DocumentStructure.GetFeatureClass("WW_GEN_UP_L").ID,
                PointFeatureClassID = DocumentStructure.GetFeatureClass("WW_GEN_UP_P").ID,
                PolygonFeatureClassID = DocumentStructure.GetFeatureClass("WW_GEN_UP_A").ID,
                CollectionFeatureClassID = DocumentStructure.GetFeatureClass("WW_GEN_UP_CO").ID
            };

            // Adding a location definition can throw, for example when a definition with this name
            // already exists. The exception is swallowed so the structure update keeps going, and
            // the second definition below is still attempted.
            try
            {
                // The feature class IDs above are looked up while the initializer runs, outside
                // the try block. A feature class that cannot be found therefore fails before this
                // try block and is not caught here.
                TBConnection.LocationDefs.Add(locationDef);
            }
            catch
            {
                // ignored
            }

            //Location WP
            locationDef = new LocationDef
            {
                Name = "GEN WP",
                LineFeatureClassID = DocumentStructure.GetFeatureClass("WW_GEN_WP_L").ID,
                PointFeatureClassID = DocumentStructure.GetFeatureClass("WW_GEN_WP_P").ID,
                PolygonFeatureClassID = DocumentStructure.GetFeatureClass("WW_GEN_WP_A").ID,
                CollectionFeatureClassID = DocumentStructure.GetFeatureClass("WW_GEN_WP_CO").ID
            };

            // This catch is separate from the first one, so a failure adding "GEN UeP" does not
            // stop "GEN WP" from being added, and the reverse.
            try
            {
                TBConnection.LocationDefs.Add(locationDef);
            }
            catch
            {
                // ignored
            }
        }
    }
}
