/*
 * Exports named feature classes from a TBConnection into files in an export directory and records
 * the run in a log file. The constructor checks the connection, the export path and the default
 * dimension, and clears IsReadyForExport when a check fails; it then picks the directory and opens
 * a timestamped log there. WriteFiles resolves each name and picks an SDF or Shape writer by
 * format. It passes each writer the shared progress display, logger and directory, plus a
 * SchemaConverterObject for the class. After the loop, the logger's end message is returned and
 * the logger is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Export.SDF.Enums;
using BELDERIX.IM.Data.Export.SDF.FDO;
using BELDERIX.IM.Data.Export.SDF.Logging;
using BELDERIX.IM.Data.Export.SDF.Properties;
using BELDERIX.IM.Data.Export.SDF.Shape;
using BELDERIX.IM.Data.Export.SDF.SpatialDataFile;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.Data.Export.SDF.Export
{
    /// <summary>
    /// controller from SpatialDataFileExportApi
    /// </summary>
    public sealed class ExportController
    {
        private TBConnection connection;
        private String exportDirectory;
        private ExportLogger logger { get; set; }
        /// <summary>
        /// Cleared by the constructor for a null connection, an empty path or a dimension outside 2
        /// to 3; WriteFiles does not read it, so callers check it.
        /// </summary>
        public bool IsReadyForExport { get; private set; } = true;

        /// <summary>
        /// Stays 2 unless the connection's default dimension is 2 or 3.
        /// </summary>
        private int coordDimension = 2;

        public ExportController(TBConnection tbConnection, String exportPath)
        {
            if (tbConnection == null)
            {
                IsReadyForExport = false;
                return;
            }

            this.connection = tbConnection;

            // An empty path marks the controller not ready, but setup continues, and
            // SetExportDirectory then falls back to the default folder.
            if (string.IsNullOrEmpty(exportPath))
            {
                IsReadyForExport = false;            
            }

            // The directory is set before InitLogger because the log file path is built from it.
            SetExportDirectory(exportPath);
            SetDimension();
            InitLogger();
        }

        /// <summary>
        /// Methods to write out the SDF-Files and the log file
        /// </summary>
        /// <param name="fClassListToExport">List of FeatureClass to export</param>
        public String WriteFiles(IEnumerable<string> fClassListToExport, IProgressData statusDisplay, ExportFormats format)
        {
            string returnValue = string.Empty;
            statusDisplay.WriteStatus(); //Display Null Status
            statusDisplay.TaskName = GetStatusDisplayTaskName(format);

            foreach (string featureClassName in fClassListToExport)
            {
                statusDisplay.TaskStepName = featureClassName;
                logger.InfoExportNameBegin(featureClassName);

                // GetFeatureClass has already logged the failure; an unknown name ends the whole
                // run with an empty string, and the remaining names are not exported.
                FeatureClass featureClass = GetFeatureClass(featureClassName);

                if (featureClass == null)
                {                   
                    return returnValue;
                }

                // A new writer is made for each feature class; a format without a writer logs an
                // error and skips only that class.
                Action<IProgressData, ExportLogger, string, SchemaConverterObject> writerAction = GetWriterAction(format);
                if (writerAction == null)
                {
                    logger.Error(Resources.ExportControllerNotValidConfig);
                    continue;
                }

                SchemaConverterObject schemaFeatureClass = new SchemaConverterObject(featureClass);

                writerAction(statusDisplay, logger, exportDirectory, schemaFeatureClass);

                // The counter reached by the writer is logged and then set to the maximum, so the
                // display shows this class as complete.
                logger.InfoExportNameEnd(statusDisplay.CurrentFeatureCounter);
                statusDisplay.CurrentFeatureCounter = statusDisplay.MaxFeatureCounter;
                statusDisplay.WriteStatus();
            }
          
            // The end message is read before the logger is disposed.
            returnValue = logger.GetTaskEndMessageToDisplay();
            logger.Dispose();
            return returnValue;

        }

        /// <summary>
        /// Gets the feature class by name
        /// </summary>
        /// /// <param name="fClassName">Feature class to get</param>
        private FeatureClass GetFeatureClass(string fClassName)
        {
            try
            {
                // A null result and an exception from the lookup both end as a logged error and a
                // null return.
                FeatureClass result = connection.FeatureClasses[fClassName];

                if (result != null)
                {
                    return result;
                }
                else
                {
                    logger.Error(String.Format(Resources.ExportContollerErrorFeatureClassNotFound, fClassName));
                    return null;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Check if the export directory exists
        /// If not, use the default export folder
        /// Set export directory
        /// </summary>
        /// <param name="exportPath">export path, in which the files are saved</param>
        private void SetExportDirectory(string exportPath)
        {
            // Directory.Exists is false for missing, null or empty paths, so all of these use the
            // default folder, which is not created here.
            if (Directory.Exists(exportPath))
            {
                exportDirectory = exportPath;
                return;
            }

            exportDirectory = GetDefaultExportFolder();
        }

        /// <summary>
        ///  Set dimension if it's valid
        /// </summary>
        private void SetDimension()
        {
            // Only 2 and 3 are accepted; e.g. a default dimension of 4 marks the controller not
            // ready and leaves coordDimension at 2.
            if (connection.DefaultDimension > 3 || connection.DefaultDimension < 2)
            {
                IsReadyForExport = false;
                return;
            }

            coordDimension = connection.DefaultDimension;
        }

        /// <summary>
        ///  create logger name with timestamp in the export directory
        /// </summary>
        private void InitLogger()
        {
            // The timestamp is to the second, so runs started in different seconds get separate
            // log files.
            string logName = String.Format("{0:yyyyMMddHHmmss}_OISDFExport.log", DateTime.Now);
            logger = new ExportLogger(Path.Combine(exportDirectory, logName), GetDocumentName());
        }

        /// <summary>
        ///  Gets the document name
        /// </summary>
        private string GetDocumentName()
        {
            if (!string.IsNullOrEmpty(connection.DocumentName))
            {
                return connection.DocumentName;
            }
            // Without a document name, the value after the first segment starting with Username=
            // is used; e.g. Server=x;Username=abc gives abc, and the match is case-sensitive.
            string[] connStrings = connection.ConnectionString.Split(';');
            foreach (string str in connStrings)
            {
                if (str.StartsWith("Username="))
                {
                    return str.Replace("Username=", "");
                }
            }
            return "unknow";
        }

        /// <summary>
        /// Gets the folder to the default export path
        /// </summary>
        /// <returns></returns>
        private string GetDefaultExportFolder()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "BELDERIX_AG");
        }

        /// <summary>
        /// Creates a write processor to the particular spatial data file.
        /// </summary>
        /// <param name="format">format of exported file e.g. sdf., shp</param>
        private Action<IProgressData, ExportLogger, string, SchemaConverterObject> GetWriterAction(ExportFormats format)
        {
            // Each call makes a new controller and returns its Write method as the delegate.
            switch (format)
            {
                case ExportFormats.SDF:
                    SDFController sdfController = new SDFController();
                    return sdfController.Write;
                case ExportFormats.SHP:
                    ShapeController shpController = new ShapeController();
                    return shpController.Write;
                default:
                    return null;
            }

        }

        private string GetStatusDisplayTaskName(ExportFormats format)
        {
            switch (format)
            {
                case ExportFormats.SDF:
                    return Resources.WriteControllerTaskNameSDFExport;
                case ExportFormats.SHP:
                    return Resources.WriteControllerTaskNameSHPExport;
                default:
                    return "unknow Task";
            }
        }
    }
}
