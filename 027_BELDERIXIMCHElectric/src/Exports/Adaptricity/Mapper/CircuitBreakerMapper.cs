/*
 * Copies a circuit breaker feature into a GRIDCircuitBreaker: MapFeature runs the shared base
 * mapping, then adds the construction year from DATE_INSTALLATION. The caller attaches the two bus
 * nodes with SetBusNodes and the location with AddGeometry, which turns a point into a zero-length
 * line. Geometry problems are logged against the feature FID instead of being thrown.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Modules.Electric.Common.Functions.SchemaUtils;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain;
using BELDERIX.IM.CH.Electric.Logging;
using System;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper
{
    public class CircuitBreakerMapper : BaseMapper
    {
        private GRIDCircuitBreaker targetObject;

        public CircuitBreakerMapper(Feature source, IAdaptricityObject target, TBConnection tbConnection, ExportLogger exportLogger) :
           base(source, target, tbConnection, exportLogger)
        {
            targetObject = (GRIDCircuitBreaker)target;
        }

        public override void MapFeature()
        {
            base.MapFeature();
            SetConstructionYear();
        }

        private void SetConstructionYear()
        {
            string attributeName = "DATE_INSTALLATION";
            if (CheckAttribut(attributeName, true))
            {
                DateTime constructionDate = SourceFeature.Attributes[attributeName].ValueDateTime;
                targetObject.ConstructionYear = GetYearFromDateTime(constructionDate);
            }
        }

        /// <summary>
        /// Writes both IDs as decimal strings and marks both ends connected with their Specified
        /// flags set, e.g. (101, 102) gives Bus1ID "101" and Bus2ID "102".
        /// </summary>
        public void SetBusNodes(long newBusId1, long newBusId2)
        {
            targetObject.Bus1ID = newBusId1.ToString();
            targetObject.ConnectedAtBus1 = true;
            targetObject.ConnectedAtBus1Specified = true;

            targetObject.Bus2ID = newBusId2.ToString();
            targetObject.ConnectedAtBus2 = true;
            targetObject.ConnectedAtBus2Specified = true;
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
                GISType gisType = new GISType();
                // A non-point geometry reaches the helper as null through the as cast; when the
                // helper returns false no GIS entry is added and nothing is logged.
                if (gisType.GenerateAndAddNullLengthLine(geometry as Point))
                {
                    TargetObject.AddGis(gisType);
                }
            }
            catch (Exception e)
            {
                ExportLogger.Error(string.Format(Properties.Resources.AdaptricityErrorExportingGeom, SourceFeature.FID));
                ExportLogger.Info(e.Message);
            }
        }
    }
}
