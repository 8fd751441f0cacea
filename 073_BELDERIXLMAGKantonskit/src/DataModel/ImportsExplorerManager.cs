/*
 * Loads the explorer manager configuration from a fixed .emc file into the connected document, on
 * Oracle databases only. The folder comes from the module's registry helper. The file is read into
 * an EmcController and imported in override-all mode, and the outcome is reported as an update
 * message. A missing file and any other failure inside the try block are caught here and turned
 * into an info message plus a log entry.
 */
using System;
using System.IO;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.API.ExplorerManager;
using log4net;
using BELDERIX.LM.AG.Kantonskit.Properties;
using static BELDERIX.IM.API.ExplorerManager.EmcEnum;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    /// <summary>
    /// Imports the explorerdisplay.
    /// </summary>
    internal static class ImportsExplorerManager
    {
        private const string FILENAME = "LMAG_ExplorerManager.emc";

        /// <summary>
        /// Imports the .emc file. 
        /// </summary>
        /// <param name="updateHelper"> Update helper passed from Update(). </param>
        internal static void Import(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }



            // Any other database type returns here, without a message or a log entry.
            if (updateHelper.Connection.Identifier.DatabaseType != "Oracle")
            {
                return;
            }
            ILog logger = LogManager.GetLogger(updateHelper.GetType());

            try
            {
                DataModelRegHelper registry = new DataModelRegHelper(Resources.genModulNameRegistry);

                if (!registry.IsInit)
                {
                    // This exception, like any other except FileNotFoundException, ends up in the
                    // general catch below.
                    throw new ArgumentNullException(nameof(DataModelRegHelper));
                }

                // The file name is fixed; only the folder comes from the registry helper.
                string pathregistry = Path.Combine(registry.GetExplorerManagerPath(), FILENAME);

                if (!File.Exists(pathregistry))
                {
                    throw new FileNotFoundException();
                }

                EmcController emcController = new EmcController(updateHelper.TBConnection); //creates reference to  ExplorerManagerController class
                emcController.ReadEmc(pathregistry);

                // IsInit is checked after ReadEmc, so a file that could not be read leaves the
                // controller uninitialised. That case is reported through the general catch.
                if (!emcController.IsInit)
                {
                    throw new ArgumentNullException(nameof(EmcController));
                }

                // A false result is reported as an error message but, unlike an exception, is not
                // logged.
                if (emcController.ImportEmc(ImportType.OverrideAll))
                {
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
                        Resources.ImportsExplorerManagerInfoMessageSuccess);
                }

                else
                {
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error,
                        Resources.ImportsExplorerManagerInfoMessageFailed);
                }

            }

            catch (FileNotFoundException)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
                    Resources.ImportsExplorerManagerInfoConfigurationCannotBeFound);
                logger.ErrorFormat(Resources.norlavan09001msg, updateHelper.TBConnection.DocumentName);
            }

            catch
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
                    Resources.ImportsExplorerManagerInfoMessageProblemOccured);
                logger.ErrorFormat(Resources.norlavan09002msg, updateHelper.TBConnection.DocumentName, Resources.ImportsExplorerManagerErrorExtension);
            }
        }
    }
}
