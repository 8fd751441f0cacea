/*
 * Turns one stored DWG export configuration, its layers and each layer's feature class objects
 * into a convert rule tree and writes it to a file. Also builds the .json file names used for such
 * files.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.DWG.Export.Common.Config;
using BELDERIX.IM.DWG.Export.Common.ConvertRules;
using BELDERIX.IM.DWG.Export.Configuration.Mappers;
using BELDERIX.IM.DWG.Export.Configuration.DbTables;
using System.IO;

namespace BELDERIX.IM.DWG.Export.Configuration.Helpers
{
    internal class ExportHelper
    {
        internal static bool ExportConfiguration(DwgExConfiguration dwgExConfiguration, string savePath, TBConnection connection)
        {
            ExportConvertRule convertRule = MapExportConfiguration.MapConvertRule(dwgExConfiguration);

            // Layers are looked up by the configuration's Fid and objects by each layer's Fid; a
            // layer rule is added only after all its feature class rules are attached.
            foreach (DwgExLayer dwgExLayer in (DwgExLayer.GetRelated(dwgExConfiguration.Fid, connection)))
            {
                LayerRule layerRule = MapExportConfiguration.MapLayerRule(dwgExLayer);
                foreach (DwgExObjects dwgExObject in DwgExObjects.GetRelated(dwgExLayer.Fid, connection))
                {
                    FeatureClassRule featureClassRule = MapExportConfiguration.MapFeatureRule(dwgExObject);
                    layerRule.AddFeatureClassRule(featureClassRule);
                }
                convertRule.AddLayerRule(layerRule);
            }

            ConvertRuleController converter = new ConvertRuleController();

            // The result is exactly what WriteConfiguration reports; no further checks are made
            // here.
            if (!converter.WriteConfiguration(savePath, convertRule))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        internal static string CreateCorrectFileName(string configurationName)
        {
            // Splitting on invalid file name characters and joining with "_" replaces each one,
            // e.g. "A:B" gives "A_B.json" and "A::B" gives "A__B.json".
            return String.Join("_", configurationName.Split(Path.GetInvalidFileNameChars())) + ".json";
        }
    }
}
