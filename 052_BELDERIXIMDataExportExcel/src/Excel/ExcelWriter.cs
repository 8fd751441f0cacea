/*
 * Drives an Excel instance through COM interop to fill one worksheet and save it. The constructor
 * starts Excel, adds a workbook and names its active sheet. WriteRow sets cell values, Save
 * autofits the columns and closes the workbook while saving it to the stored path, and Close ends
 * the Excel process. Calls must follow that order, because Save closes the workbook and Close ends
 * the Excel process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace BELDERIX.IM.Data.Export.Excel.Excel
{
    class ExcelWriter
    {
        private Microsoft.Office.Interop.Excel.Application excelApplication;
        private Workbook workbook;
        private Worksheet worksheet;

        private string fileSavePath = null;

        /// <summary>
        /// When using interop to Excel, processes can be left orphanded.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int GetWindowThreadProcessId(IntPtr hWnd, out int ProcessId);

        /// <summary>
        /// The path is only stored here; nothing is written to disk until Save.
        /// </summary>
        public ExcelWriter(string filePath, string worksheetName)
        {
            excelApplication = new Microsoft.Office.Interop.Excel.Application();
            workbook = excelApplication.Workbooks.Add();
            this.worksheet = workbook.ActiveSheet;
            worksheet.Name = worksheetName;
            fileSavePath = filePath;
        }

        public void WriteRow(int rowIndex, IEnumerable<string> items)
        {
            if (items == null)
            {
                return;
            }
            // Excel columns start at 1, so each item's position plus one gives its column, e.g.
            // the third item lands in column 3. A null list writes nothing.
            foreach(var item in items.Select((item, index) => new { Item = item, Index = index + 1 }))
            {
                worksheet.Cells[rowIndex, item.Index] = item.Item;
            }
        }

        public void Save()
        {
            worksheet.Columns.AutoFit();
            // Alerts are turned off so the save does not stop at an Excel prompt, such as one
            // about overwriting an existing file at the path.
            excelApplication.DisplayAlerts = false;
            // Closing with the save flag and the stored path writes the file as the workbook
            // closes; the workbook and worksheet are not used after this.
            workbook.Close(true, fileSavePath, Type.Missing);
        }

        public void Close() {
            // The Excel instance is ended by killing its process.
            KillExcel(excelApplication);
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// Kill an Excel instance, given the Application. Will not affect other instances
        /// of Excel.
        /// </summary>
        private void KillExcel(Microsoft.Office.Interop.Excel.Application excelApplication)
        {
            // Finds the process that owns this Excel instance's main window and kills it, so other
            // Excel processes are left alone. Any error is shown in a message box and not
            // rethrown.
            int processId = 0;
            IntPtr intptr = new IntPtr(excelApplication.Hwnd);
            System.Diagnostics.Process process = null;

            try
            {
                GetWindowThreadProcessId(intptr, out processId);
                process = Process.GetProcessById(processId);
                if (process != null)
                {
                    process.Kill();
                    process.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("KillExcel:" + ex.Message);
            }
        }
    }
}
