// Stand-in for the Industry Model's data model codes of a document (TB_DATAMODEL); a code not installed has version 0.0.0.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{

    public class DataModelCodeCollection : IEnumerable<DataModelCode>
    {
        private readonly TBConnection connection;

        internal DataModelCodeCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        public DataModelCode this[DMCodeNumber code] =>
            this.FirstOrDefault(c => c.Code.Equals(code)) ?? new DataModelCode(code, new VersionNumber(0, 0, 0));

        /// <summary>Whether the data model of that code is installed.</summary>
        public bool ContainsKey(DMCodeNumber code) => this.Any(c => c.Code.Equals(code));

        public IEnumerator<DataModelCode> GetEnumerator()
        {
            var codes = new List<DataModelCode>();
            if (connection.ExistsTable("TB_DATAMODEL"))
            {
                using (var command = new SqliteCommand("SELECT COMPANY, CODE, SUBCODE, VERSION FROM TB_DATAMODEL", connection.Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var version = reader.GetString(3).Split('.').Select(int.Parse).ToArray();
                        codes.Add(new DataModelCode(new DMCodeNumber(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2)), new VersionNumber(version[0], version[1], version[2])));
                    }
                }
            }
            return codes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
