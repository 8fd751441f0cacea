/*
 * Imports dialog definitions from a fixed XML file into the target database during a migration.
 * Import reads the forms folder from registry-based settings, checks that the file exists there
 * and passes folder and file name to ImportDialogDefinition. Failures inside the import are not
 * rethrown. Each one is reported as an error message through the update helper and written to the
 * log.
 */
using System;
using System.IO;
using System.Resources;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API;
using BELDERIX.IM.API.DataModel;
using log4net;


namespace BELDERIX.IM.DWG.Export.Configuration.DataModel
{
    /// <summary>
    /// Klasse importiert die Formulare in die Datenbasis.
    /// </summary>
    internal static class ImportsForms
    {
        /// <summary>
        /// Konstante Dateiname.
        /// </summary>
        private const string FILENAME = "BT_DWG_Export_Forms.xml";

        /// <summary>
        /// Importiert die Formulare in die Zieldatenbasis.
        /// </summary>
        /// <param name="updateHelper">Hilfsklasse für die Migration</param>
        internal static void Import(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");

            ILog hlp = LogManager.GetLogger(updateHelper.GetType());
            string info;

            try
            {
                // Settings are looked up under the module name from the resources. A helper that
                // fails to initialise is treated as a failure and is handled by the general catch
                // below.
                DataModelRegHelper regHelper = new DataModelRegHelper(Properties.Resources.genModulNameRegistry);
                if (!regHelper.IsInit)
                    throw new ArgumentNullException("DataModelRegHelper");

                //Pfad zu den Formularen
                string formPath = regHelper.GetFormsPath();
                string filePath = Path.Combine(formPath, FILENAME);
                // A missing file is thrown here so that it gets its own message instead of the
                // general one.
                if (!File.Exists(filePath))
                    throw new FileNotFoundException();

                Extensions.ImportDialogDefinition(updateHelper, formPath, FILENAME, false);

            }
            catch (FileNotFoundException)
            {
                info = "Datei mit den Formularen (*.xml) konnte nicht gefunden werden!";
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, info);
                hlp.ErrorFormat(Properties.Resources.norlavan09003msg, updateHelper.TBConnection.DocumentName);

            }
            catch
            {
                info = "Problem bei der Konfiguration der Formulare aufgetretten.";
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, info);
                hlp.ErrorFormat(Properties.Resources.norlavan09002msg, updateHelper.TBConnection.DocumentName, "der Formulare");
            }
        }
    }
}
