/*
 * Imports an explorer-manager configuration file into the database behind the update helper, and
 * does so only on Oracle connections. The folder comes from the module's registry helper and is
 * joined with FILENAME. EmcController then reads that file and runs a complete import. The outcome
 * is sent back as update info messages. Failures are caught and turned into a warning message plus
 * a log entry, so they do not stop the rest of the update; only a null helper escapes as an
 * exception.
 */
using System;
using System.IO;
using log4net;
using BELDERIX.IM.CH.Wastewater.Properties;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.API.ExplorerManager;
using global::Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    /// <summary>
    /// Import ExplorerManager on a database
    /// </summary>
    static class ImportsExplorerManager
    {
        private const string FILENAME = "WW_ExplorerManager.emc";

        /// <summary>
        /// Main function: Import ExplorerManager on a database
        /// </summary>
        /// <param name="updateHelper">updateHelper</param>
        internal static void Import(DocumentStructure updateHelper)
        {
            // This check sits outside the try block, so a null helper is thrown to the caller
            // instead of being reported as a warning.
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");

            // Any other database type returns here without a message or a log entry, so nothing is
            // imported for it.
            if (updateHelper.Connection.Identifier.DatabaseType != "Oracle")
                return;

            // The logger is named after the runtime type of the helper that was passed in, not
            // after this class.
            ILog m_log = LogManager.GetLogger(updateHelper.GetType());
            try
            {
                DataModelRegHelper dataModelRegHelper = new DataModelRegHelper(Resources.genModulNameRegistry);
                // An uninitialised registry helper throws here, and the generic catch below turns
                // that into the "problem occurred" warning.
                if (!dataModelRegHelper.IsInit)
                    throw new ArgumentNullException("DataModelRegHelper");

                string paramPath = Path.Combine(dataModelRegHelper.GetExplorerManagerPath(), FILENAME);
                // A missing file gets its own catch branch and message, which is separate from the
                // generic failure path.
                if (!File.Exists(paramPath))
                    throw new FileNotFoundException();

                EmcController emcController = new EmcController(updateHelper.TBConnection);
                // ReadEmc has to run before IsInit is checked, because IsInit reports the state
                // that ReadEmc leaves behind.
                emcController.ReadEmc(paramPath);
                if (!emcController.IsInit)
                    throw new ArgumentNullException("EmcController");

                // ImportEmc reports success as a boolean. True sends the success text at Warning
                // level, and false sends the failure text at Error level.
                if (emcController.ImportEmc(EmcEnum.ImportType.Complete))
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, Resources.ImportsExplorerManagerInfoMessageSuccess);
                else
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Resources.ImportsExplorerManagerInfoMessageFailed);
            }
            catch (FileNotFoundException)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, Resources.ImportsExplorerManagerInfoConfigurationCannotBeFound);
                // The log entry carries the document name, so a failure can be traced to its
                // database document.
                m_log.ErrorFormat(Resources.norlavan09001msg, updateHelper.TBConnection.DocumentName);
            }
            catch
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, Resources.ImportsExplorerManagerInfoMessageProblemOccured);
                // This catch-all also handles the exceptions thrown above for uninitialised
                // helpers.
                m_log.ErrorFormat(Resources.norlavan09002msg, updateHelper.TBConnection.DocumentName, Resources.ImportsExplorerManagerErrorExtension);
            }
        }
    }
}
