/*
 * Wraps one open document for the multi-config import. It supplies a display name with the
 * document's data model codes and applies imports of forms, reports, Interlis configurations, data
 * checks and reference rows to that document's connection. Each Import method returns true for an
 * empty list, keeps going after a failed file, logs each file and returns false if any file
 * failed. LoadDmCodes must finish before NameWithDmCode shows codes; until then DmCodes is null
 * and only the name is returned.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Collections.Generic;
using log4net;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Report;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.Controller;
using BELDERIX.IM.CH.Interlis2.Configuration;

namespace BELDERIX.IM.DORVIVIO.BOXtools.MultiConfigImport
{
    internal sealed class MapProject
    {
        private Document document;
        private ILog logger;

        internal string Name { get; private set; }

        /// <summary>
        /// Pads the name to five tab stops before the codes, e.g. codes "A" and "B" give the padded
        /// name followed by "A | B"; after a load that found no codes, the padded name is returned
        /// with nothing after it.
        /// </summary>
        public string NameWithDmCode
        {
            get
            {
                if (DmCodes != null)
                {
                    var dmcode = string.Join(" | ", DmCodes);
                    return SetFixedStringWidth(Name, 5) + dmcode;
                }

                return Name;
            }

            private set { }
        }

        internal List<string> DmCodes { get; private set; }

        internal bool Checked { get; set; }

        internal string WorkspaceName { get; private set; }

        internal MapProject(Document document, string workspaceName, ILog logger)
        {
            this.document = document;
            this.logger = logger;
            WorkspaceName = workspaceName;
            Init();
        }

        private void Init()
        {
            Name = document.Name;
            Checked = false;
        }

        internal async Task LoadDmCodes()
        {
            // Set before the try, so DmCodes is never null after this call, even when reading the
            // versions fails part way.
            DmCodes = new List<string>();
            try
            {
                // Versions are read on a thread-pool thread; the loop below runs after the await.
                var versions = await Task.Run(() => document.TBConnection.Versions);
                foreach (var version in versions)
                {
                    var dmCode = version.DataModelCode?.ToString(); //needs to be casted to string as it is an object.
                    if (!string.IsNullOrEmpty(dmCode))
                    {
                        DmCodes.Add(dmCode);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, not only missing rights, shows this message and logs the exception
                // text; codes gathered before the failure are kept.
                System.Windows.MessageBox.Show(Resources.InvalidSystemUser);
                logger.Error(ex.Message);
            }

        }

        internal bool ImportForms(List<string> formFileNames)
        {
            if (formFileNames.Count == 0)
            {
                return true;
            }

            // One DialogManager serves all form files of this call.
            var formsDialogManager = new DialogManager(document.TBConnection.GetDocument());
            var success = true;
            foreach (var form in formFileNames)
            {
                try
                {
                    formsDialogManager.ImportDialog(form);
                    logger.Info(string.Format(Resources.MultiConfigImport_FormsImportSuccess, form, Name));
                }
                catch
                {
                    logger.Error(string.Format(Resources.MultiConfigImport_FormsImportError, form, Name));
                    success = false;
                    continue;
                }
            }
            return success;
        }

        internal bool ImportReports(List<string> reportFileNames, bool overrideReports)
        {
            if (reportFileNames.Count == 0)
            {
                return true;
            }

            // The report list is fetched once, so the removals and additions below all act on this
            // one list.
            var reportsList = new ReportEngineSimple(document.TBConnection).Reports();
            var success = true;
            foreach (var report in reportFileNames)
            {
                string reportName = string.Empty;
                // GetXmlNodeValue gives null when the file cannot be read and empty when the NAME
                // node is missing; both skip the file as a failure.
                reportName = XmlFilesHelper.GetXmlNodeValue(report, "TB_RPT_REPORT", "NAME");
                if (string.IsNullOrEmpty(reportName))
                {
                    logger.Warn(string.Format(Resources.MultiConfigImport_ReportNameMissing, report));
                    success = false;
                    continue;
                }
                // With overrideReports, an existing report whose name matches the NAME value
                // without extension is removed first; without it the file is still added, and any
                // exception from Add counts as a failure.
                if (overrideReports && reportsList.Contains(Path.GetFileNameWithoutExtension(reportName)))
                {
                    reportsList.Remove(Path.GetFileNameWithoutExtension(reportName));
                    logger.Info(string.Format(Resources.MultiConfigImport_ReportDeleted, reportName, Name));
                }
                try
                {
                    reportsList.Add(report);
                    logger.Info(string.Format(Resources.MultiConfigImport_ReportImportSuccess, reportName, Path.GetFileName(report), Name));
                }
                catch
                {
                    logger.Error(string.Format(Resources.MultiConfigImport_ReportImportError, reportName, Path.GetFileName(report), Name));
                    success = false;
                    continue;
                }

            }
            return success;
        }

        internal bool ImportInterlisConfigurations(List<string> interlisConfigurations)
        {
            if (interlisConfigurations.Count == 0)
            {
                return true;
            }

            var success = true;
            // Always true, so each configuration is imported with clearSpace set.
            var clearSpace = true;
            foreach (var config in interlisConfigurations)
            {
                var exportConfig = new ExportConfig(document.TBConnection.GetDocument());
                string errorMessage = string.Empty;
                // Success needs both a true result and an empty error message; a new ExportConfig
                // is made for each file.
                if (exportConfig.Import(config, clearSpace, ref errorMessage) && string.IsNullOrEmpty(errorMessage))
                {
                    logger.Info(string.Format(Resources.MultiConfigImport_Ili2ImportSuccess, Path.GetFileName(config), Name));
                }
                else
                {
                    logger.Error(string.Format(Resources.MultiConfigImport_Ili2ImportError, Path.GetFileName(config), Name));
                    success = false;
                    continue;
                }
            }
            return success;
        }

        internal bool ImportDataCheckers(List<string> dataCheckers, bool removeExisting)
        {
            if (dataCheckers.Count == 0)
            {
                return true;
            }

            var success = true;
            var dataCheckHelper = new DataCheckHelper(document.TBConnection, logger);

            if (removeExisting)
            {
                // Clears all data checks of the document once, before any file is read.
                dataCheckHelper.RemoveExistingDataChecks();
            }

            foreach (var checker in dataCheckers)
            {
                try
                {
                    // The import is called before &&, so every file is imported even after an
                    // earlier failure.
                    success = dataCheckHelper.ImportDataCheckFromFile(checker) && success;
                }
                catch
                {
                    logger.Error(string.Format(Resources.MultiConfigImport_DataCheckImportError, Path.GetFileName(checker), Name));
                    success = false;
                    continue;
                }
            }
            return success;
        }

        internal bool ImportReferenceRows(List<string> referenceRowsFiles, bool removeExistingReferenceRows)
        {
            if (referenceRowsFiles.Count == 0)
            {
                return true;
            }

            var success = true;
            var clearSpace = true;
            foreach (var file in referenceRowsFiles)
            {
                var referenceRowsController = new ReferenceRowsController(document.TBConnection, logger);
                // removeExistingReferenceRows stays true after a failed file, so the next file
                // still removes the existing rows.
                if (referenceRowsController.Import(file, clearSpace, removeExistingReferenceRows))
                {
                    logger.Info(string.Format(Resources.MultiConfigImport_ReferenceRowsImportSuccess, Path.GetFileName(file), Name));
                    removeExistingReferenceRows = false; //only the first file removes all existing reference rows
                }
                else
                {
                    logger.Error(string.Format(Resources.MultiConfigImport_ReferenceRowsImportError, Path.GetFileName(file), Name));
                    success = false;
                    continue;
                }
            }
            return success;
        }

        private string SetFixedStringWidth(string text, int totalLengthInTabs)
        {
            var font = System.Drawing.SystemFonts.DefaultFont;
            // Example: with the 43 px tab width used below, five tabs span 215 px; a 100 px name
            // gets (215 - 100) / 43 = 2 tabs by integer division, and a name wider than 215 px
            // gets none.
            int widthInPx = text.WidthInPixel(font);
            int tabWidth = 43;

            var fillingTabCount = (totalLengthInTabs * tabWidth - widthInPx) / tabWidth;

            var builder = new StringBuilder();
            builder.Append(text);

            for (int i = 0; i < fillingTabCount; i++)
            {
                builder.Append('\t');
            }

            return builder.ToString();
        }

    }
}
