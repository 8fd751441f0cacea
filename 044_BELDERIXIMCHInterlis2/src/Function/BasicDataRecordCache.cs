/*
 * Holds an in-memory snapshot of one data record. Create copies the current row's values into an
 * array and pairs them with a schema DataTable whose columns supply names, types and ordinals. The
 * IDataRecord getters then read from that array, so the copy stays usable after the source reader
 * has moved on. Typed getters convert the stored object with Convert, and the byte-stream,
 * char-stream and nested-reader accessors throw NotSupportedException.
 */
using System;
using System.Data;

namespace BELDERIX.IM.CH.Interlis2.Function
{
    public sealed class BasicDataRecordCache : IDataRecord
    {
        private readonly DataTable schemaTable;

        private readonly object[] dataValues;

        private BasicDataRecordCache(DataTable schemaTable, object[] dataValues)
        {
            this.schemaTable = schemaTable;
            this.dataValues = dataValues;
        }

        public static BasicDataRecordCache Create(DataTable schemaTable, IDataRecord dataRecord)
        {
            if (schemaTable == null)
            {
                throw new ArgumentNullException("schemaTable");
            }

            if (dataRecord == null)
            {
                throw new ArgumentNullException("dataRecord");
            }

            // The array length comes from the schema's column count, not from the record, so the
            // schema must describe the same columns in the same order; the record fills only as
            // many slots as both sides have.
            object[] dataValues = new object[schemaTable.Columns.Count];

            // Obtain the data values from the source
            dataRecord.GetValues(dataValues);
            return new BasicDataRecordCache(schemaTable, dataValues);
        }

        public string GetName(int i)
        {
            return schemaTable.Columns[i].ColumnName;
        }

        public string GetDataTypeName(int i)
        {
            return schemaTable.Columns[i].DataType.Name;
        }

        public Type GetFieldType(int i)
        {
            return schemaTable.Columns[i].DataType;
        }

        public object GetValue(int i)
        {
            return dataValues[i];
        }

        /// <summary>
        /// Copies as many values as fit and returns that count. For example, five cached values
        /// into a three-slot array copies and returns three, and a null or empty array copies
        /// nothing and returns zero.
        /// </summary>
        public int GetValues(object[] values)
        {
            if ((values == null) || (values.Length == 0))
            {
                return 0;
            }

            Array.Copy(dataValues, values, Math.Min(dataValues.Length, values.Length));
            if (dataValues.Length <= values.Length)
            {
                return dataValues.Length;
            }

            return values.Length;
        }

        public int GetOrdinal(string name)
        {
            return schemaTable.Columns[name].Ordinal;
        }

        /// <summary>
        /// Conversion goes through Convert, so a DBNull.Value slot throws InvalidCastException here
        /// and in the numeric getters; IsDBNull is the test to run first.
        /// </summary>
        public bool GetBoolean(int i)
        {
            return Convert.ToBoolean(dataValues[i]);
        }

        public byte GetByte(int i)
        {
            return Convert.ToByte(dataValues[i]);
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        public char GetChar(int i)
        {
            return Convert.ToChar(dataValues[i]);
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        public Guid GetGuid(int i)
        {
            // Unlike the other getters this is a direct unbox, so the slot must hold a boxed Guid;
            // a GUID stored as text throws InvalidCastException.
            return (Guid)(dataValues[i]);
        }

        public short GetInt16(int i)
        {
            return Convert.ToInt16(dataValues[i]);
        }

        public int GetInt32(int i)
        {
            return Convert.ToInt32(dataValues[i]);
        }

        public long GetInt64(int i)
        {
            return Convert.ToInt64(dataValues[i]);
        }

        public float GetFloat(int i)
        {
            return Convert.ToSingle(dataValues[i]);
        }

        public double GetDouble(int i)
        {
            return Convert.ToDouble(dataValues[i]);
        }

        public string GetString(int i)
        {
            return Convert.ToString(dataValues[i]);
        }

        public decimal GetDecimal(int i)
        {
            return Convert.ToDecimal(dataValues[i]);
        }

        public DateTime GetDateTime(int i)
        {
            return Convert.ToDateTime(dataValues[i]);
        }

        public IDataReader GetData(int i)
        {
            throw new NotSupportedException();
        }

        public bool IsDBNull(int i)
        {
            return Convert.IsDBNull(dataValues[i]);
        }

        public int FieldCount
        {
            get { return schemaTable.Columns.Count; }
        }

        object IDataRecord.this[int i]
        {
            get { return dataValues[i]; }
        }

        object IDataRecord.this[string name]
        {
            get { return dataValues[GetOrdinal(name)]; }
        }
    }
}
