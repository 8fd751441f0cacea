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

        public Sheets Worksheets { get; } = new Sheets();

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

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }
}
