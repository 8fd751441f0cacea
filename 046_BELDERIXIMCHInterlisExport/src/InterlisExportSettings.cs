using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.Utils;
using Autodesk.Map.IM.Settings;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisExport
{
    /// <summary>
    /// Provides access to the settings for <see cref="BELDERIX.IM.CH.InterlisExport" />.
    /// </summary>
    [SettingsThemaName(SETTINGS_THEMA)]
    internal class InterlisExportSettings : SaveRestoreSettings
    {
        /// <summary>
        /// Holds the last chosen model and its checked tables; it is written under its own keys
        /// because the property using it is excluded from the automatic settings mapping.
        /// </summary>
        internal class ExportModelSelection
        {
            internal long ModelId { get; set; }
            internal IList<long> CheckedTableIds { get { return _checkedTableIds; } set {
                    // Null is rejected so callers can iterate the table ids without a null check;
                    // an empty list means nothing is checked.
                    if(value == null)
                    {
                        throw new System.ArgumentNullException("value");
                    }
                    _checkedTableIds = value;
                } }

            private IList<long> _checkedTableIds = new List<long>();
        }

        public const string SETTINGS_THEMA = "BELDERIX.IM.CH.InterlisExport";
        public const string WRITE_FIDS = "WriteFids";
        private const string TREEVIEW_CHECKED_TABLE_IDS = "LastCheckedTableIdsInTree";
        private const string TREEVIEW_CHECKED_MODELID = "LastUsedModelId";

        /// <summary>
        /// Gets or sets the user control name of the filter page.
        /// </summary>
        [SettingsName("FilterName")]
        public string FilterControlName { get; set; }
        
        /// <summary>
        /// Gets or sets the path for the ITF file.
        /// </summary>
        [SettingsName]
        public string PathItfFile { get; set; }

        /// <summary>
        /// Gets or sets the path for the LOG file.
        /// </summary>
        [SettingsName]
        public string PathLogFile { get; set; }

        private ExportModelSelection modelSelection;

        /// <summary>
        /// Gets or sets the last used model and its checked tables.
        /// </summary>
        [SettingsIgnore]
        internal ExportModelSelection ModelSelection
        {
            get
            {
                // The selection exists only after LoadSettings has run, so reading it earlier is a
                // usage error rather than an empty result.
                if(modelSelection == null)
                {
                    throw new System.InvalidOperationException("Load the settings before accessing them.");
                }
                return modelSelection;
            }
            private set
            {
                if(value == null)
                {
                    throw new System.ArgumentNullException("value");
                }
                modelSelection = value;
            }
        }

        /// <summary>
        /// Read the settings for the given document.
        /// </summary>
        /// <param name="document">The document the settings are associated with.</param>
        /// <param name="dependency">Determines to which layers of maps and documents the settings apply.</param>
        public static InterlisExportSettings GetInstance(Document document, Dependency dependency)
        {
            return GetInstance<InterlisExportSettings>(document, dependency);
        }

        /// <summary>
        /// Loads this settings object with the stored settings.
        /// </summary>
        /// <param name="dependency">Determines to which layers of maps and documents the settings apply.</param>
        public override bool LoadSettings(Dependency dependency)
        {
            // The selection is created before any early return, so ModelSelection is usable even
            // when no settings are stored and the method returns false.
            ModelSelection = new ExportModelSelection();
            // A missing model id key counts as no stored selection, leaving model id 0 and an
            // empty table list.
            if(!base.LoadSettings(dependency) || !Settings.Exists(SETTINGS_THEMA, TREEVIEW_CHECKED_MODELID, dependency))
            {
                return false;
            }

            ModelSelection.ModelId = Settings.ReadInt64(SETTINGS_THEMA, TREEVIEW_CHECKED_MODELID, dependency, 0L);
            ModelSelection.CheckedTableIds = Settings.ReadCollection<long>(SETTINGS_THEMA, TREEVIEW_CHECKED_TABLE_IDS, dependency, new List<long>());

            return true;
        }

        /// <summary>
        /// Saves the settings in this instance.
        /// </summary>
        /// <param name="dependency">Determines to which layers of maps and documents the settings apply.</param>
        public override void Save(Dependency dependency)
        {
            // Without a prior load there is no selection to write, so nothing at all is saved, not
            // even the base settings.
            if(modelSelection == null)
            {
                return;
            }

            base.Save(dependency);
            Settings.Write(SETTINGS_THEMA, TREEVIEW_CHECKED_MODELID, dependency, ModelSelection.ModelId);
            Settings.Write(SETTINGS_THEMA, TREEVIEW_CHECKED_TABLE_IDS, dependency, ModelSelection.CheckedTableIds);
        }
    }
}
