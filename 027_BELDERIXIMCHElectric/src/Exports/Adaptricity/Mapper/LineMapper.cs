/*
 * Fills a GRIDLINELine from a conductor feature: after the base mapping, MapFeature sets
 * construction year, material, library component, overhead flag, manufacturer and cross-section,
 * then adds geometry. Coded attributes are turned into text through domain lookups, and the
 * library component comes from a query on a model feature class matched by USER_FLAG_MODEL.
 * Geometry and length come from a ConductorHandler, which must be supplied with
 * SetConductorHandler before MapFeature; without it the geometry step throws inside its try block
 * and only an error is logged.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Modules.Electric.Common.Functions.SchemaUtils;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain;
using BELDERIX.IM.CH.Electric.Functions;
using BELDERIX.IM.CH.Electric.Logging;
using System;
using System.Linq;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper
{
    public class LineMapper : BaseMapper
    {
        private GRIDLINELine targetObject;
        /// <summary>
        /// Supplies the joined line geometry and its length; it stays null until
        /// SetConductorHandler is called.
        /// </summary>
        private ConductorHandler conductorHandler;

        public LineMapper(Feature source, IAdaptricityObject target, TBConnection tbConnection, ExportLogger exportLogger) :
            base(source, target, tbConnection, exportLogger)
        {
            targetObject = (GRIDLINELine)target;
        }

        public void SetConductorHandler(ConductorHandler handler)
        {
            conductorHandler = handler;
        }

        public override void MapFeature()
        {
            base.MapFeature();
            SetConstructionYear();
            SetMaterial();
            SetLibraryComponent();
            SetIsOverhead();
            SetManufactor();
            SetCrossSection();

            AddGeometry();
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

        private void SetMaterial()
        {
            string attributeName = "ID_MATERIAL";
            string domainName = "EL_CONDUCTOR_MATERIAL_TBD";
            // A null or empty lookup result leaves Material unset.
            string value = GetValueFromDomain(attributeName, domainName);

            if (!string.IsNullOrEmpty(value))
            {
                targetObject.Material = value;
            }
        }

        private void SetLibraryComponent()
        {
            string attributeName = "USER_FLAG_MODEL";
            string domainName = "EL_CONDUCTOR_MODEL";
            if (!CheckAttribut(attributeName, true))
            {
                return;
            }

            // Reads the first feature of the EL_CONDUCTOR_MODEL class whose USER_FLAG_MODEL equals
            // the source value; no match leaves both library fields unset.
            Feature queryResultFeature = Connection.FeatureClasses[domainName]
                .GetFeatures(GetUserFlagModelWhereClause())
                .FirstOrDefault();

            if (queryResultFeature == null)
            {
                return;
            }

            targetObject.LibraryComponentName = queryResultFeature.Attributes[attributeName].ValueString;

            string materialAttributeName = "ID_MATERIAL";
            string materialDomainName = "EL_CONDUCTOR_MATERIAL_TBD";
            // LibraryComponentType is filled from the matched model's ID_MATERIAL through the
            // conductor material domain, and is skipped when that attribute is DBNull or the
            // lookup yields nothing.
            if (!queryResultFeature.Attributes[materialAttributeName].IsDBNull)
            {
                string materialValue = GetValueFromDomain(queryResultFeature.Attributes[materialAttributeName].ValueLong, materialDomainName);
                if (!string.IsNullOrEmpty(materialValue))
                {
                    targetObject.LibraryComponentType = materialValue;
                }
            }
        }

        private string GetUserFlagModelWhereClause()
        {
            // Single quotes are doubled so the value stays one SQL literal, e.g. A'B becomes
            // USER_FLAG_MODEL='A''B'.
            return string.Format("USER_FLAG_MODEL='{0}'", SourceFeature.Attributes["USER_FLAG_MODEL"].ValueString.Replace("'", "''"));
        }

        private void SetManufactor()
        {
            // Manufacturer is only written when the base helper returns non-empty text.
            string value = GetValueFromManufacturer();

            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            targetObject.Manufacturer = value;
        }

        private void SetCrossSection()
        {
            string attributeName = "ID_SECTION";
            string domainName = "EL_CONDUCTOR_SECTION_TBD";
            string value = GetValueFromDomain(attributeName, domainName);

            if (!string.IsNullOrEmpty(value))
            {
                targetObject.CrossSection = value;
            }
        }

        private void SetIsOverhead()
        {
            string sourceAttribut = "ID_CONDUCTOR_TYPE";
            bool value = false;
            if (CheckAttribut(sourceAttribut, true))
            {
                long attribute = SourceFeature.Attributes[sourceAttribut].ValueLong;
                // Only codes 7005 and 12001 count as overhead; other values and a missing
                // attribute give false, and IsOverheadSpecified is set in every case.
                if (attribute == 7005 || attribute == 12001)
                {
                    value = true;
                }
                else
                {
                    value = false;
                }
            }
            targetObject.IsOverhead = value;
            targetObject.IsOverheadSpecified = true;
        }

        private void AddGeometry()
        {
            try
            {
                // Only a LineString is accepted; any other result is logged with the FID and
                // leaves GIS and length unset.
                if (conductorHandler.GetConcatedLineGeometry() is LineString)
                {
                    GISType gisType = new GISType(ShapeTypeEnum.Line, conductorHandler.GetConcatedLineGeometry());
                    TargetObject.AddGis(gisType);

                    // The handler's length is divided by 1000, e.g. 1250 gives 1.25 kilometers.
                    targetObject.LengthInKilometer = conductorHandler.GetLineLength() / 1000.0;
                }
                else
                {
                    ExportLogger.Error(string.Format(Properties.Resources.AdaptricityErrorWrongGeomType, "LineString", SourceFeature.FID));
                }
            }
            catch (Exception e)
            {
                ExportLogger.Error(e.Message);
            }
        }
    }
}
