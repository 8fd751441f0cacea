/*
 * Exports the controller's overview data to an Excel file. A save dialog picks the path, then a
 * template-based writer adds a general info table and four name-pair tables before closing.
 * Cancelling the dialog or failing to open the file is turned into a FileNotFoundException, which
 * is reported as a cancelled export. Any other exception is traced and reported as a failure
 * through the informUser callback.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.DORVIVIO.BOXtools.DataExporter;
using BELDERIX.IM.DORVIVIO.BOXtools.Functions;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using System;
using System.Diagnostics;
using System.IO;

namespace BELDERIX.IM.DORVIVIO.BOXtools.DocumentOverview
{
    internal sealed class DocumentOverviewExcelWriter
    {
        public void Write(DocumentOverviewController docuementOverviewController, Application application, Action<string> informUser)
        {
            try
            {
                // get file path and name
                string fileName = string.Empty;
                FileSaveHelper fileSaveHelper = new FileSaveHelper(FileSaveType.Excel, "SystemSettingReport");

                //set file name and excel sheet with each column
                if (!fileSaveHelper.SaveDialog(out fileName)) throw new FileNotFoundException();

                // init excel writer
                ExcelWriteHelper excelWriteHelper = new ExcelWriteHelper("SystemSettingTemplate");

                //open writer
                if (!excelWriteHelper.OpenWriter(fileName)) throw new FileNotFoundException();

                //add general information
                DataExportGeneralInfos generalBelderixInfos = new DataExportGeneralInfos(application);
                excelWriteHelper.WriteInfoTable(generalBelderixInfos);

                // add tables with date from connection
                excelWriteHelper.WriteTable2(Resources.UsersString, 1, 3, docuementOverviewController.GetUserList());
                excelWriteHelper.WriteTable2(Resources.GroupsString, 1, 3, docuementOverviewController.GetUserGroupList());
                excelWriteHelper.WriteTable2(Resources.ProjectsString, 1, 3, docuementOverviewController.GetWorkspaceList());
                excelWriteHelper.WriteTable2(Resources.ModulesString, 1, 3, docuementOverviewController.GetDocumentList());

                //close writer
                excelWriteHelper.CloseWriter();

                // This runs only when every step above completed without throwing.
                informUser.Invoke(Resources.ExcelWriterSuccess);
            }
            catch (FileNotFoundException)
            {
                informUser.Invoke(Resources.ExcelWriterWritingCancelled);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                informUser.Invoke(Resources.ExcelWriterExceptionInformation);
            }
        }
    }
}
