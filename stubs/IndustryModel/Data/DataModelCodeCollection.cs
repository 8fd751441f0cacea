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
            WithConnection(this.FirstOrDefault(c => c.Code.Equals(code)) ?? new DataModelCode(code, new VersionNumber(0, 0, 0)));

        private DataModelCode WithConnection(DataModelCode code)
        {
            code.Connection = connection;
            return code;
        }

        /// <summary>Installs the data model code (version 0.0.0) unless the document has it.</summary>
        public void Add(DMCode code)
        {
            if (!ContainsKey(code.Code))
            {
                Write(connection, code.Code, new VersionNumber(0, 0, 0));
            }
        }

        /// <summary>Installs the data model code at the version, or sets the version of the one there is.</summary>
        internal void Add(Version version)
        {
            version.Connection = connection;
            version.Update();
        }

        /// <summary>Writes the TB_DATAMODEL row of the code with the version (the table made when missing).</summary>
        internal static void Write(TBConnection connection, DMCodeNumber code, VersionNumber version)
        {
            using (var command = new SqliteCommand("CREATE TABLE IF NOT EXISTS TB_DATAMODEL (COMPANY INTEGER, CODE INTEGER, SUBCODE INTEGER, VERSION TEXT)", connection.Database))
            {
                command.ExecuteNonQuery();
            }
            using (var command = new SqliteCommand("UPDATE TB_DATAMODEL SET VERSION = @version WHERE COMPANY = @company AND CODE = @code AND SUBCODE = @subcode", connection.Database))
            {
                command.Parameters.AddWithValue("@version", version.ToString());
                command.Parameters.AddWithValue("@company", code.Major);
                command.Parameters.AddWithValue("@code", code.Minor);
                command.Parameters.AddWithValue("@subcode", code.Number);
                if (command.ExecuteNonQuery() == 0)
                {
                    command.CommandText = "INSERT INTO TB_DATAMODEL (COMPANY, CODE, SUBCODE, VERSION) VALUES (@company, @code, @subcode, @version)";
                    command.ExecuteNonQuery();
                }
            }
        }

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
