using System;
using System.Collections.Generic;
using System.IO;

using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.UnitSupport;

using BELDERIX.LM.SG.Kantonskit.Properties;

namespace BELDERIX.LM.SG.Kantonskit.DataModel
{
    /// <summary>
    /// Implementierung des Datenstrukturupdate-Plugin für das Datenmodell Liegenschaften_AV/LK - KK SG (Swisslm)
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        #region Private constants

        /// <summary>
        /// Name der XML-Konfigurationsdatei, in dem das Datenmodell des Plugin definiert ist.
        /// </summary>
        private const string dataModelFileName = "GB.DataModelSG.genx";

        #endregion

        /// <summary>
        /// Ermöglicht das Abfragen der für das Plugin eindeutigen Datenmodellkennung.
        /// </summary>
        /// <value></value>
        /// <returns>Eindeutige Datenmodellkennung.</returns>
        public override DMCodeNumber DataModelCode
        {
            // The code returned here must differ from the base model code 2.9.2 checked in
            // IsCompatible.
            get { return new DMCodeNumber(84, 9, 17); }
        }

        /// <summary>
        /// Ermöglicht es, für das übernehmende Datenbanksystem eine eindeutige Zuweisung der hier unterstützten AV Datenmodellkennung zu erhalten.
        /// </summary>
        /// <value></value>
        /// <returns>Eindeutige textuelle Datenmodellkennung.</returns>
        public override string DataModelCodeText
        {
            get { return "AV Kantonskit St. Gallen (BELDERIX AG)"; }
        }

        /// <summary>
        /// Überprüfung der Kompatibilität mit einem vorgegebenen Datenmodell-Plugin (hier das Liegenschaften AV Datenmodell).
        /// <para>Wenn sich bei den diversen Datenmodell-Plugins keine AV-Konnektoren befinden können im jeweiligen Data-Model ggf. die Migrationweg-Regeln neu zugewiesen werden.</para>
        /// </summary>
        /// <param name="updatePlugIns">Die Liste aller für das Zieldatenmodell verfügbaren Datenmodell-Plugins.</param>
        /// <returns>Zutreffend, wenn das Data-Model-Plugin mit dem im Plugin beschriebenen Kompatibel ist.</returns>
        public override bool IsCompatible(List<DocumentStructureUpdatePlugIn> updatePlugIns, out string errorMessage)
        {
            if (updatePlugIns == null) { throw new ArgumentNullException("updatePlugIns"); }

            // Compatible only when a plug-in with the base survey model code 2.9.2 is in the list;
            // otherwise the returned message says that model is not activated.
            DMCodeNumber avDataModelNumber = new DMCodeNumber(2, 9, 2);

            foreach (DocumentStructureUpdatePlugIn plugIn in updatePlugIns)
            {
                if (avDataModelNumber.Equals(plugIn.DataModelCode))
                {
                    errorMessage = null;
                    return true; 
                }
            }

            errorMessage = Resources.errmsgLMCHnotActivated;
            return false;
        }

