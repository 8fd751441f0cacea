using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Tools.Extensions;
using BELDERIX.IM.CH.Interlis2.Controler;
using BELDERIX.IM.CH.Interlis2.DbTables;
using BELDERIX.IM.CH.Interlis2.Properties;
using log4net;

namespace BELDERIX.IM.CH.Interlis2.InterlisExport
{
    /// <summary>
    /// Holds the state of one export run: the model, the output and log files, and the selected
    /// tables keyed by feature class name.
    /// </summary>
    internal class XtfExportData
    {
        #region private Values

        /// <summary>
        /// Holds the current ILI model.
        /// </summary>
        private DbTables.IliModel iliModel;

        private Autodesk.Map.IM.Data.TBConnection tbConnection;

        /// <summary>
        /// Keyed by feature class name, so each feature class is held at most once; a later
        /// duplicate is dropped.
        /// </summary>
        private readonly Autodesk.Map.IM.Collections.Generic.HashMap<string, IliTable> selectedFcNameToIliTable;

        private ILog mapLogger;

        private FileInfo outputFile;
        private FileInfo logFile;

        #endregion private Values

        #region public Values

        /// <summary>
        /// Gets the connection of the current document.
        /// </summary>
        /// <value>The connection.</value>
        public Autodesk.Map.IM.Data.TBConnection Connection
        {
            get { return tbConnection; }
        }

        /// <summary>
        /// Gets the name of the document.
        /// </summary>
        /// <value>The name of the document.</value>
        public string DocumentName
        {
            // Falls back to a fixed text when there is no connection or it has no document name,
            // so callers never get null.
            get { return tbConnection == null || string.IsNullOrEmpty(tbConnection.DocumentName) ? "unknow Document" : tbConnection.DocumentName; }
        }

        /// <summary>
        /// Gets or sets the file where the features will be exported to
        /// </summary>
        /// <value>The output file.</value>
        public FileInfo OutputFile
        {
            get { return outputFile; }
            set { outputFile = value; }
        }

        /// <summary>
        /// Gets or sets the log file where all log messages will be written too
        /// </summary>
        /// <value>The log file.</value>
        public FileInfo LogFile
        {
            get { return logFile; }
            set { logFile = value; }
        }
        #endregion public Values

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="XtfExportData"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        internal XtfExportData(Autodesk.Map.IM.Data.TBConnection connection)
        {
            tbConnection = connection;
            selectedFcNameToIliTable = new Autodesk.Map.IM.Collections.Generic.HashMap<string, IliTable>();
            mapLogger = LogManager.GetLogger(GetType());
        }
        #endregion Constructors

        #region public Methods
        /// <summary>
        /// Gets the name of the sender.
        /// </summary>
        /// <param name="senderName">Name of the sender.</param>
        /// <returns><c>true</c> if a sender name was found, otherwise <c>false</c> and a default value was set.</returns>
        public bool GetSenderName(out string senderName)
        {
            // The settings are read again from the connection on each call.
            var iliSettings = Interlis2Settings.GetInstance(tbConnection);
            if (string.IsNullOrEmpty(iliSettings.ExportSender))
            {
                // The placeholder is still handed out on failure, so a caller that ignores the
                // return value writes it as the sender.
                senderName = "NoSenderFoundInSettings";
                return false;
            }
            senderName = iliSettings.ExportSender;

            return true;
        }

        #endregion public Methods

        #region internal Methods

        /// <summary>
        /// Gets the ili model data.
        /// </summary>
        public BELDERIX.IM.CH.Interlis2.DbTables.IliModel Model
        {
            get { return iliModel; }
            set { iliModel = value; }
        }

        /// <summary>
        /// Gets the name of the ili model.
        /// </summary>
        /// <returns></returns>
        internal string GetIliModelName()
        {
            // Throws if no model has been set; IsValidData checks for this first.
            return iliModel.ModelName;
        }

        /// <summary>
        /// Gets the version of the ili model.
        /// </summary>
        /// <returns></returns>
        internal string GetIliModelVersion()
        {
            return iliModel.ModelVersion;
        }

        /// <summary>
        /// Gets the URI of the ili model.
        /// </summary>
        /// <returns>the model URI</returns>
        internal string GetIliModelUri()
        {
            return iliModel.ModelUri;
        }

