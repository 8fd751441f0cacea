/*
 * Imports the explorer manager configuration file into the database, for Oracle connections only.
 * The install folder comes from a registry helper. The file is read by an EmcController on the
 * topology connection and then imported in update mode. Success and failure are both reported
 * through the update helper. A missing file and any other exception are also logged together with
 * the document name.
 */
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.API.ExplorerManager;
using log4net;
using System;
using System.IO;

namespace BELDERIX.LM.SG.Kantonskit.DataModel
{
    /// <summary>
    /// Stellt die Funktion der Erstellung der Explorer-Manager-
    /// Konfiguration zur Verfügung.
    /// </summary>
    internal static class ImportsExplorerManager
    {
        #region Private Consts

        private const string FILENAME = "LMSG_ExplorerManager.emc";

        #endregion Private Consts

        #region Internal Methods

        /// <summary>
        /// Erstellt bzw. aktualisiert die die Explorer-Manager-Konfiguration
        /// in der Datenbank, wenn eine Oracle-Datenbank ermittelt wird.
        /// </summary>
        internal static void Import(DocumentStructure updateHelper)
        {
            // A null helper throws before the try block, so it reaches the caller instead of
            // becoming a message.
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }
            else
            {
                // Any other database type returns at once, with no message and no log entry.
                if (updateHelper.Connection.Identifier.DatabaseType != "Oracle")
                    return;
            }

            ILog logger = LogManager.GetLogger(updateHelper.GetType());

            try
            {
                // Ermittlung des Installationspfads über die
                // BeldeRix-Registrierung
                DataModelRegHelper dmRegHelper = new DataModelRegHelper(Properties.Resources.genModulNameRegistry);

                // This exception is caught by the general handler further down and reported as a
                // problem, not as a missing file.
                if (!dmRegHelper.IsInit)
                {
                    throw new ArgumentNullException("DataModelRegHelper");
                }

                // Voller Dateipfad
                string filePath = Path.Combine(dmRegHelper.GetExplorerManagerPath(), FILENAME);

                // A missing file is raised as FileNotFoundException so that the first catch can
                // report it with its own message.
                if (!File.Exists(filePath))
                {
                    throw new FileNotFoundException();
                }

                // Verzeichnis- und Layereinträge importieren (BELDERIX API)
                EmcController emcController = new EmcController(updateHelper.TBConnection);
                emcController.ReadEmc(filePath);

                // This check runs after ReadEmc, so a file that leaves the controller
                // uninitialised ends in the general handler.
                if (!emcController.IsInit)
                {
                    throw new ArgumentNullException("EmcController");
                }

                // Aktualisierung aller Layereinträge (kein selektiver Import)
                if (emcController.ImportEmc(EmcEnum.ImportType.Update))
                {
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info, Properties.Resources.ImportsExplorerManagerInfoMessageSuccess);
                }
                else
                {
                    // A false result from ImportEmc is reported as an Error. The two catch blocks
                    // report their cases only as Info.
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Properties.Resources.ImportsExplorerManagerInfoMessageFailed);
                }
            }
            catch (FileNotFoundException)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info, Properties.Resources.ImportsExplorerManagerInfoConfigurationCannotBeFound);
                logger.ErrorFormat(Properties.Resources.norlavan09001msg, updateHelper.TBConnection.DocumentName);
            }
            catch (Exception)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info, Properties.Resources.ImportsExplorerManagerInfoMessageProblemOccured);
                logger.ErrorFormat(Properties.Resources.norlavan09002msg, updateHelper.TBConnection.DocumentName, Properties.Resources.ImportsExplorerManagerErrorExtension);
            }
        }

        #endregion Internal Methods
    }
}
