// Stand-in for the Industry Model's TBConnection.DataModelCodes: the data model codes of a document,
// read from the CODE column of its table TB_DM_CODE (none when the table is missing).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class DMCodeCollection : IEnumerable<DMCode>
    {
        private readonly List<DMCode> codes = new List<DMCode>();

        public DMCodeCollection(TBConnection connection)
        {
            if (!connection.ExistsTable("TB_DM_CODE"))
            {
                return;
            }
            using (var command = new SqliteCommand("SELECT CODE FROM TB_DM_CODE", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    codes.Add(new DMCode(reader.GetString(0)));
                }
            }
        }

        public bool ContainsKey(DMCodeNumber code) => codes.Any(c => new DMCodeNumber(c.DataModelCode).Equals(code));

        public IEnumerator<DMCode> GetEnumerator() => codes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