        /// <summary>
        /// Replaces the whole selection. A null collection or a table without a feature class
        /// throws; the selection is cleared before the loop, so a throw partway through leaves only
        /// the tables added so far.
        /// </summary>
        internal void SetSelectedTables(ICollection<IliTable> tables)
        {
            if (tables == null)
            {
                throw new ArgumentNullException(Resources.NoIliTalblesFound);
            }

            selectedFcNameToIliTable.Clear();

            foreach (IliTable iliTable in tables)
            {
                var fc = iliTable.FeatureClass;
                if (fc == null)
                {
                    throw new ArgumentException(string.Format(Resources.norlavan21004msg, Resources.genModulName), "tables");
                }

                // A second table with the same feature class name fails on Add and is skipped, so
                // the first one wins.
                try
                {
                    selectedFcNameToIliTable.Add(fc.Name, iliTable);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Returns each topic once, compared by Id, sorted by SortOrder. A table whose topic lookup
        /// throws is left out without notice.
        /// </summary>
        internal List<IliTopic> GetSelectedAndOrderedTopics()
        {
            var iliTopics = new List<IliTopic>();
            
            foreach (var tablePair in selectedFcNameToIliTable)
            {
                try
                {
                    var iliTopic = tablePair.Value.GetIliTopic();
                    // Compared by Id rather than by reference, since separate lookups can return
                    // different topic objects for one topic.
                    var exists = iliTopics.Any(topicId => topicId.Id.Equals(iliTopic.Id));
                    if (!exists)
                    {
                        iliTopics.Add(iliTopic);
                    }
                }
                catch (Exception)
                { }

            }

            return new List<IliTopic>(iliTopics.OrderBy(key => key.SortOrder));
        }

        /// <summary>
        /// Unlike the topic list, a failing GetIliTopic here is not caught and ends the call.
        /// </summary>
        internal List<IliTable> GetSelectedAndOrderedTables(IliTopic currentTopic)
        {
            var iliTables = new List<IliTable>();

            foreach (var tablePair in selectedFcNameToIliTable)
            {
                if (tablePair.Value.GetIliTopic().Id.Equals(currentTopic.Id))
                {
                    iliTables.Add(tablePair.Value);
                }
            }

            // Sorted by SortOrder so tables are written in model order within the topic and not in
            // selection order.
            return new List<IliTable>(iliTables.OrderBy(key => key.SortOrder));
        }

        internal IliTable GetIliTableById(long id)
        {
            // Looks the table up by id through the connection, independent of the current
            // selection; returns null when none is found.
            var iliTable = IliTable.Get(id, this.Connection);
			if (iliTable != null)
			{
				return iliTable;
			}

            return null;
        }

		#endregion internal Methods

		#region private Methods

		/// <summary>
        /// Checks if value entered for OutputFile is valid
        /// </summary>
        /// <param name="errorMessage">outputs the error message when value is invalid</param>
        /// <returns><c>true</c> on valid data, outhervise <c>false</c></returns>
        internal bool IsValidData(out string errorMessage)
        {
            //check Model is a valid
            if (iliModel == null)
            {
                errorMessage = Resources.XtfExportDataValidInterlisModelNeeded;
                return false;
            }

            // check file path of OutputFile
            if (!ValidateOutputPath(out errorMessage))
            {
                return false;
            }

            // check file path of LogFile
            if (!ValidateLogfilePath(out errorMessage))
            {
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }

        #region File Validation

        /// <summary>
        /// Checks if a valid filename and a valid path is given.
        /// </summary>
        /// <param name="errorMessage">outputs the error message when value is invalid</param>
        /// <returns><c>true</c> on valid data, outhervise <c>false</c></returns>
        private bool ValidateOutputPath(out string errorMessage)
        {
            // check OutputFile is given
            if (OutputFile == null)
            {
                errorMessage = Resources.XtfExportDataValidInterlisDataFileNeeded;
                return false;
            }

            // check file path of OutputFile
            if (OutputFile.Directory != null && !OutputFile.Directory.Root.Exists)
            {
                errorMessage = Resources.XtfExportDataValidInterlisDataPathIsNotValid;
                return false;
            }

            // check file is in write mode
            if (!OutputFile.IsWriteable())
            {
                errorMessage = Resources.XtfExportDataValidInterlisDataFileIsWriteProtected;
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Checks if a valid filename and a valid path is given.
        /// </summary>
        /// <param name="errorMessage">outputs the error message when value is invalid</param>
        /// <returns><c>true</c> on valid data, outhervise <c>false</c></returns>
        private bool ValidateLogfilePath(out string errorMessage)
        {
            // check LogFile is given
            if (LogFile == null)
            {
                errorMessage = Resources.XtfExportDataValidLogFileNeeded;
                return false;
            }

            // check file path of LogFile
            if (LogFile.Directory != null && !LogFile.Directory.Root.Exists)
            {
                errorMessage = Resources.XtfExportDataValidLogFilePathIsNotValid;
                return false;
            }

            // check file is in write mode
            if (!LogFile.IsWriteable())
            {
                errorMessage = Resources.XtfExportDataValidLogFileIsWriteProtected;
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }

        #endregion File Validation

        #endregion private Methods


    }
}
