/*
 * Moves reference rows between the connection and an XML file. Export builds a config object from
 * the connection's data model codes and its public reference rows and hands it to the XML
 * serializer. Import reads such a file back and stops if any listed module code is missing from
 * the connection. It then optionally deletes all existing rows and creates each row from the file.
 * Both paths report progress and failures through the shared logger and return false instead of
 * throwing, except for Export's blank-path check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.Domain;
using BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.IO;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Data;
using log4net;
using Autodesk.Map.IM.Data.Reference;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.Controller
{
    sealed class ReferenceRowsController
    {
        /// <summary>
        /// The one connection every method here reads feature classes, data model codes and
        /// reference rows from, and which Import writes to.
        /// </summary>
        private TBConnection connection;
        private ILog logger;

        internal delegate void AddLogMessage(string message, LogMessageType type);

        internal ReferenceRowsController(TBConnection connection, ILog logger)
        {
            this.connection = connection;
            this.logger = logger;
        }
        internal bool Export(string filePathName)
        {
            // A null, empty or whitespace-only path raises an exception before anything is read,
            // unlike the other failures here, which are logged and give false.
            if (string.IsNullOrWhiteSpace(filePathName))
            {
                throw new ArgumentException(Resources.ErrorNoPathSelected, nameof(filePathName));
            }
            // Passing true keeps only public rows, so private rows of any user are left out of the
            // exported file.
            ReferenceRowsConfigFile configFile = CreateReferenceRowsConfigFile(true);
            if (configFile != null)
            {
                ReferenceRows.IO.ReferenceRowsXmlSerializer xmlSerializer = new ReferenceRows.IO.ReferenceRowsXmlSerializer();
                if (!xmlSerializer.Serialize(filePathName, configFile))
                {
                    logger.Error(string.Format(Resources.ErrorWritingFile, filePathName));
                    return false;
                }
            }
            else
            {
                logger.Error(Resources.ReferenceRowsMessageErrorReading);
                return false;
            }
            return true;
        }
        internal bool Import(string filePathName, bool overwrite, bool deleteExisting)
        {
            // The path goes to the deserializer as given, and a null result is treated as an
            // unreadable file.
            ReferenceRowsXmlSerializer xmlSerializer = new ReferenceRowsXmlSerializer();
            ReferenceRowsConfigFile configFile = xmlSerializer.Deserialize(filePathName);
            if (configFile == null)
            {
                logger.Error(string.Format(Resources.ErrorReadingFile, filePathName));
                return false;
            }
            // The module check runs before any deletion, so a file for a data model the connection
            // lacks leaves the existing rows untouched.
            if (AreModulesAvailable(configFile.Modules))
            {
                // Deletion covers every row of every feature class, public or not, not only the
                // rows the file will recreate.
                if (deleteExisting)
                {
                    RemoveExistingReferenceRows();
                }
                foreach (ReferenceRowsConfigFileReferenceRow referenceRow in configFile.ReferenceRow)
                {
                    ImportRow(referenceRow, overwrite);
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        private void RemoveExistingReferenceRows()
        {
            foreach (FeatureClass featureClass in connection.FeatureClasses)
            {
                foreach (ReferenceRow referenceRow in connection.ReferenceRows[featureClass])
                {
                    referenceRow.Delete();
                }
            }
            logger.Info(Resources.ReferenceRowsMessageAllDeleted);
        }

        /// <summary>
        /// With overwrite the existing row is deleted and then created anew, not updated in place.
        /// A row that matches but is not overwritten is only logged; one that cannot be created is
        /// logged by CreateInMap alone.
        /// </summary>
        private void ImportRow(ReferenceRowsConfigFileReferenceRow referenceRow, bool overwrite)
        {
            // Existence is tested first, so the overwrite flag only matters for rows already
            // present; a row not yet in the map is created whatever overwrite says.
            if (referenceRow.ExistingInMap(connection))
            {
                if (overwrite)
                {
                    referenceRow.DeleteIfExistingInMap(connection);
                    if (referenceRow.CreateInMap(connection, logger))
                    {
                        logger.Info(string.Format(Resources.ReferenceRowsMessageOverwriten, referenceRow.Name, referenceRow.FeatureClassName));
                    }
                }
                else
                {
                    logger.Info(string.Format(Resources.ReferenceRowsMessageNotOverwriten, referenceRow.Name, referenceRow.FeatureClassName));
                }
            }
            else
            {
                if (referenceRow.CreateInMap(connection, logger))
                {
                    logger.Info(string.Format(Resources.ReferenceRowsMessageImported, referenceRow.Name, referenceRow.FeatureClassName));
                }
            }
        }

        /// <summary>
        /// Checks every module instead of stopping at the first miss, so one error lists all
        /// missing codes: for file modules A, B and C with B and C absent, the message gets "B, C"
        /// and the result is false. An empty module array gives true.
        /// </summary>
        private bool AreModulesAvailable(ReferenceRowsConfigFileModule[] modules)
        {
            bool ok = true;
            string moduleString = string.Empty;
            foreach (ReferenceRowsConfigFileModule module in modules)
            {
                // A module counts as available only if its value, wrapped as a DMCodeNumber, is a
                // key of the connection's data model codes.
                if (!connection.DataModelCodes.ContainsKey(new DMCodeNumber(module.Value)))
                {
                    ok = false;
                    if (string.IsNullOrEmpty(moduleString))
                    {
                        moduleString = module.Value;
                    }
                    else
                    {
                        moduleString += $", {module.Value}";
                    }
                }
            }
            if (!ok)
            {
                logger.Error(string.Format(Resources.ReferenceRowsMessageModulesMissing, moduleString));
            }
            return ok;
        }

        /// <summary>
        /// Every data model code of the connection is written as a module, which Import later
        /// requires on the target connection. Rows are gathered per feature class, and a row is
        /// kept when it is public or when publicOnly is false.
        /// </summary>
        private ReferenceRowsConfigFile CreateReferenceRowsConfigFile(bool publicOnly)
        {
            ReferenceRowsConfigFile configFile = new ReferenceRowsConfigFile();
            List<ReferenceRowsConfigFileModule> modules = new List<ReferenceRowsConfigFileModule>();
            foreach (DMCode item in connection.DataModelCodes)
            {
                modules.Add(new ReferenceRowsConfigFileModule(item.DataModelCode));
            }
            configFile.Modules = modules.ToArray();

            List<ReferenceRowsConfigFileReferenceRow> referenceRows = new List<ReferenceRowsConfigFileReferenceRow>();
            foreach (FeatureClass featureClass in connection.FeatureClasses)
            {
                foreach (ReferenceRow referenceRow in connection.ReferenceRows[featureClass])
                {
                    if (referenceRow.IsPublic || !publicOnly)
                    {
                        referenceRows.Add(new ReferenceRowsConfigFileReferenceRow(referenceRow));
                    }
                }
            }
            configFile.ReferenceRow = referenceRows.ToArray();
            return configFile;
        }
    }
}
