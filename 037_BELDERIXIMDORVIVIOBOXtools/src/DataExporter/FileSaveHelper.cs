/*
 * Shows a save-file dialog preset for HTML or Excel output and returns the path the user chose.
 */
using BELDERIX.IM.DORVIVIO.BOXtools.Functions;
using System;
using System.IO;
using System.Windows.Forms;

namespace BELDERIX.IM.DORVIVIO.BOXtools.DataExporter
{
    internal class FileSaveHelper
    {
        private string saveFileName;
        /// <summary>
        /// These defaults stay in force for any FileSaveType other than HTML or Excel: a
        /// placeholder title, the extension * and an all-files filter.
        /// </summary>
        private string saveTitle = string.Format(Properties.Resources.FileSaveHelperDialogTitle, "xxx");
        private string saveDefExt = "*";
        private string saveFilter = "all files (*.*)|*.*";

        internal FileSaveHelper(FileSaveType saveType, string saveFileName = "AdminReport")
        {
            this.saveFileName = saveFileName;
            switch (saveType)
            {
                case FileSaveType.HTML:
                    saveTitle = string.Format(Properties.Resources.FileSaveHelperDialogTitle, "HTML");
                    saveDefExt = "html";
                    saveFilter = "html files (*.html)|*.html|htm files (*.htm)|*.htm";
                    break;
                case FileSaveType.Excel:
                    saveTitle = string.Format(Properties.Resources.FileSaveHelperDialogTitle, "Excel");
                    saveDefExt = "xlsx";
                    saveFilter = "Excel files (*.xlsx)|*.xlsx";
                    break;
            }
        }

        internal bool SaveDialog(out string filePath)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Path.GetTempPath();
            // The suggested name gets the current date as a suffix in _yyyy_MM_dd form, as in
            // AdminReport_yyyy_MM_dd, and the dialog opens in the user's temp folder.
            saveFileDialog.FileName = saveFileName + DateTime.Now.ToString("_yyyy_MM_dd");
            saveFileDialog.Title = saveTitle;
            saveFileDialog.DefaultExt = saveDefExt;
            saveFileDialog.Filter = saveFilter;
            saveFileDialog.FilterIndex = 1;

            // A new file name is accepted, but the chosen folder must already exist.
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.CheckPathExists = true;

            // Only OK returns true with the path; any other result returns false with an empty
            // string.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                filePath = saveFileDialog.FileName;
                return true;
            }
            filePath = "";
            return false;
        }

    }
}
