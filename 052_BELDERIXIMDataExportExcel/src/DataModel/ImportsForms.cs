/*
 * Imports the module's form definitions from an XML file into the document being updated. The file
 * is read from the forms path registered for the module, and the data model plug-in runs this as
 * its version 1.0.1 update step. A null helper throws to the caller. A missing registry setup, a
 * missing file or a failed import is reported as an update error message plus a log entry, and the
 * method then returns normally.
 */
using System;
using System.Windows.Forms;
using log4net;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Forms;
using System.IO;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.Data.Export.Excel.Properties;

namespace BELDERIX.IM.Data.Export.Excel.DataModel
{
    internal static class ImportsForms
    {

        private const string FILENAME = @"BT_OI_Excel_Forms.xml";

        /// <summary>
        /// Importiert Datenmodell- und Benutzereinstellungen in die Datenbank
        /// </summary>
        /// <param name="updateHelper">Der UpdateHelper, der das Update ausführt</param>
        internal static void Import(DocumentStructure updateHelper)
        {
            // log4net-Logger
            ILog currentLogger;

            // This check sits before the try block, so its exception reaches the caller instead of
            // the handlers below.
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            currentLogger = LogManager.GetLogger(updateHelper.GetType());

            try
            {
                // DataModelRegHelper für das Modul
                DataModelRegHelper dataModelReg = new DataModelRegHelper(Resources.genModulNameRegistry);

                if (!dataModelReg.IsInit)
                {
                    // Caught by the general handler below and reported as a problem configuring
                    // the forms.
                    throw new ArgumentNullException(nameof(DataModelRegHelper));
                }

                // holt den Formulare-Default-Pfad
                string formsPath = dataModelReg.GetFormsPath();

                // prüfen ob Datei vorhanden -> ansonsten wird eine FileNotFoundException geworfen
                if (!File.Exists(Path.Combine(formsPath, FILENAME)))
                {
                    // Handled by the file-not-found handler below, which reports the missing forms
                    // file.
                    throw new FileNotFoundException();
                }

                // Das Dialog-Datenmodell importieren
                Extensions.ImportDialogDefinition(updateHelper, formsPath, FILENAME, false);
            }
            catch (FileNotFoundException)
            {
                // Fehlermeldung; die Formulardatei ist nicht vorhanden!
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, "Datei mit den Formularen (*.xml) konnte nicht gefunden werden!");

                currentLogger.ErrorFormat(Resources.norlavan09003msg, updateHelper.TBConnection.DocumentName);
            }
            catch
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, "Problem bei der Konfiguration der Formulare aufgetreten.");

                currentLogger.ErrorFormat(Resources.norlavan09002msg, updateHelper.TBConnection.DocumentName, "der Formulare");
            }
        }

    }
}
