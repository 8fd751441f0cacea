/*
 * Defines a data model plug-in for the Autodesk.Map.IM document update framework. It identifies
 * the model by code 84.9.19 and reports itself compatible only when a plug-in with code 2.9.2 is
 * also active. The base structure comes from an embedded XML resource found through the class
 * namespace. GetConventionalStructureVersions adds an ordered list of code-driven update steps,
 * plus whatever CollectAllStructureUpdateClasses discovers. AttachVersionEvents hooks raw SQL
 * fix-ups, run over TBConnection, onto the events raised after structure versions 1.0.0 and 7.2.0.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Update;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// The name of the embedded structure file. GetXmlStructurePath prefixes it with the class
        /// namespace, so the resource must be embedded under that same namespace to be found.
        /// </summary>
        private const string dataModelFileName = "GB.DataModelAG.genx";
        #region Override implementation

        /// <summary>
        /// Each read returns a new DMCodeNumber, so identity checks against it fail. Comparisons
        /// must use Equals, as IsCompatible does with its own required code.
        /// </summary>
        public override DMCodeNumber DataModelCode
        {
            get { return new DMCodeNumber(84, 9, 19); }
        }

        public override string DataModelCodeText
        {
            get { return "AV Kantonskit Aargau (BELDERIX AG)"; }
        }

        /// <summary>
        /// Returns true with a null message at the first plug-in whose DataModelCode equals 2.9.2.
        /// An empty list, or one without that code, falls through to false with the resource error
        /// message. A null list throws before any scan, and duplicate entries make no difference.
        /// </summary>
        public override bool IsCompatible(List<DocumentStructureUpdatePlugIn> updatePlugIns, out string errorMessage)
        {
            if(updatePlugIns == null)
                throw new ArgumentNullException("updatePlugIns");

            DMCodeNumber requiredDataModelCode = new DMCodeNumber(2, 9, 2);

            foreach(var updatePlugin in updatePlugIns)
            {
                if(requiredDataModelCode.Equals(updatePlugin.DataModelCode))
                {
                    errorMessage = null;
                    return true;
                }
            }

            errorMessage = Properties.Resources.errmsgLMCHnotActivated;
            return false;
        }

        /// <summary>
        /// The module is offered only when the connection runs in enterprise mode. Otherwise the
        /// result is false.
        /// </summary>
        public override bool IsModuleAvailable(Autodesk.Map.IM.Data.Provider.ConnectionIdentifier connectionIdentifier)
        {
            return connectionIdentifier.EnterpriseMode;
        }
        
        public override CategoryType Category()
        {
            return CategoryType.Drittanbieter;
        }

        /// <summary>
        /// Length maps to meters and area to ares. Every other unit type falls out of the switch
        /// and returns null.
        /// </summary>
        public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
        {
            switch(unitType)
            {
                case MeasuringUnitType.Length:
                    return MeasuringUnit.Meter;
                case MeasuringUnitType.Area:
                    return MeasuringUnit.Are;
            }
            return null;
        }

        /// <summary>
        /// The file output is set to null and only the resource name is filled in. For example, in
        /// namespace BELDERIX.LM.AG.Kantonskit.DataModel the name becomes
        /// BELDERIX.LM.AG.Kantonskit.DataModel.GB.DataModelAG.genx. GetType() uses the runtime
        /// type, so a subclass declared in another namespace would change this name.
        /// </summary>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile,
                                                    out string fullQualifiedXmlStructureUpdateResourceName)
        {
            xmlStructureUpdateFile = null;
            fullQualifiedXmlStructureUpdateResourceName = this.GetType().Namespace + "." + dataModelFileName;
        }

        /// <summary>
        /// Each entry pairs a version number with a description and the delegate that performs that
        /// step. The entries are written in ascending version order, from 1.0.3 up to 25.0.0.
        /// CreateOrReplaceWorkflows and CreateOrReplaceObjectRules each supply different methods at
        /// different versions.
        /// </summary>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            List<DocumentStructureUpdateVersionBase> toReturn =
                new List<DocumentStructureUpdateVersionBase>()
            {
                new DocumentStructureUpdateVersion(new VersionNumber(1,0,3), Properties.Resources.Version10003Description, SetCantonsSettings.Create),

                new DocumentStructureUpdateVersion(new VersionNumber(5, 0, 1), Properties.Resources.Version50001Description, Version50001.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 0, 2), Properties.Resources.Version50002Description, Version50002.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 0, 4), Properties.Resources.Version50004Description, Version50004.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 1, 1), Properties.Resources.Version50101Description, UpdateShortValueDomain.UpdateDomain),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 1, 2), Properties.Resources.Version50102Description, Version50102.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 1, 4), Properties.Resources.Version50104Description, Version50104.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 2, 2), Properties.Resources.Version50202Description, Version50202.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 2, 4), Properties.Resources.Version50204Description, Version50204.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 3, 1), Properties.Resources.Version50301Description, Version50301.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 3, 4), Properties.Resources.Version50304Description, Version50304.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(5, 4, 4), Properties.Resources.VersionCreateOrUpdateWorkflows, CreateOrReplaceWorkflows.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(10, 0, 1), Properties.Resources.VersionUpdateLabelDefinitions, AlterLabelDef.UpdateLabels),
                new DocumentStructureUpdateVersion(new VersionNumber(10, 0, 2), Properties.Resources.VersionCreateOrUpdateJobTepmaltesDescription, CreateOrUpdateJobTemplates.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(10, 0, 3), Properties.Resources.VersionRemoveObjectRulesDescription, CreateOrReplaceObjectRules.RemoveObsoleteRules),
                new DocumentStructureUpdateVersion(new VersionNumber(10, 0, 5), Properties.Resources.VersionCreateOrReplaceReferenceRows, CreateOrReplaceReferenceRows.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 0), Properties.Resources.Version210000Description, Version210000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 1), Properties.Resources.VersionCreateOrUpdateWorkflows, CreateOrReplaceWorkflows.UpdateLmchWorkflowPriority),
                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 0), Properties.Resources.Version220000Description, Version220000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 3), Properties.Resources.Version220003Description, Version220003.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 4), Properties.Resources.VersionCreateOrUpdateFeatureRulesDescription, CreateOrReplaceObjectRules.CreateRules),
                new DocumentStructureUpdateVersion(new VersionNumber(23, 0, 0), "Update 2023.", Version230000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(24, 0, 0), "Update 2024.", Version240000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 0), "Update 2025: Wertelisten des LM CH aktiviert und deaktiviert.", Version250000.SetVersion),
            };


            // Discovered update classes are appended after the hand-written entries. This method
            // neither sorts the combined list nor removes duplicate versions.
            List<DocumentStructureUpdateVersionBase> structureVersions = CollectAllStructureUpdateClasses();
            toReturn.AddRange(structureVersions);

            return toReturn;
        }

        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            var regVersion = (Version)GetCurrentVersion();

            // The dictionary indexer throws KeyNotFoundException unless versionEvents already
            // holds entries for 1.0.0 and 7.2.0. The handlers run after those structure versions
            // have been applied.
            versionEvents[new Version(1, 0, 0)].AfterStructureUpdate += V10000_AfterStructureUpdate;
            versionEvents[new Version(7, 2, 0)].AfterStructureUpdate += V70200_AfterStructureUpdate;
        }

        /// <summary>
        /// Runs after structure version 1.0.0. It executes four SQL statements in sequence on the
        /// same connection: one dictionary update, two redirect inserts and one filter update.
        /// </summary>
        void V10000_AfterStructureUpdate(object sender, EventArgs e)
        {
            //update die Klassenart der Liegenschaftenartikel statusspezifisch
            var cmdUpdateDictionary = new Autodesk.Map.IM.Data.Provider.Command("UPDATE TB_DICTIONARY set F_CLASS_TYPE = 'A' WHERE F_CLASS_NAME in ('LM_V_DSPCH_PROP_PEND_TBL', 'LM_V_DSPCH_PROP_LIVE_TBL')", ((Autodesk.Map.IM.Data.Provider.Connection)TBConnection));
            // Sets the class type of the pending and live property view classes to 'A' in the
            // dictionary.
            cmdUpdateDictionary.ExecuteNonQuery();

            //Neue Rule um Liegenschafen im Landmanagement zu öffnen
            var cmdUpdateRule = new Autodesk.Map.IM.Data.Provider.Command("INSERT INTO TB_GN_INFO_REDIRECT (ID,INFO_FILTER,F_TABLE_NAME,DIALOG_TABLE_NAME) VALUES ((select max(id)+1 from TB_GN_INFO_REDIRECT),'FID in (select FID_PARENT from LM_V_DSPCH_PROP_LIVE_TBL where {Fids})','LM_V_DSPCH_PROP_LIVE_TBL','LM_OW_PROPERTY')", ((Autodesk.Map.IM.Data.Provider.Connection)TBConnection));
            cmdUpdateRule.ExecuteNonQuery();

            // This must run after the previous insert, because its max(id)+1 then sees that row.
            // Continuing the example, it gets 43. It targets the pending view instead of the live
            // one.
            var cmdUpdateRule2 = new Autodesk.Map.IM.Data.Provider.Command("INSERT INTO TB_GN_INFO_REDIRECT (ID,INFO_FILTER,F_TABLE_NAME,DIALOG_TABLE_NAME) VALUES ((select max(id)+1 from TB_GN_INFO_REDIRECT),'FID in (select FID_PARENT from LM_V_DSPCH_PROP_PEND_TBL where {Fids})','LM_V_DSPCH_PROP_PEND_TBL','LM_OW_PROPERTY')", ((Autodesk.Map.IM.Data.Provider.Connection)TBConnection));
            cmdUpdateRule2.ExecuteNonQuery();

            //Info-Filter für Gebäudeversicherungen aktualisieren
            var cmdUpdateInfo = new Autodesk.Map.IM.Data.Provider.Command("UPDATE TB_GN_INFO_REDIRECT set INFO_FILTER = 'FID in (select FID_BU_BUILDING_INSURANCE from LM_BU_BUILD_BUILD_INSUR where FID in'||chr(13)||''||chr(10)||' (select FID_PARENT from LM_BU_BUILD_INSURANCE_TBL where {Fids}))' where F_TABLE_NAME = 'LM_BU_BUILD_INSURANCE_TBL' and DIALOG_TABLE_NAME = 'LM_BU_BUILDING_INSURANCE'", ((Autodesk.Map.IM.Data.Provider.Connection)TBConnection));
            cmdUpdateInfo.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs after structure version 7.2.0 and sets class type 'A' for a single view class, in
        /// the same way as the 1.0.0 handler's first step.
        /// </summary>
        void V70200_AfterStructureUpdate(object sender, EventArgs e)
        {
            var cmdUpdateDictionary = new Autodesk.Map.IM.Data.Provider.Command("UPDATE TB_DICTIONARY set F_CLASS_TYPE = 'A' WHERE F_CLASS_NAME in ('LM_V_DSPAG_PA_SO_PO_TBL')", ((Autodesk.Map.IM.Data.Provider.Connection)TBConnection));
            cmdUpdateDictionary.ExecuteNonQuery();
        }

        #endregion
    }
}
