/*
 * Holds two user-scoped string settings of a document, the label definitions and the internal
 * label layer, and caches the values last loaded or saved. Every read and write goes through
 * document.Settings under one fixed theme key with Dependency.UserOnly. LoadSettings refreshes the
 * cache from a document, and the Save methods update the cache before writing.
 * InsertDefaultSettings replaces both stored values with fixed defaults without touching the
 * cache. One lazily created instance is shared by all callers.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings; // Für Dependency

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection.Controllers
{
    public sealed class SettingsController
    {
        private static SettingsController instance;

        private string labelDefs;
        private string internalLabelLayer;

        string settingsThema = "BELDERIX.IM.CH.Electric.ExternalCrossSection";
        string itemKeyLabelDefs = "ECSLabelDefs";
        string itemKeyInternalLabelLayer = "ECSInternalLabelLayer";

        public string ATTRIBUTE_IS_EXTERNAL { get; } = "IS_EXTERNAL";
        public string ATTRIBUTE_EXT_CS_NUMBER { get; }= "EXT_CS_NUMBER";
        public string ATTRIBUTE_EXT_CS_USER { get; } = "EXT_CS_USER";

        public string LabelDefs => labelDefs;
        public string InternalLabelLayer => internalLabelLayer;

        public void LoadSettings(Document document)
        {
            labelDefs = document.Settings.ReadString(settingsThema, itemKeyLabelDefs, Dependency.UserOnly);
            internalLabelLayer = document.Settings.ReadString(settingsThema, itemKeyInternalLabelLayer, Dependency.UserOnly);
        }

        public void InsertDefaultSettings(Document document)
        {
            // Each setting is deleted first if it exists and then written, so the default replaces
            // any earlier user value.
            DeleteSetting(document, settingsThema, itemKeyLabelDefs);
            WriteSetting(document, settingsThema, itemKeyLabelDefs, "30000");

            DeleteSetting(document, settingsThema, itemKeyInternalLabelLayer);
            WriteSetting(document, settingsThema, itemKeyInternalLabelLayer, "EL_V_DSPGB_EX_CS_DECO_L");
        }

        public void SaveLabelDefs(Document document, string value)
        {
            labelDefs = value;
            WriteSetting(document, settingsThema, itemKeyLabelDefs, value);
        }

        public void SaveInternalLabelLayer(Document document, string value)
        {
            internalLabelLayer = value;
            WriteSetting(document, settingsThema, itemKeyInternalLabelLayer, value);
        }

        /// <summary>
        /// Exists is checked before Delete so a key that is not stored is simply skipped.
        /// </summary>
        private void DeleteSetting(Document document, string thema, string key)
        {
            if (document.Settings.Exists(thema, key, Dependency.UserOnly))
            {
                document.Settings.Delete(thema, key, Dependency.UserOnly);
            }
        }

        private void WriteSetting(Document document, string thema, string key, string value)
        {
            document.Settings.Write(thema, key, Dependency.UserOnly, value);
        }

        public static SettingsController Instance
        {
            get
            {
                // The instance is created on first access and reused afterwards, so the cached
                // values carry over between documents until LoadSettings or a Save call overwrites
                // them.
                return instance ?? (instance = new SettingsController());
            }
        }
    }
}
