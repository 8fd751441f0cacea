/*
 * Connects the grounding data model to the structure update framework. It identifies the model by
 * code and display name, checks licensing and the database type, and names the embedded XML
 * structure resource. It also lists the code-based update steps, each keyed by a version number.
 * The framework base class makes the calls and this class only answers them. Every step is a
 * static method that receives the DocumentStructure helper. The hand-written list is merged with
 * the steps returned by CollectAllStructureUpdateClasses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Update;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.CH.Grounding.DataModel.LabelDefs;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Grounding.Properties;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
    /// <summary>
    /// Structure update plug-in class.
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// Name of the data model xml file.
        /// </summary>
        private const string dataModelFileName = "DRAVOVIA.DataModelGD.genx";

        /// <inheritdoc/>
        public override DMCodeNumber DataModelCode
        {
            get
            {
                return new DMCodeNumber(84, 10, 13);
            }
        }

        /// <inheritdoc/>
        public override string DataModelCodeText
        {
            get
            {
                return "BELDERIX Erdung";
            }
        }

        /// <inheritdoc/>
        public sealed override bool LicenseAvailable()
        {
            Assembly currentAssembly = GetType().Assembly;
            // The product name comes from the assembly's product attribute. It is used to find the
            // registered product, whose title is null if none matches.
            string productName = currentAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(currentAssembly, productTitle, Resources.genModulName, false);
        }

        /// <inheritdoc/>
        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // The module is offered on enterprise connections or on SQLite databases. The type
            // check is a case-sensitive ordinal comparison, so only the exact text "SQLite"
            // matches.
            return connectionIdentifier.EnterpriseMode || connectionIdentifier.DatabaseType.Equals("SQLite");
        }

        /// <inheritdoc/>
        public override CategoryType Category()
        {
            return CategoryType.Toolbars;
        }
        /// <summary>
        /// Gets the preferred unit for the unit type.
        /// </summary>
        /// <param name="unitType">The unit type.</param>
        /// <returns>The preferred unit for the unit type.</returns>
        public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
        {
            // Distances prefer meters and resistances prefer ohms; every other unit type returns
            // null, which means no preference.
            switch (unitType)
            {
                case MeasuringUnitType.Distance:
                    return MeasuringUnit.Meter;
                case MeasuringUnitType.Resistance:
                    return MeasuringUnit.Ohm;
                default:
                    return null;
            }
        }
        /// <inheritdoc/>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // A null file means the structure is read from the embedded resource. The resource
            // name is built from the runtime type's namespace, for example
            // BELDERIX.IM.CH.Grounding.DataModel.DRAVOVIA.DataModelGD.genx, so moving this class
            // to another namespace changes the name that is looked up.
            xmlStructureUpdateFile = null;
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
        }

        /// <inheritdoc/>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // Entries are listed in ascending version order and each pairs a version, a
            // description and a step method. Several steps (5.0.4, 6.0.0, 21.0.0, 22.0.0, 23.0.0,
            // 24.0.0) only validate their argument, so those entries record a version without
            // changing the structure.
            var update = new List<DocumentStructureUpdateVersionBase>
          {
            new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 5), Resources.VersionCreateOrUpdateReferenceRowsDescription, CreateOrUpdateReferenceRows.CreateOrUpdate),
            new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 6), Resources.VersionCreateOrUpdatePositionFindersDescription, CreateOrUpdatePositionFinders.CreateOrUpdate),

            new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 8), Resources.VersionCreateOrUpdateInfoRedirectDescription, CreateOrUpdateInfoRedirect.CreateOrUpdate),
            new DocumentStructureUpdateVersion(new VersionNumber(5, 0, 4), Resources.Version50004Description, Version50004.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(6, 0, 0), Resources.Version60000Description, Version60000.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(10, 0, 0), Resources.Version100000Description, Version100000.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(10, 0, 3), Resources.VersionUpdateLabelDefsDescription, UpdateLabelDefs.Update),
            new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 0), string.Format(Resources.Version2X0000Description, 2021), Version210000.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 1), Resources.VersionCreateOrReplaceWorkflowsDescription, CreateOrUpdateWorkflows.CreateOrUpdate),
            new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 0), string.Format(Resources.Version2X0000Description, 2022), Version220000.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 1), Resources.Version220001Description, Version220001.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(23, 0, 0), string.Format(Resources.Version2X0000Description, 2023), Version230000.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(24, 0, 0), string.Format(Resources.Version2X0000Description, 2024), Version240000.SetVersion),
            new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 1), Resources.VersionCreateOrUpdateFeatureRulesDescription, CreateOrUpdateFeatureRules.CreateOrUpdate),

          };

            // The discovered steps are appended after the hand-written ones, so both sets end up
            // in the returned collection.
            List<DocumentStructureUpdateVersionBase> lstTemp = CollectAllStructureUpdateClasses();
            update.AddRange(lstTemp);

            return update;
        }

        /// <inheritdoc />
        protected override void AttachVersionEvents(IDictionary<System.Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            System.Version currentTargetVersion = GetCurrentVersion();

        }
        private void V10000_AfterStructureUpdate(object sender, EventArgs e)
        {
            new Command("update TB_DICTIONARY set FEATURE_REPRESENTATION = '{TB_DICTIONARY.Caption}: {FID}', READ_ONLY = 1 where F_CLASS_NAME in (select VIEW_NAME from user_views)", TBConnection) { }.ExecuteNonQuery();
        }
    }
}
