// Stand-in for the Industry Model's report engine of a document: its report templates, kept in the
// document's TB_REPORT table (ID, NAME); none without the table.
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;

namespace Autodesk.Map.IM.Forms.Report
{
    public class ReportEngine
    {
        private readonly TBConnection connection;

        public ReportEngine(TBConnection connection)
        {
            this.connection = connection;
        }

        public Reports Reports()
        {
            var reports = new Reports();
            if (!connection.ExistsTable("TB_REPORT"))
            {
                return reports;
            }
            using (var command = new Command("SELECT ID, NAME FROM TB_REPORT ORDER BY ID", connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    reports.Add(new Report { ID = Convert.ToInt64(reader[0]), Name = reader[1] as string, Connection = connection });
                }
            }
            return reports;
        }
    }
}
