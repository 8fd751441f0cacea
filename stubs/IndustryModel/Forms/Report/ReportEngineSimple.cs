// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Report.ReportEngineSimple: the report engine
// without the application (batch runs): the report templates of the connection's TB_REPORT table
// (ID, NAME) with their controls (TB_RPT_CONTROL), saved as files.
using System;
using Autodesk.Map.IM.Data.Provider;

namespace Autodesk.Map.IM.Forms.Report
{
    public class ReportEngineSimple
    {
        private readonly Autodesk.Map.IM.Data.Provider.Connection connection;

        public ReportEngineSimple(Autodesk.Map.IM.Data.Provider.Connection connection)
        {
            this.connection = connection;
        }

        public SimpleHost SimpleHost { get; } = new SimpleHost();

        public Reports Reports()
        {
            var reports = new Reports { Connection = connection };
            if (!connection.ExistsTable("TB_REPORT"))
            {
                return reports;
            }
            using (var command = new Command("SELECT ID, NAME FROM TB_REPORT ORDER BY ID", connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    reports.Add(new Report { ID = Convert.ToInt64(reader[0]), Name = reader[1] as string, Connection = connection, Host = SimpleHost });
                }
            }
            return reports;
        }
    }
}
