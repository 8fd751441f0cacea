/*
 * Exports the controller's overview data as an HTML report. The user picks a path, then a resource
 * template has its placeholders replaced by default values, a flag that hides the email block, and
 * HTML tables. The result is written as UTF-8. The outcome is reported through informUser:
 * success, aborted (a dialog cancel signalled by FileNotFoundException) or failed (any other
 * exception, whose details are not kept).
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.HtmlCreator;
using BELDERIX.IM.DORVIVIO.BOXtools.DataExporter;
using BELDERIX.IM.DORVIVIO.BOXtools.Functions;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using static BELDERIX.API.Core.HtmlCreator.BelderixHtmlWriterReplacements;

namespace BELDERIX.IM.DORVIVIO.BOXtools.DocumentOverview
{
    internal class DocumentOverviewHTMLWriter
    {
        public void Write(DocumentOverviewController docuementOverviewController, Application application, Action<string> informUser)
        {
            try
            {
                FileSaveHelper fileSaveHelper = new FileSaveHelper(FileSaveType.HTML, "SystemSettingReport");

                // A cancelled dialog is turned into FileNotFoundException so that it reaches the
                // aborted message.
                if (!fileSaveHelper.SaveDialog(out string filePath)) throw new FileNotFoundException();

                // All tables are built here, before any file is written, so a failure in building
                // them leaves no file behind.
                string result = StringTemplateReplacer.Replace(Resources.reportTemplate, CreateReplacements(docuementOverviewController, application), RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture);

                File.WriteAllText(filePath, result, Encoding.UTF8);

                informUser.Invoke(Resources.HtmlExportSuccess);
            }
            catch (FileNotFoundException)
            {
                informUser.Invoke(Resources.HtmlExportAborted);
            }
            catch (Exception)
            {
                informUser.Invoke(Resources.HtmlExportFailed);
            }
        }

        private IEnumerable<KeyValuePair<string, string>> CreateReplacements(DocumentOverviewController docuementOverviewController, Application application)
        {
            // Starts from the shared default placeholders for the given page title; Add throws if
            // a default already uses one of the two keys added below.
            Dictionary<string, string> replacements = DefaultReplacements(Resources.OptPageDocOverviewTitle);
            replacements.Add("[EMAILUSERINFORMATIONCLASS]", "emailInformationHidden");
            replacements.Add("[CONTENT]", CreateTables(docuementOverviewController, application));
            return replacements;
        }

        /// <summary>
        /// Renders the tables into one HTML string that fills the [CONTENT] placeholder.
        /// </summary>
        private string CreateTables(DocumentOverviewController docuementOverviewController, Application application)
        {
            var writer = new BelderixHtmlWriter();
            return writer.Write(CreateInformationTables(docuementOverviewController, application));
        }

        /// <summary>
        /// This is an iterator, so the controller lists are only read while BelderixHtmlWriter
        /// enumerates the tables. The header pairs follow each list's pair order. The user table
        /// uses TH1, TH2 for (user, group), and the group table swaps them to TH2, TH1 for (group,
        /// user). The project and document tables swap in the same way.
        /// </summary>
        private IEnumerable<InformationTable> CreateInformationTables(DocumentOverviewController docuementOverviewController, Application application)
        {
            DataExportGeneralInfos infos = new DataExportGeneralInfos(application);
            yield return new InformationTable(
                    Resources.HtmlExportTableGeneralInfo, new string[][]
                    {
                            new[] { Resources.HtmlExportTableGeneralInfoTH1, Resources.HtmlExportTableGeneralInfoTH2 },
                    },
                    infos.GetInfosForHTML());

            yield return new InformationTable(
                    Resources.OptPageDocOverviewTableUserInfoTitle, new string[][]
                    {
                            new[] { Resources.OptPageDocOverviewTableUserInfoTH1, Resources.OptPageDocOverviewTableUserInfoTH2 },
                    },
                    CreateRowsFromList(docuementOverviewController.GetUserList()));

            yield return new InformationTable(
                    Resources.OptPageDocOverviewTableUserGroupTitle, new string[][]
                    {
                            new[] { Resources.OptPageDocOverviewTableUserInfoTH2, Resources.OptPageDocOverviewTableUserInfoTH1 },
                    },
                    CreateRowsFromList(docuementOverviewController.GetUserGroupList()));

            yield return new InformationTable(
                    Resources.OptPageDocOverviewTableProjectTitle, new string[][]
                    {
                            new[] { Resources.OptPageDocOverviewTableProjectTH1, Resources.OptPageDocOverviewTableProjectTH2 },
                    },
                    CreateRowsFromList(docuementOverviewController.GetWorkspaceList()));

            yield return new InformationTable(
                    Resources.OptPageDocOverviewTable_IM_Title, new string[][]
                    {
                            new[] { Resources.OptPageDocOverviewTableProjectTH2, Resources.OptPageDocOverviewTableProjectTH1 },
                    },
                    CreateRowsFromList(docuementOverviewController.GetDocumentList()));
        }

        /// <summary>
        /// Turns each pair into a two-cell row, key first. A null list throws
        /// NullReferenceException, which ends in the export-failed message.
        /// </summary>
        private IEnumerable<IEnumerable<string>> CreateRowsFromList(List<KeyValuePair<string, string>> list)
        {
            List<IEnumerable<string>> retravl = new List<IEnumerable<string>>();
            foreach (KeyValuePair<string, string> value in list)
            {
                retravl.Add(new string[] { value.Key , value.Value });
            }

            return retravl;
        }
    }
}
