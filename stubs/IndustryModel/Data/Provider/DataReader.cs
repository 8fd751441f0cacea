// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.DataReader: reads the rows a
// command returns. A value of a geometry column (declared POINT, LINE, POLYGON, ...) is given as the
// Graphic.DatabaseValues of its stored text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Provider
{
    public class DataReader : IDisposable, IDataRecord
    {
        internal static readonly string[] GeometryTypes = { "POINT", "LINE", "LINESTRING", "POLYGON", "MULTIPOLYGON", "COLLECTION", "LABEL", "GEOMETRY" };

        private readonly SqliteDataReader reader;

        internal DataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read() => reader.Read();

        public bool IsDBNull(int index) => reader.IsDBNull(index);

        /// <summary>Whether the value of the column of that name is null.</summary>
        public bool IsDBNull(string name) => reader.IsDBNull(reader.GetOrdinal(name));

        public bool IsClosed => reader.IsClosed;

        public void Close() => reader.Close();

        public long GetInt64(int index) => Convert.ToInt64(reader.GetValue(index));

        public int GetInt32(int index) => Convert.ToInt32(reader.GetValue(index));

        /// <summary>The value as text; null for NULL.</summary>
        public string GetString(int index) => reader.IsDBNull(index) ? null : Convert.ToString(reader.GetValue(index), System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The value as a date; SQLite keeps dates as text.</summary>
        public DateTime GetDateTime(int index) => reader.GetValue(index) is DateTime date ? date : DateTime.Parse(Convert.ToString(reader.GetValue(index), System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The value as a boolean: 1/0 or true/false.</summary>
        public bool GetBoolean(int index) => reader.GetValue(index) is string text ? text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase) : Convert.ToInt64(reader.GetValue(index)) != 0;

        public int GetOrdinal(string name) => reader.GetOrdinal(name);

        /// <summary>The columns of the result (ColumnName, ColumnOrdinal, DataType, AllowDBNull, ...).</summary>
        public DataTable GetSchemaTable() => reader.GetSchemaTable();

        /// <summary>
        /// The value; a geometry column's as DatabaseValues (Mono.Data.Sqlite would read POINT,
        /// which holds "INT", as a number: the text stored is read instead), a REAL column's as the
        /// double stored (Mono.Data.Sqlite would give it in single precision).
        /// </summary>
        public object GetValue(int index) =>
            !reader.IsDBNull(index) && Array.IndexOf(GeometryTypes, (reader.GetDataTypeName(index) ?? string.Empty).ToUpperInvariant()) >= 0
                ? new Graphic.DatabaseValues(reader.GetString(index))
                : !reader.IsDBNull(index) && reader.GetFieldType(index) == typeof(float) ? reader.GetDouble(index) : reader.GetValue(index);

        public int GetValues(object[] values)
        {
            var count = System.Math.Min(values.Length, reader.FieldCount);
            for (var i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public int FieldCount => reader.FieldCount;

        /// <summary>The columns of the result.</summary>
        public List<FieldInformation> GetFieldInformation() => Enumerable.Range(0, reader.FieldCount).Select(i => new FieldInformation(reader.GetName(i))).ToList();

        /// <summary>One column of a result.</summary>
        public class FieldInformation
        {
            internal FieldInformation(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }

        public object this[int i] => GetValue(i);

        public object this[string name] => GetValue(GetOrdinal(name));

        public string GetName(int i) => reader.GetName(i);

        public string GetDataTypeName(int i) => reader.GetDataTypeName(i);

        public Type GetFieldType(int i) => reader.GetFieldType(i);

        public byte GetByte(int i) => Convert.ToByte(reader.GetValue(i));

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) => reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);

        public char GetChar(int i) => reader.GetChar(i);

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) => reader.GetChars(i, fieldoffset, buffer, bufferoffset, length);

        public Guid GetGuid(int i) => reader.GetGuid(i);

        public short GetInt16(int i) => Convert.ToInt16(reader.GetValue(i));

        public float GetFloat(int i) => Convert.ToSingle(reader.GetValue(i));

        public decimal GetDecimal(int i) => Convert.ToDecimal(reader.GetValue(i));

        public IDataReader GetData(int i) => reader.GetData(i);

        public double GetDouble(int index) => Convert.ToDouble(GetValue(index), System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>A geometry column (kept as WKT text).</summary>
        public Graphic.Geometry GetGeometry(int index) => reader.IsDBNull(index) ? null : Graphic.Geometry.FromWkt(reader.GetString(index));

        public void Dispose() => reader.Dispose();
    }
}
