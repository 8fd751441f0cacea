// Stand-in for Excel's Microsoft.Office.Interop.Excel.Workbook: a workbook file, read when opened: a
// "[name]" line starts a sheet, each further line is a row of tab-separated cells.
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook : _Workbook
    {
        private readonly string fileName;

        internal Workbook(string fileName)
        {
            this.fileName = fileName;
            Worksheet sheet = null;
            foreach (var line in File.ReadAllLines(fileName))
            {
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    sheet = new Worksheet(line.Substring(1, line.Length - 2));
                    Worksheets.Add(sheet);
                }
                else if (sheet != null && line.Length > 0)
                {
                    var row = sheet.RowCount + 1;
                    var cells = line.Split('\t');
                    for (var column = 0; column < cells.Length; column++)
                    {
                        sheet.Cells[row, column + 1] = cells[column];
                    }
                }
            }
        }

        /// <summary>A new workbook (Workbooks.Add), with one empty sheet.</summary>
        internal Workbook()
        {
            Worksheets.Add(new Worksheet("Sheet1"));
        }

        public Sheets Worksheets { get; } = new Sheets();

        /// <summary>The sheet shown: the first one.</summary>
        public Worksheet ActiveSheet => (Worksheet)Worksheets[1];

        /// <summary>Writes the sheets back to the file.</summary>
        public void Save()
        {
            var text = new StringBuilder();
            foreach (var sheet in Worksheets.Cast<Worksheet>())
            {
                text.AppendLine($"[{sheet.Name}]");
                for (var row = 1; row <= sheet.RowCount; row++)
                {
                    text.AppendLine(string.Join("\t", Enumerable.Range(1, sheet.ColumnCount).Select(column => sheet.Cells[row, column]?.ToString() ?? string.Empty)));
                }
            }
            File.WriteAllText(fileName, text.ToString());
        }

        /// <summary>Closes the workbook; with SaveChanges true and a file name it is saved there as .xlsx first.</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is true && Filename is string path)
            {
                XlsxFile.Write(path, Worksheets.Cast<Worksheet>());
            }
        }
    }
}
