/*
 * Thin wrapper that writes an ExportConvertRule to disk as JSON and reads it back, using
 * Newtonsoft.Json default settings. File and parse errors are not caught here; they reach
 * ConvertRuleController, which turns them into messages.
 */
using BELDERIX.IM.DWG.Export.Common.Config;
using Newtonsoft.Json;
using System.IO;

namespace BELDERIX.IM.DWG.Export.Common.ConvertRules.IO
{
    internal static class JSONSerializer
    {
        internal static void WriteJson(string path, ExportConvertRule exportConvertRule)
        {
            string jsonExportConvertRule = JsonConvert.SerializeObject(exportConvertRule);
            File.WriteAllText(path, jsonExportConvertRule);
        }

        internal static void ReadJson(string path, out ExportConvertRule exportConvertRule)
        {
            var jsonExportConvertRule = File.ReadAllText(path);
            exportConvertRule = JsonConvert.DeserializeObject<ExportConvertRule>(jsonExportConvertRule);
        }
    }
}
