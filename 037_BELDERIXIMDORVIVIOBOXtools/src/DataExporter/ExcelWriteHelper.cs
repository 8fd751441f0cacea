/*
 * Fills an Excel workbook from an embedded .xlsx template through Excel interop. OpenWriter copies
 * the template resource to the target path and opens it in a hidden Excel instance, keeping the
 * application, workbook and sheets in fields for the write methods. CloseWriter saves, closes and
 * quits, so calls must run in the order OpenWriter, then writes, then CloseWriter. The Dictionary
 * overload of WriteTable2 copies its pairs into a list for the list overload.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace BELDERIX.IM.DORVIVIO.BOXtools.DataExporter
{
    internal partial class ExcelWriteHelper
    {
        private string templateName;

        private Application excel;
        private Workbook wb;
        private Sheets sheets;

        internal ExcelWriteHelper(string templateName)
        {
            // Callers pass only the base name; ".xlsx" is appended here to form the last part of
            // the resource name.
            this.templateName = templateName + ".xlsx";
        }

        internal bool OpenWriter(string pathToFile)
        {
            // The template copy runs outside the try, so its exceptions reach the caller; only
            // failures in starting Excel or opening the workbook return false.
            Stream stream = GetResourceStream(templateName);
            SaveStreamToFile(pathToFile, stream);
            try
            {
                excel = null;
                wb = null;
                sheets = null;
                excel = new Application();
                excel.Visible = false;
                // Opens the copied file read-write and editable, without updating links and
                // without notify, and adds it to the recently used list.
                wb = excel.Workbooks.Open(pathToFile, ExcelKonstanten.UpdateLinks.DontUpdate, false, ExcelKonstanten.Format.Nothing,
                  "", "", false, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "", true, false, ExcelKonstanten.Converter.Default, true, false, ExcelKonstanten.CorruptLoad.NormalLoad);
                sheets = wb.Worksheets;
                return true;
            }
            catch
            {
                return false;
            }
        }

        internal void CloseWriter()
        {
            // Needs a successful OpenWriter, because wb and excel are used without a null check.
            // The workbook is saved first, so closing without saving loses nothing.
            wb.Save();

            sheets = null;
            ((_Workbook)wb).Close(false, null, null);
            wb = null;
            excel.Quit();
            excel = null;

            // The references are set to null before the collection, so the released COM wrappers
            // can be gathered.
            GC.Collect();
        }

        internal void WriteTable2(string sheetName, int startColumn, int startRow, Dictionary<string, string> rowSet)
        {
            var rowList = new List<KeyValuePair<string, string>>(rowSet);
            WriteTable2(sheetName, startColumn, startRow, rowList);
        }

        public static Stream GetResourceStream(string embeddedFileName)
        {
            return Assembly.GetCallingAssembly().GetManifestResourceStream(Assembly.GetCallingAssembly().GetName().Name + ".DataExporter." + embeddedFileName);
        }

        public void SaveStreamToFile(string fileFullPath, Stream stream)
        {
            // An empty stream writes no file and leaves the path as it was; a null stream throws
            // at this check.
            if (stream.Length == 0)
            {
                return;
            }
            using (var fs = File.Create(fileFullPath, (int)stream.Length))
            {
                // Initialize the bytes array with the stream length and then fill it with data
                var bytesInStream = new byte[stream.Length];
                stream.Read(bytesInStream, 0, bytesInStream.Length);

                // Use write method to write to the file specified above
                fs.Write(bytesInStream, 0, bytesInStream.Length);
            }
        }

        /// <summary>
        /// Konstanten
        /// </summary>
        private static class ExcelKonstanten
        {
            /// <summary>
            /// OpenWriter passes DontUpdate from here, together with Format.Nothing,
            /// Converter.Default and CorruptLoad.NormalLoad.
            /// </summary>
            public enum UpdateLinks
            {
                DontUpdate = 0,
                ExternalOnly = 0x1,
                RemoteOnly = 0x2,
                ExternalAndRemote = 0x3,
            }

            public const bool ReadOnly = true;

            public const bool ReadWrite = false;

            public const bool IgnoreReadOnlyRecommended = true;

            public const bool DontIgnoreReadOnlyRecommended = false;

            public const bool Editable = true;

            public const bool NotEditable = false;

            public const bool Notify = true;

            public const bool DontNotifiy = false;

            public const bool AddToMru = true;

            public const bool DontAddToMru = false;

            public const bool Local = true;

            public const bool NotLocal = false;

            public enum Converter
            {
                Default = 0,
            }

            public enum CorruptLoad
            {
                NormalLoad = 0,
                RepairFile = 0x1,
                ExtractData = 0x2,
            }

            public enum Format
            {
                Tabs = 1,
                Commas = 2,
                Spaces = 3,
                Semicolons = 4,
                Nothing = 5,
                CustomCharacter = 6,
            }

        }

    }
}
