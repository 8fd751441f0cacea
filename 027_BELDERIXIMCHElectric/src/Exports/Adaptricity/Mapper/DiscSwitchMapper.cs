/// @file  DiscSwitchMapper.cs
/// @section DESCRIPTION
/// 
/// This class maps the features on the DiscSwitch objects.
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
    /// Maps a feature onto a GRIDDiscSwitch; the caller adds the location separately through
    /// AddGeometry.
    /// </summary>
    public class DiscSwitchMapper : BaseMapper
    {
        private GRIDDiscSwitch targetObject;

        public DiscSwitchMapper(Feature source, IAdaptricityObject target, TBConnection tbConnection, ExportLogger exportLogger) :
            base(source, target, tbConnection, exportLogger)
        {
            targetObject = (GRIDDiscSwitch)target;
        }

        public override void MapFeature()
        {
            base.MapFeature();
            SetConstructionYear();
        }

        /// <summary>
        /// Unlike the other switch mappers, the year comes from DATE_CREATION rather than
        /// DATE_INSTALLATION; when the attribute fails the check, ConstructionYear is left
        /// untouched.
        /// </summary>
        private void SetConstructionYear()
        {
            string attributeName = "DATE_CREATION";
            if (CheckAttribut(attributeName, true))
            {
                DateTime constructionDate = SourceFeature.Attributes[attributeName].ValueDateTime;
                targetObject.ConstructionYear = GetYearFromDateTime(constructionDate);
            }
        }

        /// <summary>
        /// A null geometry logs a not-found error and returns; otherwise the point is turned into a
        /// zero-length line, and any exception is logged with the FID instead of propagating.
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
                GISType gisType = new GISType();
                // Geometry other than a Point becomes null via the as cast; a false result adds
                // nothing and logs nothing.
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
