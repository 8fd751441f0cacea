using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.FilterBase;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Update;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Gas.DataModel.LabelDefs;
using BELDERIX.IM.CH.Gas.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Gas.DataModel
{
	/// <summary>
	/// Implements a data model structure update and register it into layout extension manager
	/// </summary>
	public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
	{
		/// <summary>
		/// Name of the resource file containing the data model structure
		/// </summary>
		private const string dataModelFileName = "GB.DataModelGA.genx"; // ReadOnly

		/// <summary>
		/// Gets unique data model code identify
		/// </summary>
		public override DMCodeNumber DataModelCode => new DMCodeNumber(0x54, 10, 8);


		/// <summary>
		/// Unique identify code as text
		/// </summary>
		public override string DataModelCodeText 
			=> Resources.StructureUpdatePlugInCodeText;

		/// <summary>
		/// Check is the module license is activated
		/// </summary>
		/// <returns>Returns true, if license is available otherwise false</returns>
		public sealed override bool LicenseAvailable()
		{
			Assembly assy = this.GetType().Assembly;
			// FirstOrDefault() yields null when the assembly carries no AssemblyProductAttribute,
			// and reading .Product then throws instead of returning false.
			string product = assy.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			// An unknown product gives a null title through the null-conditional, and that null
			// goes on to the licence activation call.
			string productName = ProductManager.GetInstance().GetProductByName(product)?.Title;
			// The module name from resources and the product title together select the licence to
			// activate for this assembly.
			return LicenseManager.GetInstance().ActivateLicenseV4(assy, productName, Resources.genModulName, false, false);
		}

		/// <summary>
		/// Determines whether connection used connection support this module
		/// </summary>
		/// <param name="connectionIdentifier">The connection descriptor that contains database type information</param>
		/// <returns>False if database doesn't supported this module</returns>
		public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
		{
			// Any enterprise connection qualifies, and among file-based databases only SQLite
			// does; the string match is exact and case-sensitive.
			return connectionIdentifier.EnterpriseMode || connectionIdentifier.DatabaseType.Equals("SQLite");
		}

		/// <summary>
		/// Gets the category of the data model
		/// </summary>
		/// <returns>CategoryType.Extension</returns>
		public override CategoryType Category()
		{
			return CategoryType.Extension;
		}

		/// <summary>
		/// Gets the preferred unit for a specified unit type. If a unit not defined for a unit type, method returns a null value.
		/// </summary>
		/// <param name="unitType">Unit type to get preferred unit</param>
		/// <returns>Preferred unit for the specified unit type</returns>
		public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
		{
			// Only length and angle have a preferred unit; every other unit type returns null so
			// the host default applies.
			switch (unitType)
			{
				case MeasuringUnitType.Length:
					return MeasuringUnit.Meters;
				case MeasuringUnitType.Angle:
					return MeasuringUnit.Degree;
				default:
					return null;
			}
		}

		/// <summary>
		/// Get the xml file structure and the namespace
		/// </summary>
		/// <param name="xmlStructureUpdateFile">Output full xml structure file</param>
		/// <param name="fullQualifiedXmlStructureUpdateResourceName">Output full namespace of the xml structure</param>
		protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile,
			out string fullQualifiedXmlStructureUpdateResourceName)
		{
			// No file on disk is given, so the structure is read from the embedded resource named
			// next.
			xmlStructureUpdateFile = null;
			// The resource name is the namespace plus the file name, so moving this class to
			// another namespace or renaming the resource breaks the lookup.
			fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
		}

		/// <summary>
		/// Implement your structure update versions, that execute a structure changes on the GEOgraphic connection
		/// </summary>
		/// <returns>List of structure versions</returns>
		protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
		{
			// Entries are listed in ascending version order, and each step is tied to the version
			// number it carries; a new step needs a number higher than the last.
			var structureVersions =
				new List<DocumentStructureUpdateVersionBase>
					{
                        // Update Version 1.0.5 - 1.0.5 (GEOCloud 2018 SPR 2019-03) - new data model
                        new DocumentStructureUpdateVersion(new VersionNumber(1,0,5), Resources.VersionCreateOrUpdateReferenceRowsDescription, CreateOrUpdateReferenceRows.CreateOrUpdate), // CreateOrUpdateReferenceRows.cs

                        // Update Version 1.0.6 - 1.0.6 (GEOCloud 2018 SPR 2019-03) - create or update positionfinders
                        new DocumentStructureUpdateVersion(new VersionNumber(1,0,6), Resources.VersionCreateOrUpdatePositionFindersDescription, CreateOrUpdatePositionFinders.CreateOrUpdate), // CreateOrUpdatePositionFinders.cs

                        // Update Version 1.0.8 - 1.0.8 (GEOCloud 2018 SPR 2019-03) - create or update infoRedirect
                        new DocumentStructureUpdateVersion(new VersionNumber(1,0,8), Resources.VersionCreateOrUpdateInfoRedirectDescription, CreateOrUpdateInfoRedirect.CreateOrUpdate), // CreateOrUpdateInfoRedirect.cs

                        // Update Version 2.0.3 - 2.0.3 (GEOCloud 2018 SPR 2020-06) - import explorer manager emc file if the database is Oracle based
                        new DocumentStructureUpdateVersion(new VersionNumber(2,0,3), Resources.VersionImportExplorerManagerDescription, ImportExplorerManager.Import), //ImportExplorerManager.cs

                        // Update Version 3.0.1 - 3.0.1 (GEOCloud 2018 SPR 2019-12_2020-06) - Create or update ID_FLOW and A_TAP attributes using for 2013
                        new DocumentStructureUpdateVersion(new VersionNumber(3,0,1), string.Format(Resources.Version2X0000Description, "2013"), Version30001.SetVersion), // Version30001.cs

                        // Update Version 3.0.2 - 3.0.2 (GEOCloud 2018 SPR 2019-12_2020-06) - Update metadata 
                        new DocumentStructureUpdateVersion(new VersionNumber(3,0,2), Resources.Version30002Description, Version30002.SetVersion), // Version30002.cs

                        // Update Version 3.0.4 - 3.0.4 (GEOCloud 2018 SPR 2019-12_2020-06) - Add vector only attributes to points
                        new DocumentStructureUpdateVersion(new VersionNumber(3,0,4), Resources.Version30004Description, Version30004.SetVersion), // Version30004.cs

                        // Update Version 4.0.1 - 4.0.1 (GEOCloud 2020-07) - Create or update ID_FLOW and A_TAP attributes using for 2014
                        new DocumentStructureUpdateVersion(new VersionNumber(4,0,1), string.Format(Resources.Version2X0000Description, "2014"), Version40001.SetVersion), // Version40001.cs

                        // Update Version 4.0.2 - 4.0.2 (GEOCloud 2020-07) - Modify meta-data and domain editor visibility for Volume flow in Station and NetworkBuilding
                        new DocumentStructureUpdateVersion(new VersionNumber(4,0,2), Resources.Version40002Description, Version40002.SetVersion), // Version40002.cs

                        // Update Version 4.0.4 - 4.0.4 (GEOCloud 2020-07) - Remove text, removed attributes and Standard Reference Text rows
                        new DocumentStructureUpdateVersion(new VersionNumber(4,0,4), Resources.Version40004Description, Version40004.SetVersion), // Version40004.cs

                        // Update Version 5.0.4 - 5.0.4 (GEOCloud 2020-07) - Create or update TB_DICTIONARY and TB_LAYER values for the tables
                        new DocumentStructureUpdateVersion(new VersionNumber(5,0,4), Resources.Version50004Description, Version50004.SetVersion), // Version50004.cs

                        // Update Version 6.0.0 - 6.0.0 (GEOCloud 2021-09) - Register enums
                        new DocumentStructureUpdateVersion(new VersionNumber(6,0,0), string.Format(Resources.Version2X0000Description, "2016"), Version60000.SetVersion), // Version60000.cs

                        // Update Version 7.0.1 - 7.0.1 (GEOCloud 2021-09) - CreateOrUpdate NetworkTracing data model
                        new DocumentStructureUpdateVersion(new VersionNumber(7,0,1), Resources.VersionCreateOrUpdateNetworkTracingDescription, CreateOrUpdateNetworkTracing.CreateOrUpdate), // CreateOrUpdateNetworkTracing.cs
                        
                        // Update Version 9.9.2 - 9.9.2 (GEOCloud 2021-09) - Update label definitions
                        new DocumentStructureUpdateVersion(new VersionNumber(9,9,2), Resources.VersionUpdateLabelDefsDescription, LabelDefs.UpdateLabelDefs.Update), // UpdateLabelDefs.cs

                        // Update Version 10.0.1 - 10.0.1 (GEOCloud 2022-1) - Set read-only on isTable views and related label definitions
                        new DocumentStructureUpdateVersion(new VersionNumber(10,0,1), Resources.Version100001Description, Version100001.SetVersion), // Version100001.cs

                        // Update Version 21.0.0 - 21.0.0 (GEOCloud 2023-1) - Register enums
                        new DocumentStructureUpdateVersion(new VersionNumber(21,0,0), string.Format(Resources.Version2X0000Description, "2021"), Version210000.SetVersion), // Version210000.cs

                        // Update Version 21.0.1 - 21.0.1 (GEOCloud 2023-1) - CreateOrReplace Workflows
                        new DocumentStructureUpdateVersion(new VersionNumber(21,0,1), Resources.VersionCreateOrReplaceWorkflowsDescription, CreateOrUpdateWorkflows.CreateOrUpdate), // CreateOrUpdateWorkflows.cs

                        // Update Version 22.0.0 - 22.0.0 (GEOCloud 2024-01) - Register enums
                        new DocumentStructureUpdateVersion(new VersionNumber(22,0,0), string.Format(Resources.Version2X0000Description, "2022"), Version220000.SetVersion), // Version220000.cs

                        // Update Version 22.0.2 - 22.0.2 (GEOCloud 2024-01) - Remove metadata and trigger if dataModel version <20
                        new DocumentStructureUpdateVersion(new VersionNumber(22,0,2), Resources.Version220002Description, Version220002.SetVersion), // Version220002.cs

                        // Update Version 23.0.0 - 23.0.0 (GEOCloud 2024-09) - Register enums
                        new DocumentStructureUpdateVersion(new VersionNumber(23,0,0), string.Format(Resources.Version2X0000Description, "2023"), Version230000.SetVersion), // Version230000.cs

                        // Update Version 24.0.0 - 24.0.0 (GEOCloud 2025-01) - Register enums
                        new DocumentStructureUpdateVersion(new VersionNumber(24,0,0), string.Format(Resources.Version2X0000Description, "2024"), Version240000.SetVersion), // Version240000.cs

                        // Update Version 25.0.1 - 25.0.1 (GEOCloud 2023-1) - CreateOrUpdate FeatureRules
                        new DocumentStructureUpdateVersion(new VersionNumber(25,0,1), Resources.VersionCreateOrUpdateFeatureRulesDescription, CreateOrUpdateFeatureRules.CreateOrUpdate) // CreateOrUpdateFeatureRules.cs
                    };

			// Update classes found by the base class are appended after the hand-listed steps.
			var dataModelUpdateClasses = CollectAllStructureUpdateClasses();
			structureVersions.AddRange(dataModelUpdateClasses);

			return structureVersions;
		}

        /// <summary>
        /// Attaches the event handler to the parameterized version events before the GEOgraphic structure update will be executed
        /// </summary>
        /// <param name="versionEvents">Pairs of version and events (for all versions)</param>
        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            // The current version is read and then discarded.
            _ = (Version)GetCurrentVersion();

            // The indexer throws KeyNotFoundException when no entry for version 1.0.0 exists in
            // the dictionary.
            versionEvents[new Version(1, 0, 0)].AfterStructureUpdate += V10000_AfterStructureUpdate;
        }

        /// <summary>
        /// AfterStructureUpdate: V100000
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">BELDERIX.IM.API.XmlBasedStructureVersionEventArgs</param>
        private void V10000_AfterStructureUpdate(object sender, EventArgs e)
        {
            // Each location definition groups a line, point, polygon and collection feature class;
            // GetFeatureClass must find all four names or reading .ID fails.
            LocationDef entityDef = new LocationDef();
            entityDef.Name = "GEN UeP";
            entityDef.LineFeatureClassID = DocumentStructure.GetFeatureClass("GA_GEN_UP_L").ID;
            entityDef.PointFeatureClassID = DocumentStructure.GetFeatureClass("GA_GEN_UP_P").ID;
            entityDef.PolygonFeatureClassID = DocumentStructure.GetFeatureClass("GA_GEN_UP_A").ID;
            entityDef.CollectionFeatureClassID = DocumentStructure.GetFeatureClass("GA_GEN_UP_CO").ID;
            // Adding the same definition again on a later run is not prevented here.
            TBConnection.LocationDefs.Add(entityDef);

            LocationDef entityDef2 = new LocationDef();
            entityDef2.Name = "GEN WP";
            entityDef2.LineFeatureClassID = DocumentStructure.GetFeatureClass("GA_GEN_WP_L").ID;
            entityDef2.PointFeatureClassID = DocumentStructure.GetFeatureClass("GA_GEN_WP_P").ID;
            entityDef2.PolygonFeatureClassID = DocumentStructure.GetFeatureClass("GA_GEN_WP_A").ID;
            entityDef2.CollectionFeatureClassID = DocumentStructure.GetFeatureClass("GA_GEN_WP_CO").ID;
            TBConnection.LocationDefs.Add(entityDef2);
        }

        /// <summary>
        /// Sets the representation and read-only flag of all views in the dictionary
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">BELDERIX.IM.API.XmlBasedStructureVersionEventArgs</param>
        private void V10001_AfterStructureUpdate(object sender, EventArgs e)
        {
            // USER_VIEWS is an Oracle data dictionary view, so this statement only fits Oracle; it
            // marks every dictionary entry backed by a view as read-only.
            Command com = new Command("UPDATE TB_DICTIONARY set FEATURE_REPRESENTATION = '{TB_DICTIONARY.Caption}: {FID}', " +
                                      "READ_ONLY = 1 where F_CLASS_NAME in (select VIEW_NAME from USER_VIEWS)", TBConnection);
            com.ExecuteNonQuery();
        }
    }
}
