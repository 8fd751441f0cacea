/*
 * Fills a GRIDLoad from a consumer feature: after the base mapping, the load category is chosen
 * from the feature class name and, for minor consumers, from ID_CONSUMER_TYP, and both load values
 * are set to zero. AddGeometry stores the point unchanged and logs failures against the FID
 * instead of throwing.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Modules.Electric.Common.Functions.SchemaUtils;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain;
using BELDERIX.IM.CH.Electric.Logging;
using System;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper
{
    public class LoadMapper : BaseMapper
    {
        private GRIDLoad targetObject;

        public LoadMapper(Feature source, IAdaptricityObject target, TBConnection tbConnection, ExportLogger exportLogger) :
           base(source, target, tbConnection, exportLogger)
        {
            targetObject = (GRIDLoad)target;
        }

        public override void MapFeature()
        {
            base.MapFeature();
            SetLoadCategory();
            SetLoadValues();
        }

        private void SetLoadCategory()
        {
            // EL_SERVICE_POINT is always Residential, EL_MINOR_CONSUMER is decided by its type
            // code, and any other class leaves LoadCategory untouched.
            switch (SourceFeature.FeatureClass.Name)
            {
                case "EL_SERVICE_POINT":
                    targetObject.LoadCategory = LoadCategoryEnum.Residential;
                    break;
                case "EL_MINOR_CONSUMER":
                    SetCategoryFromMinorConsumer();
                    break;
                default:
                    break;
            }

        }

        private void SetCategoryFromMinorConsumer()
        {
            string attributName = "ID_CONSUMER_TYP";
            if (!CheckAttribut(attributName, true))
            {
                return;
            }

            long value = SourceFeature.Attributes[attributName].ValueLong;

            // Code 13 gives Heatpump and 14 Electricheating; other codes or a missing attribute
            // leave the category unset rather than forcing a default.
            switch (value)
            {
                case 13:
                    targetObject.LoadCategory = LoadCategoryEnum.Heatpump;
                    break;
                case 14:
                    targetObject.LoadCategory = LoadCategoryEnum.Electricheating;
                    break;
                default:
                    break;
            }
        }

        private void SetLoadValues()
        {
            // Active and reactive load are always zero; no feature attribute feeds them.
            targetObject.ActiveLoadInMegawatt = 0.0;
            targetObject.ReactiveLoadInMegavar = 0.0;
        }

        public void AddGeometry(Geometry geometry)
        {
            // A null geometry is logged as not found and nothing is added.
            if (geometry == null)
            {
                ExportLogger.ErrorGeomNotFound(SourceFeature.FID);
                return;
            }

            try
            {
                GISType gisType = new GISType(ShapeTypeEnum.Point, geometry);
                TargetObject.AddGis(gisType);
            }
            catch (Exception exception)
            {
                ExportLogger.Error(string.Format(Properties.Resources.AdaptricityErrorExportingGeom, SourceFeature.FID));
                ExportLogger.Info(exception.Message);
            }
        }
    }
}
