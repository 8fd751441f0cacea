// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Report.Reports: the report templates of a
// document's report engine.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms.Report
{
    public class Reports : List<Report>
    {
        public bool Contains(string name) => Exists(r => r.Name == name);

        /// <summary>The report of that name, or null.</summary>
        public Report Item(string name) => Find(r => r.Name == name);

        /// <summary>The connection of the simple report engine that listed the reports.</summary>
        internal Autodesk.Map.IM.Data.Provider.Connection Connection { get; set; }

        /// <summary>
        /// Imports a report file (root Report): its TB_RPT_REPORT element (NAME) becomes a new row of
        /// TB_REPORT, its TB_RPT_CONTROL elements (CONTENT, LEFT, TOP, WIDTH, HEIGHT) the report's controls.
        /// </summary>
        public void Add(string fileName)
        {
            var root = System.Xml.Linq.XDocument.Load(fileName).Root;
            var name = root.Element("TB_RPT_REPORT")?.Element("NAME")?.Value ?? throw new System.FormatException($"{fileName} names no report.");
            Execute("CREATE TABLE IF NOT EXISTS TB_REPORT (ID INTEGER PRIMARY KEY, NAME TEXT)");
            Execute("CREATE TABLE IF NOT EXISTS TB_RPT_CONTROL (ID INTEGER PRIMARY KEY, REPORT_ID INTEGER, CONTENT TEXT, LEFT INTEGER, TOP INTEGER, WIDTH INTEGER, HEIGHT INTEGER)");
            var report = new Report { ID = System.Convert.ToInt64(Execute("INSERT INTO TB_REPORT (ID, NAME) SELECT IFNULL(MAX(ID), 0) + 1, :name FROM TB_REPORT; SELECT MAX(ID) FROM TB_REPORT", ("name", name))), Name = name };
            foreach (var control in root.Elements("TB_RPT_CONTROL"))
            {
                Execute("INSERT INTO TB_RPT_CONTROL (REPORT_ID, CONTENT, LEFT, TOP, WIDTH, HEIGHT) VALUES (:report, :content, :left, :top, :width, :height)",
                    ("report", report.ID), ("content", (string)control.Element("CONTENT")), ("left", (string)control.Element("LEFT")),
                    ("top", (string)control.Element("TOP")), ("width", (string)control.Element("WIDTH")), ("height", (string)control.Element("HEIGHT")));
            }
            Add(report);
        }

        /// <summary>Deletes the report of that name and its controls.</summary>
        public void Remove(string name)
        {
            var report = Item(name);
            if (report == null)
            {
                return;
            }
            if (Connection.ExistsTable("TB_RPT_CONTROL"))
            {
                Execute("DELETE FROM TB_RPT_CONTROL WHERE REPORT_ID = :id", ("id", report.ID));
            }
            Execute("DELETE FROM TB_REPORT WHERE ID = :id", ("id", report.ID));
            Remove(report);
        }

        private object Execute(string sql, params (string Name, object Value)[] parameters)
        {
            using (var command = new Autodesk.Map.IM.Data.Provider.Command(sql, Connection))
            {
                foreach (var parameter in parameters)
                {
                    command.Parameters.Add(parameter.Name, Autodesk.Map.IM.Data.Provider.DbDataType.VarChar, parameter.Value, System.Data.ParameterDirection.Input);
                }
                return command.ExecuteScalar();
            }
        }
    }
}
