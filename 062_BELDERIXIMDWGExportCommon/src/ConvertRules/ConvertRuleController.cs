/*
 * Loads and saves the export rule tree and controls access to it. ReadConfiguration parses a JSON
 * file through JSONSerializer and sets IsConvertRuleReady when it succeeds. The getters hand out
 * the loaded rule only while that flag is set and otherwise return new empty objects. Reads and
 * writes report through a resource text in LastMessage instead of throwing, so callers check the
 * boolean result and then show LastMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.DWG.Export.Common.Config;
using BELDERIX.IM.DWG.Export.Common.ConvertRules.IO;
using BELDERIX.IM.DWG.Export.Common.Properties;

namespace BELDERIX.IM.DWG.Export.Common.ConvertRules
{
    public sealed class ConvertRuleController
    {
        private ExportConvertRule exportConvertRule;
        public bool IsConvertRuleReady { get; private set; }
        public string LastMessage = string.Empty;

        public ConvertRuleController()
        {
        }

        public bool ReadConfiguration(string filePath)
        {
            // Replaced before the file check, so a failed read does not leave the previously
            // loaded tree in this field.
            exportConvertRule = new ExportConvertRule();
            if (!System.IO.File.Exists(filePath))
            {
                this.LastMessage = Resources.ConvertRuleControllerFileNotFound;
                return false;
            }

            try
            {
                // Any exception from reading or parsing goes to the catch below, and the ready
                // flag ends up false.
                JSONSerializer.ReadJson(filePath, out exportConvertRule);
                this.LastMessage = Resources.ConvertRuleControllerFileRead;
                this.IsConvertRuleReady = true;
                return true;
            }
            catch (Exception e)
            {
                this.LastMessage = string.Format(Resources.ConvertRuleControllerCouldNotReadFile, e.Message);
            }

            this.IsConvertRuleReady = false;
            return false;
        }

        public List<LayerRule> GetLayerRules()
        {
            // Returns the live list, not a copy, so changes the caller makes show up in the loaded
            // rule and in any later write.
            if (this.IsConvertRuleReady)
                return exportConvertRule.LayerRules;
            return new List<LayerRule>();
        }

        public int GetLayerRulesCount()
        {
            // Any exception, such as a null LayerRules list coming from the JSON, is swallowed and
            // reported as a count of 0.
            try
            {
                if (IsConvertRuleReady)
                    return exportConvertRule.LayerRules.Count();
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        public ExportConvertRule GetExportConvertRule()
        {
            if (this.IsConvertRuleReady)
                return this.exportConvertRule;
            // Returns a new empty rule on each call when nothing is loaded, so callers never get
            // null here.
            return new ExportConvertRule();
        }

        public bool WriteConfiguration(string filePath, ExportConvertRule exportConvertRule)
        {
            if (exportConvertRule == null)
            {
                this.LastMessage = Resources.ConvertRuleControllerNoConfigFound;
                return false;
            }

            // Stamps the caller's object before writing, and the stamp stays even if the write
            // fails.
            exportConvertRule.JsonVersion = Resources.ConfigurationJsonVersion;
            try
            {
                JSONSerializer.WriteJson(filePath, exportConvertRule);
                this.LastMessage = Resources.ConvertRuleControllerFileCreated;
                return true;
            }
            catch (Exception e)
            {
                this.LastMessage = string.Format(Resources.ConvertRuleControllerCouldNotCreateFile, e.Message);
            }

            return false;
        }
    }
}
