/*
 * Drives export into a DWG drawing from a TBConnection. Construction records whether jobs are
 * enabled and which job is selected. PrepairDrawing makes sure a fixed default layer exists and
 * logs whether it was created, already there or could not be made. ConvertObjects hands each layer
 * rule, in list order, to one MapToAcadConverter and then resets the selected job on the helper.
 * It stops early with a logged error if the convert rule is not ready or the style controllers
 * fail to initialise. Neither method calls the other, so their order is left to the caller.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using BELDERIX.AC.API.Entities;
using BELDERIX.IM.DWG.Export.Common.ConvertRules;
using BELDERIX.IM.DWG.Export.Common.Config;
using BELDERIX.IM.DWG.Export.PlugIn.Helper;
using BELDERIX.IM.DWG.Export.PlugIn.MapToAcad;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.DWG.Export.PlugIn.Controller
{
    internal sealed class DwgObjectCreator
    {
        private const string DEFAULT_LAYER_NAME = "PFGBX";

        internal bool WithJobs { get; set; }
        internal Job SelectedJob { get; set; }

        private TBConnection tbConnection;

        internal DwgObjectCreator(TBConnection connection)
        {
            tbConnection = connection;
            CheckAndSaveJobInfos();
        }

        /// <summary>
        /// The job properties are set only when jobs are enabled; otherwise WithJobs stays false
        /// and SelectedJob stays null.
        /// </summary>
        private void CheckAndSaveJobInfos()
        {
            if (tbConnection.IsJobEnabled)
            {
                SelectedJob = tbConnection.Jobs.Selected;
                WithJobs = true;
            }
        }

        internal void PrepairDrawing(ExportDataHelper exportDataHelper)
        {
            AcLayer layer = new AcLayer(DEFAULT_LAYER_NAME);
            layer.Description = DEFAULT_LAYER_NAME;
            layer.SetColor(255);
            if (!layer.Exists())
            {
                // A null ObjectId from Create means the layer was not made; this is only logged as
                // an error and the method still returns normally.
                if (layer.Create() == Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
                {
                    exportDataHelper.Logger.WriteError(String.Format(Resources.DwgObjectCreatorCouldNotCreateDefault, DEFAULT_LAYER_NAME));
                }
                else
                {
                    exportDataHelper.Logger.WriteInformation(String.Format(Resources.DwgObjectCreatorCreatedDefaultLayer, DEFAULT_LAYER_NAME));
                }
            }
            else
            {
                exportDataHelper.Logger.WriteInformation(String.Format(Resources.DwgObjectCreatorDefaultLayerExisting, DEFAULT_LAYER_NAME));
            }
        }

        internal void ConvertObjects(ConvertRuleController convertRuleController, ExportDataHelper exportDataHelper)
        {
            if (!convertRuleController.IsConvertRuleReady)
            {
                exportDataHelper.Logger.WriteError(Resources.DwgObjectCreatorErrorLoadingConfig);
                return;
            }

            ExportConvertRule exportConvertRule = convertRuleController.GetExportConvertRule();

            List<LayerRule> layerRules = convertRuleController.GetLayerRules();

            MapToAcadConverter mapToAcadConverter = new MapToAcadConverter(exportConvertRule, exportDataHelper);

            if (!mapToAcadConverter.InitStyleControllers())
            {
                exportDataHelper.Logger.WriteError(Resources.DwgObjectCreatorErrorLoadingStyles);
                return;
            }

            // Progress counts feature class rules, not layers: two layers with 3 and 4 rules give
            // a maximum of 7.
            exportDataHelper.ProgressData.Maximum = layerRules.Sum(lcr => lcr.FeatureClassRules.Count);

            foreach (LayerRule layerRule in layerRules)
            {
                exportDataHelper.ProgressData.TaskName = String.Format(Resources.DwgObjectCreatorCreatingLayer, layerRule.LayerName);
                mapToAcadConverter.Convert(layerRule);
            }

            exportDataHelper.ResetSelectedJob();
        }
    }
}