        /// <summary>
        /// Ermöglicht es, an Hand der Datenbankverbindung festzustellen, ob im Zieldatenmodell das Modul AV-Übernahme verfügbar ist oder nicht,
        /// basierend auf einer der eindeutigen Eigenheiten im Zieldatenmodell oder dessen Verbindungsbeschreibung. 
        /// </summary>
        /// <param name="connectionIdentifier">Die dem Zieldatenmodell zugrunde liegende Verbindungsbeschreibung.</param>
        /// <returns>Zutreffend, wenn das Modul verfügbar ist.</returns>
        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // Available only for connections in enterprise mode.
            return connectionIdentifier.EnterpriseMode;
        }


        /// <summary>
        /// Die Kategorie dieses Plugins.
        /// </summary>
        /// <returns>Kategorie.</returns>
        public override CategoryType Category()
        {
            return CategoryType.Individual;
        }


        /// <summary>
        /// Rückgabe der bevorzugten Einheit für die übergebene Masseinheitsart.
        /// Dies ermöglicht kundenspezifische Datenmodell Plugins eine eigene Einheit bereitzustellen, die in Geogefäss 
        /// für die Einheitenswahl dann verwendet wird.
        /// </summary>
        /// <param name="unitType">Der Typ für den die bevorzugte Masseinheit abgefragt wird.</param>
        /// <returns>Die bevorzugte Masseinheit, wenn ungleich null.</returns>
        public override Autodesk.Map.IM.Data.UnitSupport.MeasuringUnit? GetPreferredUnit(Autodesk.Map.IM.Data.UnitSupport.MeasuringUnitType unitType)
        {
            switch (unitType)
            {
                case MeasuringUnitType.Area:
                    // Area and distance use square kilometres and kilometres; every other unit
                    // type returns null, meaning no preference.
                    return MeasuringUnit.SquareKilometer;
                case MeasuringUnitType.Distance:
                    return MeasuringUnit.Kilometer;
                default:
                    return null;
            }
        }



        /// <summary>
        /// Diese Methode hole den XML Dateinamen der Spaltendefinitionen ab.
        /// </summary>
        /// <param name="xmlStructureUpdateFile">Die Struktur-Beschreibungs-Datei in der entwickelten XML-Definitions-Datei-Strukturierungssprache (kurz GENX).</param>
        /// <param name="fullQualifiedXmlStructureUpdateResourceName">Ressourcenname der eingebetteten GENX Datei.</param>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // path nicht gesetzt
            xmlStructureUpdateFile = null;

            // XML-Datei-Namen
            fullQualifiedXmlStructureUpdateResourceName = this.GetType().Namespace + "." + dataModelFileName;            
        }

        /// <summary>
        /// Diese Methode liefert eine thematische Strukturanpassung der Strukturänderungen über die Verpflichtung der eigentlichen Strukturänderungsmethode.
        /// </summary>
        /// <returns>Die Versionsnummer und -beschreibung sowie die eigentliche Strukturänderungsmethode.</returns>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            
            // Steps are listed in ascending version order; the 5.0.1 step reruns the same domain
            // update used at 1.0.6.
            var thematicAndConventionalVersions = new List<DocumentStructureUpdateVersionBase>
            {
                 new DocumentStructureUpdateVersion(new VersionNumber(1,0,3), Resources.Version10003Description, SetCantonsSettings.Create),
                 new DocumentStructureUpdateVersion(new VersionNumber(1,0,6), Resources.Version10006Description, UpdateShortValueDomain.UpdateDomain),
                 new DocumentStructureUpdateVersion(new VersionNumber(1,0,8), Resources.Version10008Description, CreateOrUpdateJobTemplates.CreateOrUpdate),
                 new DocumentStructureUpdateVersion(new VersionNumber(1,1,1), Resources.Version10101Description, ImportsExplorerManager.Import),
                 new DocumentStructureUpdateVersion(new VersionNumber(3,0,1), Resources.Version30001Description, Version30001.SetVersion),
                 new DocumentStructureUpdateVersion(new VersionNumber(3,0,5), Resources.Version300005Description, Version30005.SetVersion),
                 new DocumentStructureUpdateVersion(new VersionNumber(3,1,0), Resources.Version30100Description, Version30100.SetVersion),
                 new DocumentStructureUpdateVersion(new VersionNumber(5,0,1), Resources.Version50001Description, UpdateShortValueDomain.UpdateDomain),
                 new DocumentStructureUpdateVersion(new VersionNumber(5,0,4), Resources.Version50004Description, Version50004.SetVersion),
                 new DocumentStructureUpdateVersion(new VersionNumber(5,1,4), Resources.Version50104Description, Version50104.SetVersion),
                 new DocumentStructureUpdateVersion(new VersionNumber(6,0,0), Resources.Version60000Description, Version60000.SetVersion),
                 new DocumentStructureUpdateVersion(new VersionNumber(21,0,0), Resources.Version210000Description, Version210000.SetVersion),
                 new DocumentStructureUpdateVersion(new VersionNumber(21,0,1), Resources.Version10004Description, CreateOrReplaceWorkflows.CreateOrUpdate),
                 new DocumentStructureUpdateVersion(new VersionNumber(22,0,0), Resources.Version220000Description, Version220000.SetVersion),
                 new DocumentStructureUpdateVersion(new VersionNumber(22,0,3), Resources.Version220003Description, Version220003.SetVersion),
                 new DocumentStructureUpdateVersion(new VersionNumber(22,0,4), Resources.VersionCreateOrUpdateFeatureRulesDescription, CreateOrReplaceObjectRules.CreateRules),
                 new DocumentStructureUpdateVersion(new VersionNumber(23,0,0), "Update 2023.", Version230000.SetVersion),
                 new DocumentStructureUpdateVersion(new VersionNumber(24,0,0), "Update 2024.", Version240000.SetVersion),
                 new DocumentStructureUpdateVersion(new VersionNumber(25,0,0), "Update 2025: Wertelisten des LM CH aktiviert und deaktiviert.", Version250000.SetVersion),
                 
            };
            // Update classes collected from the assembly are appended after the steps listed here.
            ICollection<DocumentStructureUpdateVersionBase> updateStructureVersions = CollectAllStructureUpdateClasses();
            thematicAndConventionalVersions.AddRange(updateStructureVersions);

            return thematicAndConventionalVersions;
        }


        /// <summary>
        /// Methode zum Aktivieren der Ereigniss in der angegebnene Datenstrukturversion.
        /// </summary>
        /// <param name="versionEvents">Die Versionsnummer und ein vollständiges, konventionelles Strukturänderungsereignis verknüpft es mit dem festen Strukturänderungs-Ereignis ausgelöst.</param>
        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            // The indexer throws KeyNotFoundException if the dictionary has no entry for version
            // 1.0.0.
            Version version = (Version)GetCurrentVersion();

            XmlBasedStructureVersionEvents ver = versionEvents[new Version(1, 0, 0)];
            ver.AfterStructureUpdate += new EventHandler<XmlBasedStructureVersionEventArgs>(V10000_AfterStructureUpdate);

        }
        /// <summary>
        /// Methode zum aktivieren der Ereignis in diese Datenstrukturversion.
        /// </summary>
        /// <param name="sender">Das sendender Objekt der Ereignis.</param>
        /// <param name="e">Die Argumente des aufgetretene Ereignis.</param>
        void V10000_AfterStructureUpdate(object sender, EventArgs e)
        {
            #region DispatcherConfiguration Rechteveches setzen für die Dispatcher LM_V_DSPCH_PROP_PEND_TBL,LM_V_DSPCH_PROP_LIVE_TBL = Application Layers
            // Sets the two dispatcher views to class type 'A', which the region title describes as
            // application layers.
            new Command(@"UPDATE TB_DICTIONARY set F_CLASS_TYPE = 'A' WHERE F_CLASS_NAME in ('LM_V_DSPCH_PROP_PEND_TBL', 'LM_V_DSPCH_PROP_LIVE_TBL')"
                    , this.TBConnection).ExecuteNonQuery();

            // The new ID is max(id)+1 computed inside the statement; on an empty table max returns
            // null, so the ID is null. Each run inserts another pair of redirect rows.
            new Command(@"INSERT INTO TB_GN_INFO_REDIRECT (ID,INFO_FILTER,F_TABLE_NAME,DIALOG_TABLE_NAME) VALUES ((select max(id)+1 from TB_GN_INFO_REDIRECT),'FID in (select FID_PARENT from LM_V_DSPCH_PROP_LIVE_TBL where {Fids})','LM_V_DSPCH_PROP_LIVE_TBL','LM_OW_PROPERTY')"
                     , this.TBConnection).ExecuteNonQuery();

            new Command(@"INSERT INTO TB_GN_INFO_REDIRECT (ID,INFO_FILTER,F_TABLE_NAME,DIALOG_TABLE_NAME) VALUES ((select max(id)+1 from TB_GN_INFO_REDIRECT),'FID in (select FID_PARENT from LM_V_DSPCH_PROP_PEND_TBL where {Fids})','LM_V_DSPCH_PROP_PEND_TBL','LM_OW_PROPERTY')"
                     , this.TBConnection).ExecuteNonQuery();
            #endregion
            #region Gebäude-Versicherungsnummer
            // Abfrageobjekt "Versicherungsnummern, ungültig" im Infotool zum Eingabetool "Gebäudeversicherungsnummer überschreiben" umleiten
            new Command(@"UPDATE TB_GN_INFO_REDIRECT set INFO_FILTER = 'FID in (select FID_BU_BUILDING_INSURANCE from LM_BU_BUILD_BUILD_INSUR where FID in'||chr(13)||''||chr(10)||' (select FID_PARENT from LM_BU_BUILD_INSURANCE_TBL where {Fids}))' where F_TABLE_NAME = 'LM_BU_BUILD_INSURANCE_TBL' and DIALOG_TABLE_NAME = 'LM_BU_BUILDING_INSURANCE'"
                     , this.TBConnection).ExecuteNonQuery();
            #endregion
        }
    }
}
