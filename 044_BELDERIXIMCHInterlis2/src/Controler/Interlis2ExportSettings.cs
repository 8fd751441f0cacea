using System;
using System.Collections.Generic;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.Utils;
using Autodesk.Map.IM.Settings;
using System.IO;

namespace BELDERIX.IM.CH.Interlis2.Controler
{

    /// <summary>
    /// Einstellungen für die Interlis-2-Exportfunktion.
    /// </summary>
    [SettingsThemaName(SETTINGS_THEMA)]
    internal sealed class Interlis2ExportSettings : SaveRestoreSettings
    {

        #region Variablen

        /// <summary>
        /// Definiert das Settings-Thema für die Einstellungen für die Interlis-2-Exportfunktion.
        /// </summary>
        public const string SETTINGS_THEMA = "BELDERIX.IM.CH.Interlis2Export";
        #endregion


        #region Settings

        /// <summary> Gibt den zuletzt verwendeten Pfad der exportierten XTF Datei zurück oder legt ihn fest.
        /// </summary>
        [SettingsName] 
        public string PathXtfFile { get; set; }

        /// <summary> Gibt den zuletzt verwendeten Pfad der exportierten LOG Datei zurück oder legt ihn fest.
        /// </summary>
        [SettingsName]
        public string PathLogFile { get; set; }

        /// <summary> Gibt den zuletzt verwendeten Sender zurück der für die exportierten XTF Datei verwendet wurde oder legt ihn fest.
        /// </summary>
        [SettingsName]
        public string Sender { get; set; }

        #endregion

        #region Konstanten
        private const string TREEVIEW_CHECKED_MODELID = "LastUsedModelId";
        private const string TREEVIEW_CHECKED_TABLE_IDS = "LastCheckedTableIdsInTree";
        #endregion

        internal ExportModelSelection ExportModelSelection = new ExportModelSelection();

        #region Statische Methoden
        /// <summary>
        /// Gets the instance for Document or Settings Type.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="dependency">The dependency.</param>
        /// <returns>The instance on success, otherwise null.</returns>
        public static Interlis2ExportSettings GetInstance(Document document, Dependency dependency)
        {
            return GetInstance<Interlis2ExportSettings>(document, dependency);
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Lädt Einstellungen für den gegebenen Kontext.
        /// </summary>
        /// <param name="dependency">Settings Abhängigkeit</param>
        /// <returns>True wenn Einstellungen geladen wurden.</returns>
        public override bool LoadSettings(Dependency dependency)
        {
            // The selection is reset first, so a failed or partial load never keeps an earlier
            // selection.
            this.ExportModelSelection = new ExportModelSelection();
            if (base.LoadSettings(dependency))
            {
                // The table ids are read only when a model id has been stored. Without one, the
                // selection falls back to model 0 with no tables.
                if (this.Settings.Exists(SETTINGS_THEMA, TREEVIEW_CHECKED_MODELID, dependency))
                {
                    this.ExportModelSelection.ModelId = this.Settings.ReadInt64(SETTINGS_THEMA, TREEVIEW_CHECKED_MODELID, dependency, 0L);
                    this.ExportModelSelection.CheckedTableIds = this.Settings.ReadCollection<long>(SETTINGS_THEMA, TREEVIEW_CHECKED_TABLE_IDS, dependency, new List<long>());
                    // True only when a saved selection was found; loading the base settings alone
                    // still returns false.
                    return true;
                }
                else
                {
                    this.ExportModelSelection.ModelId = 0;
                    this.ExportModelSelection.CheckedTableIds = new List<long>();
                }
            }
            return false;
        }

        /// <summary>
        /// Überschreibt gespeicherte Einstellungen mit aktuellen Einstellungen für den gegebenen Kontext.
        /// </summary>
        /// <param name="dependency">Settings Abhängigkeit</param>
        public override void Save(Dependency dependency)
        {
            // Nothing at all is written, not even the base settings, while ExportModelSelection is
            // null.
            if (this.ExportModelSelection != null) 
            {
                base.Save(dependency);
                this.Settings.Write(SETTINGS_THEMA, TREEVIEW_CHECKED_MODELID, dependency, this.ExportModelSelection.ModelId);
                this.Settings.Write(SETTINGS_THEMA, TREEVIEW_CHECKED_TABLE_IDS, dependency, this.ExportModelSelection.CheckedTableIds);
            }
        }

        /// <summary>
        /// Returns an empty string, not null, when no path is stored or Path.GetDirectoryName
        /// throws on an invalid path. For "C:\exp\a.xtf" it returns "C:\exp".
        /// </summary>
        internal string GetDirectoryFromXtfPath()
        {
            if (this.PathXtfFile != null)
            {
                try
                {
                    return Path.GetDirectoryName(this.PathXtfFile);
                }
                catch
                {
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Same rules as GetDirectoryFromXtfPath, applied to the log file path.
        /// </summary>
        internal string GetDirectoryFromLogPath()
        {
            if (this.PathLogFile != null)
            {
                try
                {
                    return Path.GetDirectoryName(this.PathLogFile);
                }
                catch
                {
                }
            }
            return String.Empty;
        }
        #endregion

    }
    /// <summary>
    /// Einstellungen für die Interlis-2-Exportfunktion.
    /// </summary>
    [SettingsThemaName(SETTINGS_THEMA)]
    internal sealed class Interlis2Settings : SaveRestoreSettings
    {

        #region Variablen


        #region Konstanten
        /// <summary>
        /// Definiert das Settings-Thema für die Einstellungen für die Interlis-2-Exportfunktion.
        /// </summary>
        public const string SETTINGS_THEMA = "BELDERIX.IM.CH.Interlis2Export";

        #endregion
        #endregion


        #region Settings
        /// <summary> Gibt den Sender zurück für die exportierten XTF Dateien von GIS3E zu MGDM zurück oder legt ihn fest.
        /// </summary>
        public string ExportSender { get; set; }

        #endregion



        #region Statische Methoden

        /// <summary>
        /// Gets the instance for Connection.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>The instance on success, otherwise null.</returns>
        public static Interlis2Settings GetInstance(TBConnection connection)
        {
            // These settings are always stored per connection rather than per document.
            return GetInstance<Interlis2Settings>(connection, Dependency.Connection);
        }
        #endregion

        #region Methoden


        /// <summary>
        /// Lädt Einstellungen für den gegebenen Kontext.
        /// </summary>
        /// <param name="dependency">Settings Abhängigkeit</param>
        /// <returns>True wenn Einstellungen geladen wurden.</returns>
        public override bool LoadSettings(Dependency dependency = Dependency.Connection)
        {
            // The base result is ignored, so this method always returns true even when nothing was
            // loaded.
            base.LoadSettings(dependency);

            return true;
        }

        /// <summary>
        /// Überschreibt gespeicherte Einstellungen mit aktuellen Einstellungen für den gegebenen Kontext.
        /// </summary>
        /// <param name="dependency">Settings Abhängigkeit</param>
        public override void Save(Dependency dependency = Dependency.Connection)
        {
            base.Save(dependency);
        }

        #endregion

    }
}
