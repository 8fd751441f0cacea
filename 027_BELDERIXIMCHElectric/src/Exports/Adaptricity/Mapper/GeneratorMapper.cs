/*
 * Fills a GRIDGenerator from a generator feature. After the base mapping, MapFeature sets the
 * generation category from ID_GENERATOR_TYPE, active power from POWER with reactive power fixed at
 * zero, a voltage setpoint from ID_VOLTAGE via a domain lookup, and then bus 1 plus the connected
 * state from ID_NORMAL_STATE. Each step leaves its fields unset when the attribute fails
 * CheckAttribut, except reactive power and Bus1ID, which are always written. AddGeometry stores
 * the point unchanged and logs failures against the FID.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Modules.Electric.Common.Functions.SchemaUtils;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain;
using BELDERIX.IM.CH.Electric.Logging;
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper
{
    public class GeneratorMapper : BaseMapper
    {
        GRIDGenerator targetObject;

        public GeneratorMapper(Feature source, IAdaptricityObject target, TBConnection tbConnection, ExportLogger exportLogger) :
           base(source, target, tbConnection, exportLogger)
        {
            targetObject = (GRIDGenerator)target;
        }

        public override void MapFeature()
        {
            base.MapFeature();
            SetGenerationCategory();
            SetGenerationValues();
            SetVoltageValues();
            CreateAndSetBusNodes();
        }

        private void SetGenerationCategory()
        {
            string attributName = "ID_GENERATOR_TYPE";
            if (!CheckAttribut(attributName, true))
            {
                return;
            }

            long value = SourceFeature.Attributes[attributName].ValueLong;

            // Codes 2, 3, 5 and 6 map to PV, Wind, Gasturbine and Hydro; any other present value
            // becomes Other, while a missing value leaves the category unset.
            switch (value)
            {
                case 2:
                    targetObject.GenerationCategory = GenerationCategoryEnum.PV;
                    break;
                case 3:
                    targetObject.GenerationCategory = GenerationCategoryEnum.Wind;
                    break;
                case 5:
                    targetObject.GenerationCategory = GenerationCategoryEnum.Gasturbine;
                    break;
                case 6:
                    targetObject.GenerationCategory = GenerationCategoryEnum.Hydro;
                    break;
                default:
                    targetObject.GenerationCategory = GenerationCategoryEnum.Other;
                    break;
            }
        }

        private void SetGenerationValues()
        {
            string attributName = "POWER";

            if (CheckAttribut(attributName, true))
            {
                double value = SourceFeature.Attributes[attributName].ValueDouble;
                // Divides by 1000, e.g. POWER 250 gives 0.25; reactive generation is zeroed even
                // when POWER is missing.
                targetObject.ActiveGenerationInMegawatt = value / 1000.0;
            }
            targetObject.ReactiveGenerationInMegavar = 0;
        }

        private void SetVoltageValues()
        {
            string attributName = "ID_VOLTAGE";

            if (!CheckAttribut(attributName, true))
            {
                return;
            }

            double outValue = 0;
            // The setpoint and its Specified flag are written only when the domain lookup
            // succeeds; a failed lookup leaves both untouched.
            if (GetKiloVoltageFromDomain(SourceFeature.Attributes[attributName].ValueLong, out outValue))
            {
                targetObject.VoltageSetpointInKilovolt = outValue;
                targetObject.VoltageSetpointInKilovoltSpecified = true;
            }

        }

        private void CreateAndSetBusNodes()
        {
            string statusAttributName = "ID_NORMAL_STATE";
            // Bus 1 is always set from the FID, independent of the state attribute.
            targetObject.Bus1ID = AdaptricityExporterIdGenerator.GenerateNode1Id(SourceFeature.FID).ToString();

            // An ID_NORMAL_STATE of 2, 4 or 6 marks the generator connected and any other value
            // disconnected, e.g. 3 gives false; without the attribute, Connected and
            // ConnectedSpecified stay unset.
            List<long> closedIds = new List<long>() { 2L, 4L, 6L };
            if (CheckAttribut(statusAttributName, true))
            {
                if (closedIds.Contains(SourceFeature.Attributes[statusAttributName].ValueLong))
                {
                    targetObject.Connected = true;
                }
                else
                {
                    targetObject.Connected = false;
                }
                targetObject.ConnectedSpecified = true;
            }
        }

        /// <summary>
        /// A null geometry is logged as not found and skipped; exceptions from building the point
        /// entry are logged, not thrown.
        /// </summary>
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
