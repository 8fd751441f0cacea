/*
 * Imports the form definitions from a fixed XML file into the document, on Oracle databases only.
 * The folder comes from the module's registry helper. The file is checked for existence before
 * Extensions.ImportDialogDefinition receives the folder and file name as separate arguments. A
 * missing file and any other failure inside the try block are caught and reported as an info
 * message plus a log entry.
 */
using System;
using System.IO;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;
using log4net;
using BELDERIX.LM.AG.Kantonskit.Properties;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    /// <summary>
    /// Imports the forms.
    /// </summary>
    internal static class ImportsForms
    {
        private const string FILENAME = "LMAG_Forms.xml";

        /// <summary>
        /// Imports the *.xml file.
        /// </summary>
        /// <param name="updateHelper"> Update helper passed from Update(). </param>
        internal static void Import(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }
            // Any other database type skips the import without a message or a log entry.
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
                    // Like a missing file, this ends the import, but it is reported through the
                    // general catch instead of the file-not-found one.
                    throw new ArgumentNullException(nameof(DataModelRegHelper));
                }
                string pathformsdemo = registry.GetFormsPath();

                if (!File.Exists(Path.Combine(pathformsdemo, FILENAME)))
                {
                    throw new FileNotFoundException();
                }

                // Any exception raised by the import call also lands in the general catch below.
                Extensions.ImportDialogDefinition(updateHelper, pathformsdemo, FILENAME, false); //Import dialog Definition
            }

            catch (FileNotFoundException)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
                    "Datei mit den Formularen (*.xml) konnte nicht gefunden werden!");
                logger.ErrorFormat(Resources.norlavan09003msg, updateHelper.TBConnection.DocumentName);
            }
            catch
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
                    "Problem bei der Konfiguration der Formulare aufgetretten.");
                logger.ErrorFormat(Resources.norlavan09002msg, updateHelper.TBConnection.DocumentName, "der Formulare");
            }
        }
    }
}
