/*
 * Imports the electric Explorer Manager configuration file EL_ExplorerManager.emc into the
 * document, for Oracle connections only. The folder holding the file comes from a registry helper
 * keyed by the module name resource. The file is read into an EmcController and imported with
 * ImportType.All. Outcomes go to the update message channel, and the two failure kinds are also
 * logged through log4net together with the document name.
 */
using System;
using System.IO;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.API.ExplorerManager;
using Autodesk.Map.IM.Update;
using log4net;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    internal static class ImportsExplorerManager
    {
        private const string FILENAME = "EL_ExplorerManager.emc";

        internal static void Import(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // Any database type other than the exact string "Oracle" returns without sending a
            // message.
            if (updateHelper.Connection.Identifier.DatabaseType != "Oracle")
            {
                return;
            }

            var log = LogManager.GetLogger(updateHelper.GetType());

            try
            {
                var registry = new DataModelRegHelper(Resources.genModulNameRegistry);

                // Exceptions thrown inside this try block are only a way to reach the catch blocks
                // below and never leave the method.
                if (!registry.IsInit)
                {
                    throw new ArgumentNullException(nameof(DataModelRegHelper));
                }

                var fileEmc = Path.Combine(registry.GetExplorerManagerPath(), FILENAME);

                // A missing file takes the FileNotFoundException branch, which logs with the
                // norlavan09001msg format. Any other failure, including an uninitialised registry
                // helper or EmcController, takes the general branch.
                if (!File.Exists(fileEmc))
                {
                    throw new FileNotFoundException();
                }

                var emc = new EmcController(updateHelper.TBConnection);
                emc.ReadEmc(fileEmc);

                if (!emc.IsInit)
                {
                    throw new ArgumentNullException(nameof(EmcController));
                }

                // The import result chooses between the success message and the failure message; a
                // false result is not logged.
                if (emc.ImportEmc(EmcEnum.ImportType.All))
                {
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, Resources.ImportsExplorerManagerInfoMessageSuccess);
                }
                else
                {
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Resources.ImportsExplorerManagerInfoMessageFailed);
                }
            }
            catch (FileNotFoundException)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, Resources.ImportsExplorerManagerInfoConfigurationCannotBeFound);
                log.ErrorFormat(Resources.norlavan09001msg, updateHelper.TBConnection.DocumentName);
            }
            catch
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, Resources.ImportsExplorerManagerInfoMessageProblemOccured);
                log.ErrorFormat(Resources.norlavan09002msg, updateHelper.TBConnection.DocumentName, Resources.ImportsExplorerManagerErrorExtension);
            }
        }
    }
}
