// Part of the Excel stand-in: writes the sheets of a workbook to an .xlsx file (Office Open XML, by
// DocumentFormat.OpenXml), each filled cell as text.
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Xml = DocumentFormat.OpenXml.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
    internal static class XlsxFile
    {
        internal static void Write(string path, IEnumerable<Worksheet> worksheets)
        {
            using (var document = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Xml.Workbook();
                var sheets = workbookPart.Workbook.AppendChild(new Xml.Sheets());
                uint sheetId = 1;
                foreach (var worksheet in worksheets)
                {
                    var data = new Xml.SheetData();
                    for (var row = 1; row <= worksheet.RowCount; row++)
                    {
                        var cells = Enumerable.Range(1, worksheet.ColumnCount)
                            .Where(column => worksheet.Cells[row, column] != null)
                            .Select(column => new Xml.Cell
                            {
                                CellReference = ColumnName(column) + row,
                                DataType = Xml.CellValues.InlineString,
                                InlineString = new Xml.InlineString(new Xml.Text(worksheet.Cells[row, column].ToString())),
                            });
                        data.Append(new Xml.Row(cells) { RowIndex = (uint)row });
                    }
                    var worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    worksheetPart.Worksheet = new Xml.Worksheet(data);
                    sheets.Append(new Xml.Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = sheetId++, Name = worksheet.Name });
                }
            }
        }

        /// <summary>The letters of a column (1 = A, 27 = AA).</summary>
        private static string ColumnName(int column) => column <= 0 ? string.Empty : ColumnName((column - 1) / 26) + (char)('A' + (column - 1) % 26);
    }
}
