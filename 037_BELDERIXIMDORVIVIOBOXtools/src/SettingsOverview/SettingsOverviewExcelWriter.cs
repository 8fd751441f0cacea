/*
 * Writes the repository list and COGO settings from the controller into an Excel file chosen by
 * the user. It reports the outcome through the informUser callback instead of throwing. Cancelling
 * the save dialog or failing to open the writer both count as cancellation. Any other error is
 * traced and reported as a general failure.
 */
using System;
using System.Diagnostics;
using System.IO;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.DORVIVIO.BOXtools.DataExporter;
using BELDERIX.IM.DORVIVIO.BOXtools.Functions;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview {
    sealed class SettingsOverviewExcelWriter {
        public void Write(UserSettingsOverviewController settingsOverviewController,
          Application application, Action<string> informUser) {
            try
            {
                var fileName = string.Empty;
                    var saveHelper = new FileSaveHelper(FileSaveType.Excel, "UserSettingReport");
                    // FileNotFoundException is used here only as a signal. It sends both a
                    // cancelled dialog and a failed open to the "cancelled" message.
                    if (!saveHelper.SaveDialog(out fileName)) throw new FileNotFoundException();

                    // The writer opens from the named template. The general info table is written
                    // before the two data sheets.
                    var writeHelper = new ExcelWriteHelper("UserSettingTemplate");
                    if (!writeHelper.OpenWriter(fileName)) throw new FileNotFoundException();

                    var generalInfos = new DataExportGeneralInfos(application);
                    writeHelper.WriteInfoTable(generalInfos);
                    writeHelper.WriteTable2("Repos", 1, 3, settingsOverviewController.GetRepositoryList());
                    writeHelper.WriteTable2("COGO", 1, 3, settingsOverviewController.GetCogoSettingsList());

                    // The writer is closed only on success. On an exception the code jumps past
                    // this call.
                    writeHelper.CloseWriter();

                    informUser(Resources.ExcelWriterSuccess);
            }
            catch (FileNotFoundException)
            {
                informUser(Resources.ExcelWriterWritingCancelled);
            }
            catch (Exception e)
            {
                // The full exception goes to Trace, while the user sees only a generic message.
                Trace.WriteLine(e);
                informUser(Resources.ExcelWriterExceptionInformation);
            }
        }
    }
}
