using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using BELDERIX.IM.CH.Streetmanagement.DataModel.LabelDefs;
using BELDERIX.IM.CH.Streetmanagement.DataModel.Views;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
    /// <summary>
    /// a plugin that contains version update methods.
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        #region constants

        /// <summary>The name of the data-model resource file.</summary>
        private const string dataModelFileName = "GB.DataModelSM.genx";

        #endregion constants

        #region public

        /// <summary>
        /// The main versioning number. Should be as long as possible the same
        /// as the main app/dll version number.
        /// </summary>
        public override DMCodeNumber DataModelCode => new DMCodeNumber(84, 12, 1);

        /// <summary>The data-model description.</summary>
        public override string DataModelCodeText => Properties.Resources.genModulName;

        /// <summary>Checks, if the module has a valid license.</summary>
        /// <returns>True, if the module is licensed.</returns>
        public sealed override bool LicenseAvailable()
        {
            // The product name comes from the AssemblyProductAttribute of this assembly. If the
            // attribute is missing, FirstOrDefault returns null and reading Product throws.
            Assembly assemblyToCheck = GetType().Assembly;
            string productName = assemblyToCheck.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // An unknown product name gives a null title, which is passed on to the licence check.
            string productTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assemblyToCheck, productTitle, Properties.Resources.genModulName, false, false);
        }

        /// <summary>
        /// Checks,if the module is useable within the connected database provider.
        /// </summary>
        /// <param name="connectionIdentifier">
        /// The connection identifier.
        /// </param>
        /// <returns>
        /// True if the module is usable in connected database provider; else false.
        /// </returns>
        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // The module runs only in enterprise mode or on SQLite; any other connection returns
            // false.
            if (connectionIdentifier.EnterpriseMode || connectionIdentifier.DatabaseType.Equals("SQLite"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>Returns the category for databasestructure-update.</summary>
        /// <returns>CategoryType.GB.</returns>
        public override CategoryType Category() => CategoryType.GB;

        /// <summary>Returns the preferred measuring unit for a specified measuring unit type.</summary>
        /// <param name="unitType">A measuring unit type.</param>
        /// <returns>The preferred measuring unit for a specified measuring unit type.</returns>
        public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
        {
            // Only length and volume have a preferred unit. Every other unit type returns null,
            // meaning no preference.
            switch (unitType)
            {
                case MeasuringUnitType.MeasuringUnitType_Length:
                    return MeasuringUnit.Metre_M;

                case MeasuringUnitType.MeasuringUnitType_Volume:
                    return MeasuringUnit.CubicMetre_M3;

                default:
                    return null;
            }
        }

        #endregion public

        #region protected

        /// <summary>Gets the xml structure path or - if an external xml doc needed - the resource name.<br/>
        /// If the dll updates a V5 source it is not used.
        /// </summary>
        /// <param name="xmlStructureUpdateFile">The xmlStructureUpdateFile.</param>
        /// <param name="fullQualifiedXmlStructureUpdateResourceName">Name of the fullQualifiedXmlStructureUpdateResourceName.</param>
        protected override void GetXmlStructurePath(
                             out FileInfo xmlStructureUpdateFile,
                             out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // No external file is used; the structure comes from the embedded resource named after
            // this class's namespace plus the .genx file name.
            xmlStructureUpdateFile = null;
            // The namespace and resource file name must match the embedded resource name, or the
            // structure file is not found.
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
        }

        /// <summary>
        /// Gets the conventional structure versions.
        /// </summary>
        /// <returns>
        /// the conventional structure versions.
        /// </returns>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // Each step runs once, for databases below its version number. The list is in
            // ascending order; new steps get a higher number than the last one here.
            List<DocumentStructureUpdateVersionBase> versions = new List<DocumentStructureUpdateVersionBase>
		    {
		      new DocumentStructureUpdateVersion(new VersionNumber(2, 0, 2), Resources.VersionCreateOrUpdatePositionFindersDescription, CreateOrUpdatePositionFinders.CreateOrUpdate),

                new DocumentStructureUpdateVersion(new VersionNumber(4, 0, 1), Resources.Version40001Description, Version40001.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 0, 2), string.Format(Resources.Version2X0000Description, "2015"), Version50002.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 0, 4), Resources.Version50004Description, Version50004.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 1, 2), Resources.Version50102Description, Version50102.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 1, 4), Resources.Version50104Description, Version50104.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(6, 0, 0), string.Format(Resources.Version2X0000Description, "2016"), Version60000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(8, 0, 2), Resources.VersionUpdateLabelDefsDescription, UpdateLabelDefs.Update),
                new DocumentStructureUpdateVersion(new VersionNumber(9, 0, 1), Resources.Version90001, Version90001.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(10, 0, 0), Resources.Version100000Description, Version100000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(10, 0, 3), Resources.VersionUpdateViewsDescription, UpdateViews.Update),
                new DocumentStructureUpdateVersion(new VersionNumber(10, 0, 4), Resources.Version100004, Version100004.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(10, 0, 5), Resources.VersionCreateOrUpdateInfoRedirectDescription, CreateOrUpdateInfoRedirect.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 0), string.Format(Resources.Version2X0000Description, "2021"), Version210000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 1), Resources.VersionCreateOrReplaceWorkflowsDescription, CreateOrUpdateWorkflows.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 0), string.Format(Resources.Version2X0000Description, "2022"), Version220000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 2), Resources.Version220002Description, Version220002.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(23, 0, 0), string.Format(Resources.Version2X0000Description, "2023"), Version230000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(24, 0, 0), string.Format(Resources.Version2X0000Description, "2024"), Version240000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 1), Resources.updateVersion25_0_1, Version250001.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 2), Resources.VersionCreateOrUpdateFeatureRulesDescription, CreateOrUpdateFeatureRules.CreateOrUpdate)
		    };

            // adding all classes that manipulates 'physical' structures while implementing the IDocumentStructureUpdate interface
            List<DocumentStructureUpdateVersionBase> updateClasses = CollectAllStructureUpdateClasses();
            // Update classes found by reflection are added after the listed steps.
            versions.AddRange(updateClasses);

            return versions;
        }

        /// <summary>Attaches update methods to suitable version events, if needed.</summary>
        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            Version baseVersion = (Version)GetCurrentVersion();

            // The indexer expects an entry for version 1.0.1 to exist in versionEvents; without
            // one it throws.
            versionEvents[new Version(1, 0, 1)].AfterStructureUpdate += V10001_AfterStructureUpdate;
        }

        private void V10001_AfterStructureUpdate(object sender, EventArgs e)
        {
        }
        #endregion protected
    }
}
