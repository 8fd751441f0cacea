/*
 * Links the imported data carriers and their files to folders and files on disk. For an import,
 * each carrier record's NAME_NUMBER is combined with a chosen root folder. If that folder exists,
 * the path is stored in DEVICE_PATH and saved. Then each file record of that carrier gets the
 * carrier path combined with its own NAME_NUMBER, stored in RELATIVE_PATH if the file exists.
 * Every save goes through UpdateFeature, which logs errors and returns false instead of throwing.
 * Static helpers open a file or folder with the shell.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Utilities;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal class DeviceAndFilesHandler
    {
        #region Fields

        // Featureclass and Attribute names
        private const string FEATURECLASSNAMEDEVICE = "WW_MA_IN_DATA_DEVICE";
        private const string ATTRIBUTNAMEDEVICENAME = "NAME_NUMBER";
        private const string ATTRIBUTNAMEDEVICEPATH = "DEVICE_PATH";
        private const string FEATURECLASSNAMEFILE = "WW_MA_IN_DATA_FILE";
        private const string ATTRIBUTNAMEFILENAME = "NAME_NUMBER";
        private const string ATTRIBUTNAMEFILEPATH = "RELATIVE_PATH";

        /// <summary>
        /// The handler only reads feature classes from this connection and never opens or closes
        /// it.
        /// </summary>
        private Autodesk.Map.IM.Data.TBConnection connection;
        private BELDERIX.API.Core.Logging.ILogger logger;
        internal List<string> MessagesForRun = new List<string>();

        #endregion Fields

        #region Internal Constructors

        internal DeviceAndFilesHandler(BELDERIX.API.Core.Logging.ILogger logInstance, TBConnection tbConnection)
        {
            logger = logInstance;
            connection = tbConnection;
        }

        #endregion Internal Constructors

        #region Internal Methods

        /// <summary>
        /// Returns false only when the carrier feature class is missing. A carrier that fails is
        /// logged by SetAndSaveDeviceDirectory, and the loop goes on with the next one.
        /// FID_MA_IMPORT selects the carriers of one import, and the filter text is safe to build
        /// by interpolation because fidImport is a long.
        /// </summary>
        internal bool SetAndSaveAllFilePathForImport(long fidImport, string rootFolder)
        {
            FeatureClass fcDevice = connection.FeatureClasses[FEATURECLASSNAMEDEVICE];

            if (fcDevice == null)
            {
                logger.WriteError("Featureclass not found WW_MA_IN_DATA_DEVICE");
                return false;
            }
            foreach (Feature feature in fcDevice.GetFeatures($"FID_MA_IMPORT = {fidImport}"))
            {
                SetAndSaveDeviceDirectory(feature, rootFolder);
            }
            return true;
        }

        /// <summary>
        /// Nothing is written unless the folder rootFolder\NAME_NUMBER already exists; the folder
        /// is not created. The file paths are updated only after the carrier itself was saved. The
        /// result is false if either step failed, though a single file failing does not count.
        /// </summary>
        internal bool SetAndSaveDeviceDirectory(Feature feature, string rootFolder)
        {
            if (feature == null)
                return false;

            string deviceName = feature.Attributes[ATTRIBUTNAMEDEVICENAME].ValueString;
            string newDeviceDirectory = string.Empty;

            if (!CreateAndCheckFolder(rootFolder, deviceName, out newDeviceDirectory))
            {
                logger.WriteWarning($"[FID: {feature.FID}] - Datenträger [{deviceName}] konnte nicht geändert werden: Pfad nicht vorhanden...");
                return false;
            }

            feature.Attributes[ATTRIBUTNAMEDEVICEPATH].Value = newDeviceDirectory;
            bool returnValue = UpdateFeature(feature);
            if (returnValue)
                returnValue = SetAndSaveAllFilePathForDevice(feature);
            logger.WriteInformation($"[FID: {feature.FID}] - Datei [{deviceName}] wurde geändert.");
            return returnValue;
        }

        /// <summary>
        /// Only checks that the folder exists and never creates it. Because of how Path.Combine
        /// works, an absolute folderName replaces rootFolder. For example, root "D:\Data" and name
        /// "C:\X" give "C:\X".
        /// </summary>
        private bool CreateAndCheckFolder(string rootFolder, string folderName, out string folderPath)
        {
            folderPath = Path.Combine(rootFolder, folderName);
            if (!Directory.Exists(folderPath))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts in the user's Documents folder. A cancelled dialog returns an empty string, so
        /// callers must check for that before passing it on as a root folder.
        /// </summary>
        internal string ChooseDeviceRootDirectory()
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.Description = Resources.DaFHandlerChooseDirectoryDescription;
            folderDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                return folderDialog.SelectedPath;
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads DEVICE_PATH from the feature as it is in memory, so a path set just before by
        /// SetAndSaveDeviceDirectory is used. The result is false for a null path or a missing file
        /// class. Otherwise it is true, whatever happens to each file.
        /// </summary>
        internal bool SetAndSaveAllFilePathForDevice(Feature deviceFeature)
        {
            long deviceFid = deviceFeature.FID;

            if (deviceFeature.Attributes[ATTRIBUTNAMEDEVICEPATH].IsDBNull)
                return false;

            string deviceRootDirectory = deviceFeature.Attributes[ATTRIBUTNAMEDEVICEPATH].ValueString;
            FeatureClass fcFile = connection.FeatureClasses[FEATURECLASSNAMEFILE];

            if (fcFile == null)
                return false;

            foreach (Feature feature in fcFile.GetFeatures($"FID_DATA_DEVICE = {deviceFid}"))
            {
                SetAndSaveFilePath(feature, deviceRootDirectory);
            }
            return true;
        }

        /// <summary>
        /// Entry point for a single file record. It resolves the parent carrier through
        /// FID_DATA_DEVICE and then uses that carrier's stored path. It returns false when the
        /// link, the carrier or its path is missing.
        /// </summary>
        public bool SetAndSaveFilePath(Feature feature)
        {
            if (feature == null)
                return false;

            if (feature.Attributes["FID_DATA_DEVICE"].IsDBNull)
                return false;

            Feature deviceFeature = connection.FeatureClasses[FEATURECLASSNAMEDEVICE].GetFeature(feature.Attributes["FID_DATA_DEVICE"].ValueLong);
            if (deviceFeature == null)
                return false;

            // The path is read from the DEVICE_PATH attribute of the carrier looked up above.
            if (deviceFeature.Attributes[ATTRIBUTNAMEDEVICEPATH].IsDBNull)
                return false;

            return SetAndSaveFilePath(feature, deviceFeature.Attributes[ATTRIBUTNAMEDEVICEPATH].ValueString);
        }

        /// <summary>
        /// Stores the full combined path devicePath\NAME_NUMBER, not a path relative to the
        /// carrier. Example: "D:\Data\Disk1" and "img.jpg" give "D:\Data\Disk1\img.jpg". The
        /// information message is written before the save, and the result returned is the save
        /// result.
        /// </summary>
        private bool SetAndSaveFilePath(Feature feature, string devicePath)
        {
            if (feature == null)
                return false;

            string deviceName = feature.Attributes[ATTRIBUTNAMEFILENAME].ValueString;
            string newDeviceDirectory = string.Empty;

            if (!CreateAndCheckFile(devicePath, deviceName, out newDeviceDirectory))
            {
                logger.WriteWarning($"[FID: {feature.FID}] - Datei [{deviceName}] konnte nicht geändert werden: Pfad oder Datei nicht vorhanden...");
                return false;
            }

            feature.Attributes[ATTRIBUTNAMEFILEPATH].Value = newDeviceDirectory;
            logger.WriteInformation($"[FID: {feature.FID}] - Datei [{deviceName}] wurde geändert.");
            return UpdateFeature(feature);
        }

        /// <summary>
        /// Like CreateAndCheckFolder, this only tests whether the file exists and creates nothing.
        /// </summary>
        private bool CreateAndCheckFile(string direcotry, string fileName, out string filePath)
        {
            filePath = Path.Combine(direcotry, fileName);
            if (!File.Exists(filePath))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The two read-only job exceptions must be caught before Exception, or their handlers
        /// would never run. Every failure is logged and turned into false, so callers never see an
        /// exception from a save.
        /// </summary>
        private bool UpdateFeature(Feature feature)
        {
            try
            {
                feature.FeatureClass.UpdateFeature(ref feature);
                return true;
            }
            catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException rjior)
            {
                logger.WriteError(Resources.norlavan00003msg + " - Job: " + rjior.Message);
                return false;
            }
            catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException jior)
            {
                logger.WriteError(Resources.norlavan00003msg + " - Job: " + jior.Message);
                return false;
            }
            catch (Exception ex)
            {
                logger.WriteError(Resources.norlavan00003msg + " - Hopperla: " + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Empty paths and files that don't exist are ignored silently. UseShellExecute makes
        /// Windows open the file with its associated program. A start error is shown in a message
        /// box and not thrown.
        /// </summary>
        internal static void OpenFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            if (!File.Exists(filePath))
                return;

            try
            {
                Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same checks as OpenFile; the shell opens the folder in the file explorer.
        /// </summary>
        internal static void OpenDirectory(string directoryPath)
        {
            if (string.IsNullOrEmpty(directoryPath))
                return;

            if (!Directory.Exists(directoryPath))
                return;
            try
            {
                Process.Start(new ProcessStartInfo(directoryPath) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }



        #endregion Internal Methods

    }
}
