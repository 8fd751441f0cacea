/*
 * Imports the explorer manager configuration file of the WA data model into Oracle documents
 * during a structure update, adding only entries that do not exist yet. The folder comes from a
 * registry helper keyed by the module name, and EmcController reads and then imports the file.
 * Outcomes are reported as update info messages. A missing file or any other exception is turned
 * into an Attention message and a log entry rather than thrown, so the update goes on.
 */
using System;
using System.IO;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.API.ExplorerManager;
using BELDERIX.IM.CH.Water.Properties;
using log4net;

namespace BELDERIX.IM.CH.Water.DataModel
{
    /// <summary>
    /// Imports the explorer manager configuration of the WA data model.
    /// </summary>
    internal static class ImportExplorerManager
    {
        /// <summary>
        /// File name joined to the explorer manager folder read from the registry.
        /// </summary>
        private const string FILENAME = "WA_ExplorerManager.emc";

        /// <summary>
        /// Imports the explorer manager configuration.
        /// </summary>
        /// <param name="updateHelper">The update helper.</param>
        internal static void Import(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // Other database types return at once, with no message and no log entry.
            if (!"Oracle".Equals(updateHelper.Connection.Identifier.DatabaseType))
            {
                return;
            }

            ILog log = LogManager.GetLogger(updateHelper.GetType());
            try
            {
                // If the registry helper cannot initialize, the throw below is caught by the
                // general catch and reported as a general problem, not as a missing file.
                DataModelRegHelper dataModelRegHelper = new DataModelRegHelper(Resources.genModulNameRegistry);

                if (!dataModelRegHelper.IsInit)
                    throw new ArgumentNullException("DataModelRegHelper");

                var pathEmcFile = Path.Combine(dataModelRegHelper.GetExplorerManagerPath(), FILENAME);
                
                // This throw is made so that the first catch reports a missing configuration
                // separately from other failures.
                if (!File.Exists(pathEmcFile))
                    throw new FileNotFoundException();

                EmcController emcController = new EmcController(updateHelper.TBConnection);
                emcController.ReadEmc(pathEmcFile);

                // Initialization is checked only after ReadEmc, because reading the file is what
                // sets up the controller.
                if (!emcController.IsInit)
                    throw new ArgumentNullException("EmcController");

                // CreateOnlyNew leaves existing entries untouched, and a false result is reported
                // as an Error message instead of raising an exception.
                if (emcController.ImportEmc(EmcEnum.ImportType.CreateOnlyNew))
                {
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Attention, Resources.ImportsExplorerManagerInfoMessageSuccess);
                }
                else
                {
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Resources.ImportsExplorerManagerInfoMessageFailed);
                }
            }
            catch (FileNotFoundException)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Attention, Resources.ImportsExplorerManagerInfoConfigurationCannotBeFound);
                log.ErrorFormat(Resources.norlavan09001msg, updateHelper.TBConnection.DocumentName);
            }
            catch
            {
                // Any other exception, including the failed initialization checks above, ends up
                // here, and the document name is logged with it.
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Attention, Resources.ImportsExplorerManagerInfoMessageProblemOccured);
                log.ErrorFormat(Resources.norlavan09002msg, updateHelper.TBConnection.DocumentName, Resources.ImportsExplorerManagerErrorExtension);
            }
        }
    }
}
