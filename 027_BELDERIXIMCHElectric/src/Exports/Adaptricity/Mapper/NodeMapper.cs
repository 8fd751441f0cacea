/// @file  NodeMapper.cs
/// @section DESCRIPTION
/// 
/// This class maps the features on the node objects.
/// 

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Modules.Electric.Common.Functions.SchemaUtils;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain;
using BELDERIX.IM.CH.Electric.Logging;
using System;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper
{
    /// <summary>
    /// Fills a GRIDNode from a feature: after the base mapping, MapFeature sets the customer
    /// matching ID, the bus type from the feature class name and the base voltage from ID_VOLTAGE.
    /// SetNewId lets the caller replace the ID, and AddGeometry stores the point.
    /// </summary>
    public class NodeMapper : BaseMapper
    {
        private GRIDNode targetObject;

        public NodeMapper(Feature source, IAdaptricityObject target, TBConnection tbConnection, ExportLogger exportLogger) :
            base(source, target, tbConnection, exportLogger)
        {
            targetObject = (GRIDNode)target;
        }

        public override void MapFeature()
        {
            base.MapFeature();
            SetCustomerToBusMatchingID();
            SetBusType();
            SetVoltageValues();
        }

        /// <summary>
        /// Replaces the node ID directly on the GRIDNode with the given text.
        /// </summary>
        public void SetNewId(string newIdToSet)
        {
            targetObject.ID = newIdToSet;
        }

        private void SetCustomerToBusMatchingID()
        {
            string sourceAttributSerialNumber = "SERIAL_NUMBER";
            string sourceAttributDeviceID = "DEVICE_NUMBER";
            // SERIAL_NUMBER wins when it passes the check; DEVICE_NUMBER is the fallback, and with
            // neither the matching ID stays unset.
            if (CheckAttribut(sourceAttributSerialNumber, false))
            {
                targetObject.CustomersToBusMatchingID = SourceFeature.Attributes[sourceAttributSerialNumber].ValueString;
            }
            else if (CheckAttribut(sourceAttributDeviceID, false))
            {
                targetObject.CustomersToBusMatchingID = SourceFeature.Attributes[sourceAttributDeviceID].ValueString;
            }
        }

        private void SetBusType()
        {
            // EL_GENERATOR gives Other, EL_TRANSFORMER gives TransformerStation, attachment
            // devices, lights, motors and service points give ConnectionPoint, and minor consumers
            // give SmallConnectionPoint; any other class leaves Type unchanged.
            switch (SourceFeature.FeatureClass.Name)
            {
                case "EL_GENERATOR":
                    targetObject.Type = BusTypeEnum.Other;
                    break;
                case "EL_TRANSFORMER":
                    targetObject.Type = BusTypeEnum.TransformerStation;
                    break;
                case "EL_ATTACHMENT_DEVICE":
                case "EL_LIGHT":
                case "EL_MOTOR":
                case "EL_SERVICE_POINT":
                    targetObject.Type = BusTypeEnum.ConnectionPoint;
                    break;
                case "EL_MINOR_CONSUMER":
                    targetObject.Type = BusTypeEnum.SmallConnectionPoint;
                    break;
                default:
                    break;
            }
        }

        private void SetVoltageValues()
        {
            string attributName = "ID_VOLTAGE";

            if (!CheckAttribut(attributName, true))
            {
                return;
            }

            double outValue = 0;
            // BaseVoltageInKilovolt is written only when the domain lookup succeeds; unlike the
            // generator setpoint, no Specified flag is set.
            if (GetKiloVoltageFromDomain(SourceFeature.Attributes[attributName].ValueLong, out outValue))
            {
                targetObject.BaseVoltageInKilovolt = outValue;
            }

        }

        public void AddGeometry(Geometry geometry)
        {
            // A null geometry is logged as not found and skipped; exceptions while building the
            // point entry are logged with the FID, not thrown.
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
