/*
 * Exports the user settings overview as an HTML file. Write asks for a target path through a save
 * dialog and fills the report template from the resources with placeholder replacements. It then
 * writes the result and reports success, abort or failure through the informUser callback. The
 * replacements carry the report title, a CSS class value and the [CONTENT] block. CreateTables
 * renders that block from three information tables: general information, the repository list and
 * the settings list from the controller.
 */
using BELDERIX.API.Core.HtmlCreator;
using BELDERIX.IM.DORVIVIO.BOXtools.DataExporter;
using BELDERIX.IM.DORVIVIO.BOXtools.Functions;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using Application = Autodesk.Map.IM.Forms.Application;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview
{
    class SettingsOverviewHTMLWriter
    {
        public void Write(UserSettingsOverviewController userSettingsOverviewController, Application application, Action<string> informUser)
        {
            try
            {
                var fileHelper = new FileSaveHelper(FileSaveType.HTML, "UserSettingReport");
                // A cancelled dialog is turned into a FileNotFoundException so it reaches the
                // abort branch; any other FileNotFoundException thrown in this block is reported
                // the same way. On success dir holds the chosen file path, not a folder.
                if (!fileHelper.SaveDialog(out string dir)) { throw new FileNotFoundException(); };
                var content = BELDERIX.API.Core.HtmlCreator.StringTemplateReplacer.Replace(Resources.reportTemplate, CreateReplacements(userSettingsOverviewController,application), RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture);

                // Encoding.UTF8 makes WriteAllText emit a byte order mark ahead of the content,
                // and an existing file at that path is overwritten.
                System.IO.File.WriteAllText(dir, content, Encoding.UTF8);

                informUser.Invoke(Resources.HtmlExportSuccess);
            }
            catch (FileNotFoundException)
            {
                informUser.Invoke(Resources.HtmlExportAborted);
            }
            catch (Exception)
            {
                // Every other failure, from building the tables to writing the file, is reported
                // only as failed; the exception itself is dropped.
                informUser.Invoke(Resources.HtmlExportFailed);
            }
        }

        private IEnumerable<KeyValuePair<string, string>> CreateReplacements(UserSettingsOverviewController userSettingsOverviewController, Application application)
        {
            var replacements = BelderixHtmlWriterReplacements.DefaultReplacements("Übersicht System-Einrichtung");
            // The placeholder receives a CSS class name rather than content, so what it hides or
            // shows is decided by the template.
            replacements.Add("[EMAILUSERINFORMATIONCLASS]", "emailInformationHidden");
            // The whole rendered table HTML goes into this one placeholder, so all tables are
            // built before the template replacement runs.
            replacements.Add("[CONTENT]", CreateTables(userSettingsOverviewController, application));
            return replacements;
        }
        private string CreateTables(UserSettingsOverviewController userSettingsOverviewController, Application application)
        {
            var writer = new BelderixHtmlWriter();
            return writer.Write(CreateInformationTables(userSettingsOverviewController, application));
        }

        /// <summary>
        /// Iterator: the tables and their rows are created only when the writer enumerates the
        /// sequence, in the fixed order general info, repositories, settings. Each header is an
        /// array holding one row of two cells, matching the two-cell data rows.
        /// </summary>
        private IEnumerable<InformationTable> CreateInformationTables(UserSettingsOverviewController userSettingsOverviewController, Application application)
        {
            var dataExportGeneralInfos = new DataExportGeneralInfos(application);
            yield return new InformationTable(
                Resources.HtmlExportTableGeneralInfo,
                new[] { new string[]{ Resources.HtmlExportTableGeneralInfoTH1, Resources.HtmlExportTableGeneralInfoTH2 }},
                dataExportGeneralInfos.GetInfosForHTML()
                );
            yield return new InformationTable(
                Resources.OptPageSettingsOverviewTableRepoInfoTitle,
                new[] {new string[] { Resources.OptPageSettingsOverviewTableRepoInfoTH1, Resources.OptPageSettingsOverviewTableRepoInfoTH2 } },
                CreateRowsFromList(userSettingsOverviewController.GetRepositoryList())
                );
            yield return new InformationTable(
               Resources.OptPageSettingsOverviewTableConstOptTitle,
               new[] { new string[] { Resources.OptPageSettingsOverviewTableConstOptTH1, Resources.OptPageSettingsOverviewTableConstOptTH2 } },
               CreateRowsFromList(userSettingsOverviewController.GetCogoSettingsList())
               );
        }
        /// <summary>
        /// Each pair becomes a two-cell row of key then value, in list order. An empty list gives a
        /// table with no rows, and a null list throws when the loop starts.
        /// </summary>
        private IEnumerable<IEnumerable<string>> CreateRowsFromList(List<KeyValuePair<string, string>> list)
        {
            var result = new List<IEnumerable<string>>();
            foreach(var item in list)
            {
                result.Add(new string[] {item.Key, item.Value });
            }
            return result;
        }
    }
}
