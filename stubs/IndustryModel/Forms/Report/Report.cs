// Stand-in for the Industry Model's report: a report template with parameters, saved as PDF.
namespace Autodesk.Map.IM.Forms.Report
{
    public class Report
    {
        public long ID { get; set; }

        public string Name { get; set; }

        public override string ToString() => Name;

        private readonly System.Collections.Generic.Dictionary<string, string> parameters = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>The connection of the simple report engine (its controls are read from it).</summary>
        internal Autodesk.Map.IM.Data.Provider.Connection Connection { get; set; }

        internal SimpleHost Host { get; set; }

        /// <summary>Sets a parameter; a control's content shows it where it names {Parameter.NAME}.</summary>
        public void SetParameter(string name, string value) => parameters[name] = value;

        /// <summary>The report's lines: its name, then the contents of its controls (TB_RPT_CONTROL: REPORT_ID, CONTENT, LEFT, TOP), top to bottom, left to right, parameters filled in.</summary>
        private System.Collections.Generic.List<string> Render()
        {
            var lines = new System.Collections.Generic.List<string> { Name };
            if (Connection == null || !Connection.ExistsTable("TB_RPT_CONTROL"))
            {
                return lines;
            }
            using (var command = new Autodesk.Map.IM.Data.Provider.Command("SELECT CONTENT FROM TB_RPT_CONTROL WHERE REPORT_ID = :id ORDER BY TOP, LEFT", Connection))
            {
                command.Parameters.Add("id", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, ID, System.Data.ParameterDirection.Input);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var content = reader.GetString(0) ?? string.Empty;
                        foreach (var parameter in parameters)
                        {
                            content = content.Replace("{Parameter." + parameter.Key + "}", parameter.Value);
                        }
                        lines.Add(content);
                    }
                }
            }
            return lines;
        }

        /// <summary>Renders the report into the host's temporary folder and moves the file to its place.</summary>
        private void Save(string fileName, System.Func<System.Collections.Generic.List<string>, byte[]> format)
        {
            var temp = System.IO.Path.Combine(Host?.TempDirectory ?? System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".tmp");
            System.IO.File.WriteAllBytes(temp, format(Render()));
            System.IO.File.Copy(temp, fileName, true);
            System.IO.File.Delete(temp);
        }

        public void SaveAscii(string fileName, bool open) => Save(fileName, lines => System.Text.Encoding.UTF8.GetBytes(string.Join(System.Environment.NewLine, lines) + System.Environment.NewLine));

        public void SaveHtml(string fileName) => Save(fileName, lines => System.Text.Encoding.UTF8.GetBytes(
            $"<html><head><meta charset=\"utf-8\"><title>{System.Net.WebUtility.HtmlEncode(Name)}</title></head><body>" +
            string.Join(string.Empty, lines.ConvertAll(l => $"<p>{System.Net.WebUtility.HtmlEncode(l)}</p>")) + "</body></html>"));

        public void SavePdf(string fileName) => SavePdf(fileName, false);

        /// <summary>A one-page PDF (Helvetica, one line of text per report line).</summary>
        public void SavePdf(string fileName, bool open) => Save(fileName, lines =>
        {
            var text = new System.Text.StringBuilder("BT /F1 11 Tf 50 800 Td 14 TL\n");
            foreach (var line in lines)
            {
                text.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
            }
            text.Append("ET");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                $"<< /Length {System.Text.Encoding.GetEncoding(28591).GetByteCount(text.ToString())} >>\nstream\n{text}\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };
            var pdf = new System.Text.StringBuilder("%PDF-1.4\n");
            var offsets = new System.Collections.Generic.List<int>();
            var encoding = System.Text.Encoding.GetEncoding(28591);
            for (var i = 0; i < objects.Length; i++)
            {
                offsets.Add(encoding.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = encoding.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            offsets.ForEach(o => pdf.Append($"{o:D10} 00000 n \n"));
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return encoding.GetBytes(pdf.ToString());
        });

        /// <summary>Opens the report's preview window (the host says which report it shows).</summary>
        public void PreView() => Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Report preview: {Name}");
    }
}
