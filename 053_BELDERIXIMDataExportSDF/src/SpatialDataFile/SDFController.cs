/*
 * Exports one feature class to a single SDF file through the FDO SDF provider. Write resets the
 * progress counters, deletes any earlier .sdf of the same name and converts the feature class to
 * an FDO schema class. It then prepares a writable connection to the target file and creates the
 * data store and its spatial context in CreateSdf. Finally it passes the connection to
 * SchemaController to build the schema and insert the features. A false result from any of these
 * steps ends Write before features are written.
 */
using OSGeo.FDO.ClientServices;
using OSGeo.FDO.Commands;
using OSGeo.FDO.Commands.DataStore;
using OSGeo.FDO.Commands.SpatialContext;
using OSGeo.FDO.Connections;
using OSGeo.FDO.Geometry;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Export.SDF.Converters;
using BELDERIX.IM.Data.Export.SDF.Enums;
using BELDERIX.IM.Data.Export.SDF.Export;
using BELDERIX.IM.Data.Export.SDF.FDO;
using BELDERIX.IM.Data.Export.SDF.Logging;
using BELDERIX.IM.Data.Export.SDF.Properties;
using System;
using System.IO;

namespace BELDERIX.IM.Data.Export.SDF.SpatialDataFile
{
    public class SDFController : IWriteController
    {
        private ExportFormats exportFormat = ExportFormats.SDF;

        public void Write(IProgressData statusDisplay, ExportLogger logger, string exportDirectory, SchemaConverterObject schemaFeatureClass)
        {
            statusDisplay.ResetCounters();
            statusDisplay.MaxFeatureCounter = (int)schemaFeatureClass.FeatureClass.GetFeatureCount();

            var featureClassName = schemaFeatureClass.GetFileName();
            // The same path goes to the connection properties and to CreateSdf.
            var sdfFilePath = Path.Combine(exportDirectory, featureClassName + ".sdf");

            if (!DeleteExistingsFiles(exportDirectory, featureClassName, logger))
            {
                logger.Error(Resources.LoggerStopExportError);
                return;
            }

            if (!ConvertFeatureClass(schemaFeatureClass, logger))
            {
                return;
            }

            using (IConnection conn = FeatureAccessManager.GetConnectionManager().CreateConnection("OSGeo.SDF"))
            {
                IConnectionPropertyDictionary connectionProperties = (IConnectionPropertyDictionary)conn.ConnectionInfo.ConnectionProperties;
                connectionProperties.SetProperty("File", sdfFilePath);
                // The provider property takes text; false.ToString() gives "False", so the file is
                // opened writable.
                connectionProperties.SetProperty("ReadOnly", false.ToString());

                if (!CreateSdf(conn, sdfFilePath, schemaFeatureClass.FeatureClass))
                {
                    logger.Error(Resources.LoggerStopExportError);
                    return;
                }

                conn.Open();
                var converter = new SchemaController(logger, exportFormat);
                converter.CreateSchemaAndInsertFeatures(conn, schemaFeatureClass, statusDisplay);
            }
        }

        public bool CreateSdf(IConnection conn, string filePath, Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            // The create-data-store command runs before the connection is opened; an exception
            // from Execute lies outside the try block and reaches the caller instead of turning
            // into false.
            ICreateDataStore createSdf = (ICreateDataStore)conn.CreateCommand(CommandType.CommandType_CreateDataStore);
            ((IConnectionPropertyDictionary)createSdf.DataStoreProperties).SetProperty("File", filePath);
            createSdf.Execute();

            try
            {
                ConnectionState res = conn.Open();
                int count = 0;
                // count is raised before each comparison, so the loop allows at most four more
                // attempts after the first, five opens in total, and stops as soon as one reports
                // open.
                while (++count < 5 && res != ConnectionState.ConnectionState_Open)
                {
                    res = conn.Open();
                }
                if (res != ConnectionState.ConnectionState_Open)
                {
                    // Thrown so that the catch below turns a connection that never opened into a
                    // false result.
                    throw new InvalidOperationException("Failed to connect to file " + filePath);
                }

                ICreateSpatialContext csCmd = (ICreateSpatialContext)conn.CreateCommand(CommandType.CommandType_CreateSpatialContext);
                // The coordinate system name and WKT both come from the source feature class, so
                // the SDF file keeps the source reference system.
                csCmd.CoordinateSystemWkt = featureClass.SDOCoordinateSystem.Wkt;
                csCmd.CoordinateSystem = featureClass.SDOCoordinateSystem.Name;
                // The extent is passed as an FGF geometry built from MinX, MinY, MaxX, MaxY;
                // the same tolerance is used for XY and Z.
                FgfGeometryFactory geomFactory = new FgfGeometryFactory();
                IEnvelope extentEnvelope = geomFactory.CreateEnvelopeXY(featureClass.MinX, featureClass.MinY, featureClass.MaxX, featureClass.MaxY);
                IGeometry extentGeometry = geomFactory.CreateGeometry(extentEnvelope);
                csCmd.Extent = geomFactory.GetFgf(extentGeometry);
                csCmd.Description = "Description";
                csCmd.XYTolerance = featureClass.Tolerance;
                csCmd.ZTolerance = featureClass.Tolerance;
                csCmd.Execute();

                return true;
            }
            catch
            {
                // Any exception while opening or creating the spatial context, including the one
                // thrown above, yields false, and Write then logs its stop message.
                return false;
            }
        }

        /// <summary>
        /// Deletes all files with the given fileName.sdf inside the export directory if the file exists.
        /// </summary>
        /// <param name="exportDirectory"></param>
        /// <param name="fileName"></param>
        private bool DeleteExistingsFiles(string exportDirectory, string fileName, ExportLogger logger)
        {
            bool deletedAllFiles = true;

            string sdfFileName = fileName + ".sdf";
            string sdfFilePath = Path.Combine(exportDirectory, sdfFileName);

            if (File.Exists(sdfFilePath))
            {
                try
                {
                    File.Delete(sdfFilePath);
                }
                catch (Exception)
                {
                    // A failed delete is logged with the file name and reported as false, which
                    // stops Write.
                    deletedAllFiles = false;
                    logger.Error(string.Format(Resources.LoggerFileNotDeletedError, sdfFileName));
                }
            }

            return deletedAllFiles;
        }

        private bool ConvertFeatureClass(SchemaConverterObject schemaConverterObject, ExportLogger logger)
        {
            // Unlike the shapefile export, the converter is called with false; on null nothing is
            // stored and Write stops.
            var schemaFeatureClass = new FeatureClassConverter(logger, exportFormat).ConvertToSchemaFeatureClass(schemaConverterObject.FeatureClass, false);
            if (schemaFeatureClass == null)
            {
                return false;
            }

            schemaConverterObject.SchemaFeatureClass = schemaFeatureClass;
            return true;
        }

        private string GetFileSavePath(string path, string fileName)
        {
            // Builds the same directory plus name.sdf path that Write builds inline.
            string fileNameExtension = fileName + ".sdf";

            return Path.Combine(path, fileNameExtension);
        }
    }
}
