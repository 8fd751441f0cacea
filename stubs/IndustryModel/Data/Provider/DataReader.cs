// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.DataReader: reads the rows a
// command returns.
using System;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Provider
{
    public class DataReader : IDisposable
    {
        private readonly SqliteDataReader reader;

        internal DataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read() => reader.Read();

        public bool IsDBNull(int index) => reader.IsDBNull(index);

        public long GetInt64(int index) => Convert.ToInt64(reader.GetValue(index));

        public int GetInt32(int index) => Convert.ToInt32(reader.GetValue(index));

        /// <summary>The value as text; null for NULL.</summary>
        public string GetString(int index) => reader.IsDBNull(index) ? null : Convert.ToString(reader.GetValue(index), System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The value as a date; SQLite keeps dates as text.</summary>
        public DateTime GetDateTime(int index) => reader.GetValue(index) is DateTime date ? date : DateTime.Parse(Convert.ToString(reader.GetValue(index), System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The value as a boolean: 1/0 or true/false.</summary>
        public bool GetBoolean(int index) => reader.GetValue(index) is string text ? text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase) : Convert.ToInt64(reader.GetValue(index)) != 0;

        public int GetOrdinal(string name) => reader.GetOrdinal(name);

        public object GetValue(int index) => reader.GetValue(index);

        public int FieldCount => reader.FieldCount;

        public double GetDouble(int index) => Convert.ToDouble(reader.GetValue(index), System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>A geometry column (kept as WKT text).</summary>
        public Graphic.Geometry GetGeometry(int index) => reader.IsDBNull(index) ? null : Graphic.Geometry.FromWkt(reader.GetString(index));

        public void Dispose() => reader.Dispose();
    }
}
