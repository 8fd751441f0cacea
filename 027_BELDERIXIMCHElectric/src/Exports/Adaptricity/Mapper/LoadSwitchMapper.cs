/// @file  LoadSwitchMapper.cs
/// @section DESCRIPTION
/// 
/// This class maps the features on the LoadSwitch objects.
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
    /// Maps a feature onto a GRIDLoadSwitch; the location is added separately through AddGeometry.
    /// </summary>
    public class LoadSwitchMapper : BaseMapper
    {
        private GRIDLoadSwitch targetObject;

        public LoadSwitchMapper(Feature source, IAdaptricityObject target, TBConnection tbConnection, ExportLogger exportLogger) :
            base(source, target, tbConnection, exportLogger)
        {
            targetObject = (GRIDLoadSwitch)target;
        }

        public override void MapFeature()
        {
            base.MapFeature();
            SetConstructionYear();
        }

        /// <summary>
        /// The year comes from DATE_INSTALLATION and is left unset when the attribute fails the
        /// check.
        /// </summary>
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
        /// A null geometry logs a not-found error; otherwise a point becomes a zero-length line
        /// entry.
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
                // Non-point geometry arrives here as null through the as cast; a false result adds
                // no GIS entry and logs nothing.
                if (gisType.GenerateAndAddNullLengthLine(geometry as Point))
                {
                    TargetObject.AddGis(gisType);
                }
            }
            catch (Exception e)
            {
                // This error uses a generic resource message without the FID, unlike the other
                // mappers; the exception text follows as info.
                ExportLogger.Error(Properties.Resources.AdaptricityErrorUnableToAddGeom);
                ExportLogger.Info(e.Message);
            }
        }
    }
}
