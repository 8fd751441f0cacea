/*
 * Builds a GRIDFeeder from a feature. MapFeature does not call the base mapping; it sets its own
 * ID, a name made from a resource prefix plus NAME_NUMBER or the FID, fixed operational values,
 * and the FID as host bus. A caller that wants another host bus must call SetNewBusId after
 * MapFeature, because SetHostBusId overwrites it. AddGeometry stores the point as-is and logs
 * failures.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Modules.Electric.Common.Functions.SchemaUtils;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain;
using BELDERIX.IM.CH.Electric.Logging;
using System;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper
{
    public class FeederMapper : BaseMapper
    {
        private GRIDFeeder targetObject;

        public FeederMapper(Feature source, IAdaptricityObject target, TBConnection tbConnection, ExportLogger exportLogger) :
           base(source, target, tbConnection, exportLogger)
        {
            targetObject = (GRIDFeeder)target;
        }

        public override void MapFeature()
        {
            SetSpacialId();
            SetSpecialName();
            SetSpecialDescription();
            SetOperationalValues();
            SetHostBusId();
        }

        private void SetSpacialId()
        {
            // The ID comes from the generator given the FID and the literal "5", not from the base
            // mapping.
            TargetObject.SetId(AdaptricityExporterIdGenerator.GenerateNewId(SourceFeature.FID, "5"));
        }

        private void SetSpecialName()
        {
            string tempName = Properties.Resources.AdaptricityFeeder;
            if (CheckAttribut("NAME_NUMBER", true))
            {
                // Example: NAME_NUMBER "12" gives the resource prefix, a space and "12"; without
                // the attribute the FID takes its place.
                TargetObject.SetName(tempName + " " + SourceFeature.Attributes["NAME_NUMBER"].ValueString);
            }
            else
            {
                TargetObject.SetName($"{tempName} {SourceFeature.FID}");
            }
        }

        private void SetSpecialDescription()
        {
            TargetObject.SetDescription(Properties.Resources.AdaptricityGeneratedFeederForTransformer);
        }

        public void SetNewBusId(string newIdToSet)
        {
            targetObject.HostBusID = newIdToSet;
        }

        private void SetOperationalValues()
        {
            // Fixed values: voltage 1.0 per unit and angle 0 radians, regardless of the feature.
            targetObject.OperationalVoltageInPerUnit = 1.0;
            targetObject.OperationalAngleInRadians = 0.0;
        }

        private void SetHostBusId()
        {
            // The host bus defaults to the feeder's own FID as text, and the feeder is always
            // marked connected.
            targetObject.HostBusID = SourceFeature.FID.ToString();
            targetObject.Connected = true;
        }

        public void AddGeometry(Geometry geometry)
        {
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
