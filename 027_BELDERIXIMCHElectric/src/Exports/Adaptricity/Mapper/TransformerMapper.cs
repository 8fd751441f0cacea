/*
 * Fills a GRIDTRANSFORMERTransformer from a transformer feature: after the base mapping,
 * MapFeature sets construction year, model, manufacturer and library component in that order. The
 * model text comes from ID_TRANSFORMER_TYPE through a domain lookup, and the library component
 * from the first EL_TRANSFORMER_MODEL feature whose USER_FLAG_MODEL matches the source. Each field
 * is left unset when its source attribute is missing or its lookup returns nothing. AddGeometry
 * turns the point location into a zero-length line and logs problems against the FID.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Modules.Electric.Common.Functions.SchemaUtils;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain;
using BELDERIX.IM.CH.Electric.Logging;
using System;
using System.Linq;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper
{
    public class TransformerMapper : BaseMapper
    {
        private GRIDTRANSFORMERTransformer targetObject;

        public TransformerMapper(Feature source, IAdaptricityObject target, TBConnection tbConnection, ExportLogger exportLogger) :
           base(source, target, tbConnection, exportLogger)
        {
            targetObject = (GRIDTRANSFORMERTransformer)target;
        }

        public override void MapFeature()
        {
            base.MapFeature();
            SetConstructionYear();
            SetModel();
            SetManufactor();
            SetLibraryComponent();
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
        /// A null or empty lookup result leaves Model unset.
        /// </summary>
        private void SetModel()
        {
            string attributeName = "ID_TRANSFORMER_TYPE";
            string domainName = "EL_TRANSFORMER_TBD";
            string value = GetValueFromDomain(attributeName, domainName);

            if (!string.IsNullOrEmpty(value))
            {
                targetObject.Model = value;
            }
        }

        private void SetManufactor()
        {
            // The manufacturer text comes from a base helper; empty text keeps the field unset.
            string value = GetValueFromManufacturer();

            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            targetObject.Manufacturer = value;
        }

        private void SetLibraryComponent()
        {
            string attributeName = "USER_FLAG_MODEL";
            string domainName = "EL_TRANSFORMER_MODEL";
            if (!CheckAttribut(attributeName, true))
            {
                return;
            }

            // Takes only the first match; with none, name and type both stay unset.
            Feature queryResultFeature = Connection.FeatureClasses[domainName]
                .GetFeatures(GetUserFlagModelWhereClause())
                .FirstOrDefault();

            if (queryResultFeature == null)
            {
                return;
            }

            targetObject.LibraryComponentName = queryResultFeature.Attributes[attributeName].ValueString;

            string materialAttributeName = "ID_MATERIAL";
            // Material goes through EL_MATERIAL_TBD here, not the conductor material domain the
            // line mapper uses; DBNull or an empty result skips LibraryComponentType.
            string materialDomainName = "EL_MATERIAL_TBD";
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
            // Doubles single quotes so the value stays one literal, e.g. A'B gives
            // USER_FLAG_MODEL='A''B'.
            return string.Format("USER_FLAG_MODEL='{0}'", SourceFeature.Attributes["USER_FLAG_MODEL"].ValueString.Replace("'", "''"));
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
                // A non-point geometry reaches the helper as null; a false result adds nothing and
                // logs nothing.
                if (gisType.GenerateAndAddNullLengthLine(geometry as Point))
                {
                    TargetObject.AddGis(gisType);
                }

            }
            catch (Exception exception)
            {
                ExportLogger.Error(string.Format(Properties.Resources.AdaptricityErrorExportingGeom, SourceFeature.FID));
                ExportLogger.Info(exception.Message);
            }
        }
    }
}
