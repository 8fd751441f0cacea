/*
 * Describes industry model modules as read-only records and keeps a fixed catalog of them. Each
 * IMModule looks up its display title in the assembly resources when it is built and falls back to
 * a fixed text. IMModuleManager fills its own list in its constructor, so every new manager builds
 * the full catalog again. Lookups by key or data model code return the first match in insertion
 * order, or null.
 */
using System.Collections.Generic;
using System.Linq;


namespace BELDERIX.API.Core.Products {
    public sealed class IMModule
    {
        public string Key { get; private set; }
        public string Name { get; private set; }
        public string Title { get; private set; }
        public string DMCode { get; private set; }
        public bool WithTemplates { get; private set; }
        /// <summary>
        /// No code in this class assigns it, so every instance reports true.
        /// </summary>
        public bool IsIndustryModel { get; private set; } = true;

        public IMModule(string key, string productName, string dmCode, bool withTemplates = false)
        {
            Key = key;
            Name = productName;
            DMCode = dmCode;
            WithTemplates = withTemplates;
            // The bool result is ignored; a missing title shows only as the fallback text.
            ReadAndSetTitleFromResources(key);
        }

        private bool ReadAndSetTitleFromResources(string key)
        {
            var resourceManager = Properties.Resources.ResourceManager;
            // Key LMZH, for example, is looked up as IMModule_LMZH_Title in the current UI
            // culture. A missing name gives null, which leads to the fallback below.
            Title = resourceManager.GetString($"IMModule_{key}_Title");
            if (string.IsNullOrEmpty(Title))
            {
                Title = "BELDERIX Unknow Modul";
                return false;
            }
            return true;
        }
    }

    public class IMModuleManager
    {
        /// <summary>
        /// Filled once by the constructor and never cleared. GetAllModules hands out this same
        /// list, so a caller's changes show up in later lookups.
        /// </summary>
        List<IMModule> modulList = new List<IMModule>();

        public IMModuleManager()
        {
            CreateModulList();
        }

        public IMModule GetModulByKey(string modulKey)
        {
            // Ordinal, case-sensitive match, so "lmzh" finds nothing and returns null.
            var resultProduct = modulList.FirstOrDefault(m => m.Key == modulKey);
            if (resultProduct != null)
                return resultProduct;

            return null;
        }

        public IMModule GetModulesByDMCode(string dmCode)
        {
            // Exact string match, not a prefix: "84.9.1" finds LMZH, not LMAG with 84.9.19. An
            // empty code finds BT, the first module without a code, ahead of TP.
            var resultProduct = modulList.FirstOrDefault(m => m.DMCode == dmCode);
            if (resultProduct != null)
                return resultProduct;

            return null;
        }

        public List<IMModule> GetModuelsWithTemplates()
        {
            // Every entry in CreateModulList passes true, so this yields all 21 modules as a new
            // list.
            return modulList.Where(m => m.WithTemplates).ToList();
        }

        public List<IMModule> GetAllModules()
        {
            return modulList;
        }

        private void CreateModulList()
        {
            // The order matters for lookups that match more than one module, such as the empty
            // code shared by BT and TP.
            CreateAndAddIMModule("BT", "BELDERIX BOXtools", string.Empty, true);
            CreateAndAddIMModule("TP", "BELDERIX Templates", string.Empty, true);
            CreateAndAddIMModule("LMCH", "BELDERIX Land Management CH", "2.9.2", true);
            CreateAndAddIMModule("AVGBS", "AVGBS", "3.3.2", true);
            CreateAndAddIMModule("LMAG", "BELDERIX Cantonskit AG", "84.9.19", true);
            CreateAndAddIMModule("LMBE", "BELDERIX Cantonskit BE", "84.9.2", true);
            CreateAndAddIMModule("LMGR", "BELDERIX Cantonskit GR", "84.9.18", true);
            CreateAndAddIMModule("LMSG", "BELDERIX Cantonskit SG", "84.9.17", true);
            CreateAndAddIMModule("LMSO", "BELDERIX Cantonskit SO", "84.9.11", true);
            CreateAndAddIMModule("LMTG", "BELDERIX Cantonskit TG", "84.9.20", true);
            CreateAndAddIMModule("LMZH", "BELDERIX Cantonskit ZH", "84.9.1", true);
            CreateAndAddIMModule("LR", "BELDERIX Landreallocation", "84.9.50", true);
            CreateAndAddIMModule("WW", "BELDERIX Wastewater", "84.10.2", true);
            CreateAndAddIMModule("EL", "BELDERIX Electro", "84.10.7", true);
            CreateAndAddIMModule("GD", "BELDERIX Grounding", "84.10.13", true);
            CreateAndAddIMModule("DH", "BELDERIX District Heating", "3.5.1", true);
            CreateAndAddIMModule("CC", "BELDERIX Controlcable", "84.10.11", true);
            CreateAndAddIMModule("GA", "BELDERIX Gas", "84.10.8", true);
            CreateAndAddIMModule("CA", "BELDERIX Casing", "84.10.12", true);
            CreateAndAddIMModule("SM", "BELDERIX Streetmanagement", "84.12.1", true);
            CreateAndAddIMModule("WA", "BELDERIX Water", "84.10.5", true);
        }

        private void CreateAndAddIMModule(string modulKey, string modulName, string dmCode, bool withTemplates = false)
        {
            var newModul = new IMModule(modulKey, modulName, dmCode, withTemplates);
            modulList.Add(newModul);
        }
    }
}
