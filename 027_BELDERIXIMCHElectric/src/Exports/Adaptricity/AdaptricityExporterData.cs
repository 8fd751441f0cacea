/*
 * Holds the state an export run shares with AdaptricityExporter: the database connection, output
 * file and log paths, the export logger, the conductor list, and the point features to export
 * grouped by feature class. Before the exporter is built, the expected order is
 * SetOutputDirectory, CreateFileForExport, SetGridInfos and IsValidData. During the run come
 * IntiLogger, ResetPointsToExport, AddPointToExport and MergeAdditionalPointsForExport, with
 * CloseLogger at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BELDERIX.IM.CH.Electric.Logging;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity
{
    internal class AdaptricityExporterData
    {
        private string outPutDirectory;
        private List<long> pointFidsIsAdded = new List<long>();

        internal string ExportFilePathAndName { get; private set; }

        internal string ExportLoggerPathAndName { get; private set; }

        internal TBConnection Connection;

        internal ILog MapLogger;

        internal ExportLogger ExportLogger { get; private set; }

        internal string GridDescription { get; private set; }

        internal List<Feature> ConductorsFeatures { get; set; }

        /// <summary>
        /// Points supplied apart from the conductors; they reach PointExportFeatures only when
        /// MergeAdditionalPointsForExport runs.
        /// </summary>
        internal Dictionary<FeatureClass, List<AdaptricityExporterPointFeature>> AdditionalPointFeatures { get; set; }

        /// <summary>
        /// Point features to export, one list per feature class; the exporter dispatches them in
        /// the dictionary's enumeration order.
        /// </summary>
        internal Dictionary<FeatureClass, List<AdaptricityExporterPointFeature>> PointExportFeatures { get; private set; }


        internal AdaptricityExporterData(TBConnection tbConnection, ILog logger)
        {
            Connection = tbConnection;
            MapLogger = logger;
            PointExportFeatures = new Dictionary<FeatureClass, List<AdaptricityExporterPointFeature>>();
            AdditionalPointFeatures = new Dictionary<FeatureClass, List<AdaptricityExporterPointFeature>>();
        }


        internal void SetGridInfos(string gridDescription)
        {
            GridDescription = gridDescription;
        }


        /// <summary>
        /// Routes every additional point through AddPointToExport, so a point whose FID is already
        /// listed under its class is skipped.
        /// </summary>
        internal void MergeAdditionalPointsForExport()
        {
            if (AdditionalPointFeatures.Count == 0)
                return;

            foreach (KeyValuePair<FeatureClass, List<AdaptricityExporterPointFeature>> element in AdditionalPointFeatures)
            {
                foreach (AdaptricityExporterPointFeature item in element.Value)
                {
                    if (!pointFidsIsAdded.Contains(item.FID))
                    {
                        AddPointToExport(item);
                    }
                }
            }
        }


        /// <summary>
        /// Replaces the dictionary rather than clearing it, so lists taken from the old dictionary
        /// are left untouched.
        /// </summary>
        internal void ResetPointsToExport()
        {
            PointExportFeatures = new Dictionary<FeatureClass, List<AdaptricityExporterPointFeature>>();
        }


        /// <summary>
        /// Adds the feature under its class, creating the list for a class seen for the first time.
        /// Example: FID 17 reached first as the start of one conductor and then as the end of
        /// another is stored once, as the first wrapper.
        /// </summary>
        internal void AddPointToExport(AdaptricityExporterPointFeature exportFeature)
        {
            if (pointFidsIsAdded.Contains(exportFeature.FID))
                return;

            if (!PointExportFeatures.Keys.Contains(exportFeature.AttributFeature.FeatureClass))
            {
                AddNewPointFeatureClassForExport(exportFeature.AttributFeature.FeatureClass, exportFeature);
            }
            else
            {
                AddNewPointToFeatureClassForExport(exportFeature.AttributFeature.FeatureClass, exportFeature);
            }
        }


        private void AddNewPointFeatureClassForExport(FeatureClass featureClass, AdaptricityExporterPointFeature exportFeature)
        {
            PointExportFeatures.Add(featureClass, new List<AdaptricityExporterPointFeature>() { exportFeature });
        }


        /// <summary>
        /// The caller has already checked that the key exists, so TryGetValue yields the stored
        /// list and the feature is appended to it in place.
        /// </summary>
        private void AddNewPointToFeatureClassForExport(FeatureClass featureClass, AdaptricityExporterPointFeature exportFeature)
        {
            List<AdaptricityExporterPointFeature> exportFeatures = new List<AdaptricityExporterPointFeature>();

            try
            {
                PointExportFeatures.TryGetValue(featureClass, out exportFeatures);
            }
            catch (System.Exception)
            {
                ExportLogger.Error(string.Format(Properties.Resources.AdaptricityErrorUnableToAddFeature, exportFeature.FID));
                return;
            }

            // A linear scan of the list by FID; an equal FID means the point is already listed,
            // and nothing changes.
            if (exportFeatures.Where(epf => epf.FID.Equals(exportFeature.FID)).Count() > 0)
                return;

            exportFeatures.Add(exportFeature);
        }


        /// <summary>
        /// A path that does not exist falls back to the default folder, which may itself be
        /// missing; in that case CreateFileForExport returns false.
        /// </summary>
        internal void SetOutputDirectory(string pathToDirectory)
        {
            if (Directory.Exists(pathToDirectory))
            {
                outPutDirectory = pathToDirectory;
            }
            else
            {
                outPutDirectory = GetDefaultExportFolder();
            }
        }


        /// <summary>
        /// Both paths are set only when this returns true, and IntiLogger and WriteXML depend on
        /// them.
        /// </summary>
        internal bool CreateFileForExport()
        {
            if (!Directory.Exists(outPutDirectory))
                return false;

            CreateExportFilePath();
            CreateLoggerPath();

            return true;
        }


        private void CreateExportFilePath()
        {
            // The file name is a local timestamp to the second, so two exports into the same
            // folder within one second get the same name.
            string exportFileName = $"{DateTime.Now:yyyyMMddHHmmss}_AdaptricityExport.xml";
            ExportFilePathAndName = Path.Combine(outPutDirectory, exportFileName);
        }


        private void CreateLoggerPath()
        {
            string exportFileName = $"{DateTime.Now:yyyyMMddHHmmss}_AdaptricityExport.log";
            ExportLoggerPathAndName = Path.Combine(outPutDirectory, exportFileName);
        }


        /// <summary>
        /// Uses ExportLoggerPathAndName, so CreateFileForExport must have succeeded first.
        /// </summary>
        internal void IntiLogger()
        {
            ExportLogger = new ExportLogger(ExportLoggerPathAndName, GetDocumentName());
        }


        internal void CloseLogger()
        {
            ExportLogger.Dispose();
        }


        /// <summary>
        /// Label for the log: the connection's document name if set, otherwise the Username value
        /// from the connection string, otherwise a fixed fallback. Example: "Server=a;Username=b"
        /// splits on ';' and yields "b"; the key match is case-sensitive and fails if a space
        /// precedes the key.
        /// </summary>
        private string GetDocumentName()
        {
            if (!string.IsNullOrEmpty(Connection.DocumentName))
                return Connection.DocumentName;

            foreach (string element in Connection.ConnectionString.Split(';'))
            {
                if (element.StartsWith("Username="))
                    return element.Replace("Username=", "");
            }

            return "unknow";
        }


        /// <summary>
        /// A folder under the user's application data directory; it is not created here.
        /// </summary>
        private string GetDefaultExportFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BELDERIX_AG");
        }


        /// <summary>
        /// Checks run in order and the first failure is reported. A null or empty conductor list is
        /// rejected, which protects the First() call in the exporter's conductor step.
        /// </summary>
        internal bool IsValidData(out string errorMessage)
        {
            if (ConductorsFeatures == null || ConductorsFeatures.Count < 1)
            {
                errorMessage = Properties.Resources.ExpAdaptricityNoDataError;
                return false;
            }

            if (string.IsNullOrEmpty(ExportFilePathAndName))
            {
                errorMessage = Properties.Resources.ExpAdaptricityNoExportFileError;
                return false;
            }

            if (string.IsNullOrEmpty(ExportFilePathAndName))
            {
                errorMessage = Properties.Resources.ExpAdaptricityNoLoggerError;
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }
    }
}
