using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Map.IM.Forms.Report;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;
using log4net;
using BELDERIX.LM.AG.Kantonskit.Properties;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    /// <summary>
    /// Imports the created reports.
    /// </summary>
    internal static class ImportsReports
    {
        /// <summary>
        /// The key is the report name inside the document and the value is the file name in the
        /// report folder. Most names match their file, but the technical-Verschnitt entry uses
        /// underscores while its file uses spaces.
        /// </summary>
        private static Dictionary<string, string> reportList = new Dictionary<string, string>()
        {
            {"Flächenverzeichnis", "Flächenverzeichnis.xml"},
            {"Grenzpunktliste", "Grenzpunktliste.xml"},
            {"Grundstückbeschrieb_pendent", "Grundstückbeschrieb_pendent.xml"},
            {"Grundstückbeschrieb_rechtskräftig", "Grundstückbeschrieb_rechtskräftig.xml"},
            {"Koordinatenliste Mutation", "Koordinatenliste Mutation.xml"},
            {"Koordinatenliste_HFP", "Koordinatenliste_HFP.xml"},
            {"Koordinatenliste_LFP", "Koordinatenliste_LFP.xml"},
            {"Mutation_technischer_Verschnitt", "Mutation technischer Verschnitt.xml"},
            {"Parzellendefinition", "Parzellendefinition.xml"},
            {"Statistik Bodenbedeckung", "Statistik Bodenbedeckung.xml"}
        };

        /// <summary>
        /// Imports  the reports of the reportlist.
        /// </summary>
        /// <param name="updateHelper"> Update helper passed from Update(). </param>
        internal static void Import(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // Reports are imported only on Oracle. Other database types return without a message.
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
                    throw new ArgumentNullException(nameof(DataModelRegHelper));
                }

                string pathreports = registry.GetReportPath();

                if (!Directory.Exists(pathreports))
                {
                    throw new DirectoryNotFoundException();
                }

                Reports reports = new ReportEngineSimple(updateHelper.Connection).Reports(); //creates a reference to the reportengine
                foreach (KeyValuePair<string, string> entry in reportList)
                {
                    // An existing report is removed only when its file is found. If the file is
                    // missing, the existing report is kept.
                    if (reports.Contains(entry.Key) && File.Exists(pathreports + entry.Value)) //check if the  reports has a specified report
                    {
                        reports.Remove(entry.Key); //remove the report from the referenced reports
                    }

                    // The path is joined by plain string concatenation, so the report path must
                    // end with a directory separator for the file to be found.
                    if (File.Exists(pathreports + entry.Value)) //get the specified report file from the assigned folder.
                    {
                        reports.Add(pathreports + entry.Value); //if the specified report is found it is added to the reports
                        updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
                            $"Bericht {entry.Value} erfolgreich eingelesen/aktualisiert."
                        );
                    }
                    else
                    {
                        updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
                            $"Die Datei für den Bericht {entry.Key} wurde nicht gefunden."
                        );
                        // Each missing file logs the same document-level message, so the log does
                        // not say which report was missing.
                        logger.ErrorFormat(
                            Resources.norlavan09005msg,
                            updateHelper.TBConnection.DocumentName
                        );
                    }
                }
            }

            catch (DirectoryNotFoundException)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
                    "Pfad mit den Berichten (*.xml) konnte nicht gefunden werden!");
                logger.ErrorFormat(Resources.norlavan09004msg, updateHelper.TBConnection.DocumentName);
            }

            catch
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
                    "Problem bei der Konfiguration der Berichte aufgetretten.");
                logger.ErrorFormat(Resources.norlavan09002msg, updateHelper.TBConnection.DocumentName, "der Berichte");
            }
        }
    }
}
