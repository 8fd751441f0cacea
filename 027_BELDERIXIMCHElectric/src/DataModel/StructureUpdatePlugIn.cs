using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Update;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    /// <summary>
    /// Electric-specific implementation of the <see cref="Autodesk.Map.IM.Update.DocumentStructureUpdatePlugIn"/> class.
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// The name of the data model definition file.
        /// </summary>
        private const string DataModelFileName = "GB.DataModelEL.genx";

        /// <summary>
        /// Gets the code that is used to uniquely identify the DataModel of this plug in.
        /// </summary>
        public override DMCodeNumber DataModelCode
        {
            // The three parts of this code identify the electric data model; IsCompatible in other
            // modules compares against it by value, so changing any part makes it a different
            // model.
            get { return new DMCodeNumber(84, 10, 7); }
        }

        /// <summary>
        /// Gets the code of the name of the data model.
        /// </summary>
        public override string DataModelCodeText
        {
            get { return Properties.Resources.DMdataModelCodeText; }
        }

        /// <summary>
        /// Verifies whether the license exists for executing this software component.
        /// </summary>
        /// <returns>
        /// True if the license of this component is valid.
        /// Otherwise false.
        /// </returns>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;
            // FirstOrDefault returns null when the assembly carries no product attribute, and
            // reading Product then throws before any licence check runs.
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // An unknown product name gives a null title, which is passed on to the licence
            // activation as it is.
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().
                ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }

        /// <summary>
        /// Checks if the new version of the data model can be used with another data model.
        /// </summary>
        /// <param name="updatePlugIns">The list of update plug-ins that will present the data models to check.</param>
        /// <param name="errorMessage">Localized error message if not the right base data model version could be found.</param>
        /// <returns>
        /// True if the library is compatible with at least one base data model.
        /// Otherwise false.
        /// </returns>
        public override bool IsCompatible(List<DocumentStructureUpdatePlugIn> updatePlugIns, out string errorMessage)
        {
            if (updatePlugIns == null)
            {
                throw new ArgumentNullException("updatePlugIns");
            }

            // The update runs only on top of the base model with code 2.7.0; a differing number in
            // any part fails the check even if a newer base model is present.
            DMCodeNumber requiredBaseDataModelCode = new DMCodeNumber(2, 7, 0);

            // The first plug-in whose code equals the required one ends the search, so duplicates
            // in the list change nothing.
            foreach (DocumentStructureUpdatePlugIn updatePlugIn in updatePlugIns)
            {
                if (requiredBaseDataModelCode.Equals(updatePlugIn.DataModelCode))
                {
                    errorMessage = null;
                    return true;
                }
            }

            // Reached when the list is empty or no plug-in matches; the error message is only set
            // on this path.
            errorMessage = Properties.Resources.DMerrmsgELCEnotActivated;
            return false;
        }

        /// <summary>
        /// Verifies if the module is available in a Geodatabase that is identified through the
        /// specified connection identifier.
        /// </summary>
        /// <param name="connectionIdentifier">The identifier of the Geodatabase.</param>
        /// <returns>
        /// True if the module is available. Otherwise false.
        /// </returns>
        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // Any enterprise connection qualifies; outside enterprise mode only a database type
            // spelled exactly "SQLite" does, because string Equals is case-sensitive.
            return connectionIdentifier.EnterpriseMode || connectionIdentifier.DatabaseType.Equals("SQLite");
        }

        /// <summary>
        /// Gets a datamodel category - electric
        /// </summary>
        public override CategoryType Category()
        {
            return CategoryType.Electric;
        }

        /// <inheritdoc/>
        public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
        {
            switch (unitType)
            {
                case MeasuringUnitType.Length:
                    return MeasuringUnit.LengthUnitsMeter;
                case MeasuringUnitType.Angle:                    
                    return MeasuringUnit.AngleUnitsDecimalDegree;
                default:
                    // Unit types other than length and angle give no preference, leaving the
                    // choice to the caller.
                    return null;
            }
        }

        #region Protected methods

        /// <summary>
        /// Gets the XML structure descriptor file or the path to substitute to read the XML structure descriptor from.
        /// </summary>
        /// <param name="xmlStructureUpdateFile">The XML structure descriptor file. Otherwise null.</param>
        /// <param name="fullQualifiedXmlStructureUpdateResourceName">The fully qualified name of the XML structure update resource.</param> 
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // A null file makes the update read the descriptor from the embedded resource instead
            // of from disk.
            xmlStructureUpdateFile = null;
            // The resource name is built from this class's namespace, so moving the class to
            // another namespace breaks the lookup unless the resource moves with it.
            fullQualifiedXmlStructureUpdateResourceName =
                this.GetType().Namespace + "." + DataModelFileName;
        }

        /// <summary>
        /// Gets the structure update versions that are pulled off the XML structure descriptor.
        /// </summary>
        /// <returns>
        /// A collection of supported structure update versions.
        /// </returns>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // Each entry ties a version number to a handler that migrates the structure to that
            // version; keep the numbers ascending and never reuse or renumber one that databases
            // may already have passed.
            var structureupdateversions = new List<DocumentStructureUpdateVersionBase>
            {
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(1, 0, 0), Properties.Resources.Version10000Description,
                    HandleVoltageDomain.AddColorColumns),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(1, 0, 2), Properties.Resources.Version10002Description,
                    HandleCeViews.DeleteViewsCE),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(1, 0, 4), Properties.Resources.Version10000Description,
                    HandleCeTables.DeleteTables),
                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 6), Properties.Resources.VersionCreateOrUpdateReferenceRowsDescription,
                    CreateOrUpdateReferenceRows.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 7), Properties.Resources.VersionCreateOrUpdatePositionFindersDescription,
                    CreateOrUpdatePositionFinders.CreateOrUpdate),                
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(5, 0, 0), Properties.Resources.VersionUpdateShortValueDomainDescription,
                    UpdateShortValueDomain.Update),               
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(7, 0, 2), Properties.Resources.Version70002Description, DataModelUpdater.DeletePowerAttributeForLightModel),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(7, 0, 5), Properties.Resources.Version70005Description, HandleVoltageDomain.AddIsNominalAndOperationColumns),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(8, 0, 1), Properties.Resources.Version80001Description, DataModelUpdater.RegisterNorlavanUtilPackage),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(8, 0, 3), Properties.Resources.Version80003Description, RegenerateLabelCsOriginUpdater.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(9, 0, 1), Properties.Resources.Version90001Description, UpdateRelations.UpdateInterlisDomainRelations),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(9, 0, 2), Properties.Resources.VersionAddOrUpdateSchematicsDescription, CreateOrUpdateSchematics.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(9, 0, 3), Properties.Resources.Version90003Description, UpdateRelations.UpdateSwitchStateDomainRelations),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(9, 9, 2), Properties.Resources.VersionUpdateViewsDescription, UpdateViews.Update),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(10, 0, 1), Properties.Resources.Version100001Description, Version100001.SetVersion),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(21, 0, 0), string.Format(Properties.Resources.Version2X0000Description, "2021"), Version210000.SetVersion),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(21, 0, 2), Properties.Resources.VersionCreateOrUpdateFeatureModelDescription, DataModelUpdater.UpdateFeatureClassModelClass),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(22, 0, 0), string.Format(Properties.Resources.Version2X0000Description, "2022"), Version220000.SetVersion),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(22, 0, 1), Properties.Resources.VersionCreateOrReplaceWorkflowsDescription, CreateOrUpdateWorkflows.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(22, 0, 3), Properties.Resources.Version220003Description, Version220003.SetVersion),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(23, 0, 0), string.Format(Properties.Resources.Version2X0000Description, "2023"), Version230000.SetVersion),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(24, 0, 0), string.Format(Properties.Resources.Version2X0000Description, "2024"), Version240000.SetVersion),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(24, 0, 3), Properties.Resources.VersionUpdateLabelDefsDescription, UpdateLabelDefs.Update),
                new DocumentStructureUpdateVersion(new Autodesk.Map.IM.Data.VersionNumber(25, 0, 1), Properties.Resources.VersionCreateOrUpdateFeatureRulesDescription, CreateOrUpdateFeatureRules.CreateOrUpdate),
            };

            // Version classes found by reflection are appended after the fixed list, so this list
            // is not the complete set of steps.
            List<DocumentStructureUpdateVersionBase> structureupdateclasses = CollectAllStructureUpdateClasses();
            structureupdateversions.AddRange(structureupdateclasses);

            return structureupdateversions;
        }

        /// <summary>
        /// Method to register one or more events handler for one or any version events.
        /// </summary>
        /// <param name="versionEvents">The available version events.</param>
        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            // The indexer throws if no version event exists for a number, so each version attached
            // here must also exist in the structure descriptor.
            versionEvents[new Version(1, 0, 1)].AfterStructureUpdate += new EventHandler<XmlBasedStructureVersionEventArgs>(V10001_AfterStructureUpdate);
            versionEvents[new Version(6, 0, 0)].AfterStructureUpdate += new EventHandler<XmlBasedStructureVersionEventArgs>(V60000_AfterStructureUpdate);
            versionEvents[new Version(8, 0, 0)].AfterStructureUpdate += new EventHandler<XmlBasedStructureVersionEventArgs>(DisableCsOriginAutoLabel);
            versionEvents[new Version(9, 2, 0)].AfterStructureUpdate += new EventHandler<XmlBasedStructureVersionEventArgs>(V90200_AfterStructureUpdate);
        }

        /// <summary>
        /// Disables the automatic labelling of the cable sheathing origin label.
        /// </summary>
        private void DisableCsOriginAutoLabel(object sender, XmlBasedStructureVersionEventArgs e)
        {
            // Without a connection there is no label definition to change, so the step is skipped.
            if (TBConnection == null)
            {
                return;
            }

            // The label definition is looked up by its fixed id; a database without it is left
            // unchanged.
            var idLabelCsOrigin = 896L;
            if (TBConnection.LabelDefs.Contains(idLabelCsOrigin))
            {
                var labelCsOrign = TBConnection.LabelDefs[idLabelCsOrigin];
                labelCsOrign.AutoLabel = false;
                labelCsOrign.Update();
            }
        }

        private void V10001_AfterStructureUpdate(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Set the Model-Class property for feature classes for older version.
        /// </summary>
        private void V60000_AfterStructureUpdate(object sender, EventArgs e)
        {
            // The connection is read once so the null check and all later uses refer to the same
            // object.
            var connection = TBConnection;
            if (connection != null)
            {
                var administrativeArea = connection.FeatureClasses["EL_ADMIN_AREA"];
                var administrativeAreaModel = connection.FeatureClasses["EL_ADMIN_AREA_MODEL"];
                // Classes missing from the database are skipped, so the step can run on partial
                // models.
                if (administrativeArea != null && administrativeAreaModel != null)
                {
                    administrativeArea.ModelFeatureClass = administrativeAreaModel;
                    administrativeArea.Update();
                }

                var conductorHoldClass = connection.FeatureClasses["EL_CONDUCTOR_HOLD"];
                var conductorHoldModel = connection.FeatureClasses["EL_COND_HOLD_MODEL"];
                if (conductorHoldClass != null && conductorHoldModel != null)
                {
                   conductorHoldClass.ModelFeatureClass = conductorHoldModel ; 
                   conductorHoldClass.Update();
                }
            }
        }

        private void V90200_AfterStructureUpdate(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
