using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020
{
    /// <summary>
    /// ImportData for import workflow
    /// </summary>
    internal class ImportData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportData"/> class.
        /// </summary>
        /// <param name="importDataFilePath">The import data file path.</param>
        /// <param name="maintenanceImportNarrative">The maintenance import narrative.</param>
        /// <param name="disableAllFeatureRules">if set to <c>true</c> [disable all feature rules].</param>
        internal ImportData(string importDataFilePath, string maintenanceImportNarrative, bool disableAllFeatureRules)
        {
            // The file path and narrative are stored without checks. The other members are filled
            // in later during the import.
            ImportDataFilePath = importDataFilePath;
            ImportNarrative = maintenanceImportNarrative;
            DisableAllFeatureRules = disableAllFeatureRules;
        }

        /// <summary>
        /// Gets the import data file path.
        /// </summary>
        /// <value>
        /// The import data file path.
        /// </value>
        internal string ImportDataFilePath { get; }

        /// <summary>
        /// Gets the import narrative.
        /// </summary>
        /// <value>
        /// The import narrative.
        /// </value>
        internal string ImportNarrative { get; }

        /// <summary>
        /// Gets a value indicating whether all affected feature rules should be excluded (true) or not (false).
        /// </summary>
        /// <value>
        ///   <c>true</c> if [disable all feature rules]; otherwise, <c>false</c>.
        /// </value>
        internal bool DisableAllFeatureRules { get; }

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        /// <value>
        /// The logger.
        /// </value>
        internal ILogger Logger { get; set; }

        /// <summary>
        /// Gets or sets the document.
        /// </summary>
        /// <value>
        /// The document.
        /// </value>
        internal Document Document { get; set; }

        /// <summary>
        /// Gets or sets the connection.
        /// </summary>
        /// <value>
        /// The connection.
        /// </value>
        internal TBConnection Connection { get; set; }

        /// <summary>
        /// Gets or sets the data items to import.
        /// </summary>
        /// <value>
        /// The data items.
        /// </value>
        internal List<IObjectToFeature> DataItems { get; set; }

        /// <summary>
        /// Keyed by string and mapped to a long value. Created once and exposed without a setter,
        /// so callers fill this one shared instance.
        /// </summary>
        private Dictionary<string, long> importedFeatures = new Dictionary<string, long>();
        /// <summary>
        /// Gets the imported features.
        /// </summary>
        /// <value>
        /// The imported features.
        /// </value>
        internal Dictionary<string, long> ImportedFeatures => importedFeatures;

        /// <summary>
        /// Gets or sets the fid of the import.
        /// </summary>
        /// <value>
        /// The fid import.
        /// </value>
        internal long FidImport { get; set; }

        /// <summary>
        /// Gets or sets the progress data.
        /// </summary>
        /// <value>
        /// The progress data.
        /// </value>
        internal IProgressData ProgressData { get; set; }
    }
}
