using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.Interlis2.DataModel
{
    /// <summary>
    /// Gibt an ob beim Klienten ein Strukturupdate ausgeführt soll.
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        #region Properties

        /// <summary>
        /// Gibt die Kategorie des Plugins zurück
        /// </summary>
        /// <returns>Kategorie des Plugins</returns>
        public override CategoryType Category()
        {
            return CategoryType.Addon;
        }

        /// <summary>
        /// Prüft ob dieses Plugin verfügbar sein soll
        /// </summary>
        /// <param name="connectionIdentifier">die Datenbankverbindung um zu Prüfen ob die Tabelle benötigt wird</param>
        /// <returns>true wenn Modul verfügbar</returns>
        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // Enterprise databases other than PostgreSQL get the structure update. SQLite gets it
            // whether or not it is in enterprise mode.
            return (connectionIdentifier.EnterpriseMode && !connectionIdentifier.DatabaseType.Equals("PostgreSQL"))
                || connectionIdentifier.DatabaseType.Equals("SQLite");
        }

        #endregion
        private const string dataModelFileName = @"GB.DataModeILI2.genx";
        /// <summary>
        /// Methode zum bestimmen die xml Datei mit der Strukturbeschreibung.
        /// </summary>
        /// <param name="xmlStructureUpdateFile">Xml Datei aus dem Dateisystem.</param>
        /// <param name="fullQualifiedXmlStructureUpdateResourceName">Name der Eingebetteten Resource.</param>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // No file from disk is used; the structure is read only from the embedded resource
            // named below.
            xmlStructureUpdateFile = null;
            //Pfad zu Eingebetteter Datei-Resource aus der die Datei gelesen werden soll. Kann null sein,
            //wenn eine andere Datei gelesen werden soll.
            fullQualifiedXmlStructureUpdateResourceName = this.GetType().Namespace + @"." + dataModelFileName;
        }

        /// <summary>
        /// Gibt alle Strukturversionen zurück.
        /// </summary>
        /// <returns></returns>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            var result = new List<DocumentStructureUpdateVersionBase>();
            // All structure versions come from the collected update classes; none are added here.
            List<DocumentStructureUpdateVersionBase> allVersions = CollectAllStructureUpdateClasses();
            result.AddRange(allVersions);
            return result;
        }

        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            Version current = GetCurrentVersion();
        }
    }
}
