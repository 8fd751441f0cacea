// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Attribute: one attribute value of a
// feature, or the definition of a feature class column; null is kept as a database NULL. A
// definition carries the column's declared SQLite type (e.g. "VARCHAR(50)", "NUMBER(10,2)").
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Map.IM.Data.Provider;

namespace Autodesk.Map.IM.Data
{
    public class Attribute
    {
        private object value;

        public Attribute(string name, object value)
        {
            Name = name;
            this.value = value ?? DBNull.Value;
        }

        /// <summary>A value for the column of that definition.</summary>
        public Attribute(Attribute definition)
            : this(definition.Name, null)
        {
            DeclaredType = definition.DeclaredType;
        }

        /// <summary>Whether the value was changed since the feature was read.</summary>
        public bool Modified { get; set; }

        public string Name { get; }

        public object Value
        {
            get => value;
            set
            {
                this.value = value ?? DBNull.Value;
                Modified = true;
            }
        }

        public bool IsDBNull => value is DBNull;

        public long ValueLong => IsDBNull ? 0 : Convert.ToInt64(value, CultureInfo.InvariantCulture);

        public int ValueInt => IsDBNull ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);

        public double ValueDouble => IsDBNull ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);

        public bool ValueBool => !IsDBNull && (value is string text ? text == "1" || bool.TryParse(text, out var flag) && flag : Convert.ToBoolean(value, CultureInfo.InvariantCulture));

        public string ValueString => IsDBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);

        public DateTime ValueDateTime => IsDBNull ? DateTime.MinValue : value is string text ? DateTime.Parse(text, CultureInfo.InvariantCulture) : Convert.ToDateTime(value, CultureInfo.InvariantCulture);

        public Guid ValueGuid => IsDBNull ? Guid.Empty : value is Guid guid ? guid : value is byte[] bytes ? new Guid(bytes) : Guid.Parse(ValueString);

        public byte[] ValueByteArray => IsDBNull ? null : value as byte[] ?? (value as System.Collections.Generic.IEnumerable<byte>)?.ToArray();

        public long? ValueNullableLong => IsDBNull ? (long?)null : ValueLong;

        public int? ValueNullableInt => IsDBNull ? (int?)null : ValueInt;

        public double? ValueNullableDouble => IsDBNull ? (double?)null : ValueDouble;

        public bool? ValueNullableBool => IsDBNull ? (bool?)null : ValueBool;

        public DateTime? ValueNullableDateTime => IsDBNull ? (DateTime?)null : ValueDateTime;

        public Guid? ValueNullableGuid => IsDBNull ? (Guid?)null : ValueGuid;

        /// <summary>The column's declared type; empty for a value without a column definition.</summary>
        internal string DeclaredType { get; set; } = string.Empty;

        /// <summary>The feature class whose column this definition is (null for a feature's value).</summary>
        internal FeatureClass FeatureClass { get; set; }

        /// <summary>The class whose column this definition is (null for a value).</summary>
        public object Table => FeatureClass;

        private string caption;

        /// <summary>The name users see: the column name unless one is set.</summary>
        public string Caption
        {
            get => caption ?? Name;
            set => caption = value;
        }

        public string Description { get; set; } = string.Empty;

        public bool IsPrimaryKey { get; internal set; }

        /// <summary>The geometry as an SQL literal for this geometry column (its WKT text, quoted).</summary>
        public string GetSqlLiteral(Graphic.Geometry geometry) => "'" + geometry.ToWkt() + "'";

        /// <summary>The unit of the column's quantity; the stand-in's columns carry none (null).</summary>
        public UnitSupport.UnitDefinition Unit => null;
        /// <summary>Whether the column takes NULL (a column without NOT NULL).</summary>
        public bool Nullable { get; internal set; } = true;

        /// <summary>The column's default value; null when it has none.</summary>
        public object Default { get; internal set; }

        /// <summary>The first number in the declared type's brackets: the length of a text column, the precision of a number.</summary>
        public int Precision => TypeSize(1);

        public int Scale => TypeSize(2);

        public int Length => TypeSize(1);

        public DataType Type
        {
            get
            {
                var kind = DeclaredKind;
                return kind == "NVARCHAR" || kind == "NVARCHAR2" ? DataType.NVarChar : kind == "CHAR" ? DataType.Char : kind == "NCHAR" ? DataType.NChar
                    : kind.Contains("CHAR") || kind.Contains("TEXT") ? DataType.VarChar : kind.Contains("NUM") || kind.Contains("DEC") ? DataType.Numeric
                    : kind.Contains("INT") ? DataType.Integer : kind.Contains("REAL") || kind.Contains("FLOA") || kind.Contains("DOUB") ? DataType.Float
                    : kind.Contains("DATE") || kind.Contains("TIME") ? DataType.DateTime : kind.Contains("BLOB") ? DataType.Binary : DataType.Unknown;
            }
        }

        public DbDataType DbDataType
        {
            get
            {
                // The class's geometry column GEOM declares its kind of geometry (e.g. POINT, LINESTRING_2).
                if (string.Equals(Name, "GEOM", StringComparison.OrdinalIgnoreCase) && Enum.TryParse(DeclaredKind, true, out FeatureClassType _))
                {
                    return DbDataType.GEOMETRY;
                }
                switch (Type)
                {
                    case DataType.VarChar:
                    case DataType.NVarChar:
                    case DataType.Char:
                    case DataType.NChar:
                        return DbDataType.VarChar;
                    case DataType.Integer:
                        return DeclaredKind == "INTEGER" || DeclaredKind == "BIGINT" ? DbDataType.BigInt : DbDataType.Int;
                    case DataType.Numeric:
                        return Scale > 0 ? DbDataType.Float : Precision == 1 ? DbDataType.Bit : Precision > 9 || Precision == 0 ? DbDataType.BigInt : DbDataType.Int;
                    case DataType.Float:
                        return DbDataType.Float;
                    case DataType.DateTime:
                        return DbDataType.DateTime;
                    case DataType.Binary:
                        return DbDataType.Binary;
                    default:
                        return DbDataType.Variant;
                }
            }
        }

        private string DeclaredKind => Regex.Match(DeclaredType.ToUpperInvariant(), "^[A-Z0-9_ ]*").Value.Trim();

        private int TypeSize(int group)
        {
            var match = Regex.Match(DeclaredType, @"\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\)");
            return match.Success && match.Groups[group].Success ? int.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>Takes the column definition (type, key, caption) over from the class's attribute of the same name.</summary>
        internal void Define(Attribute definition)
        {
            DeclaredType = definition.DeclaredType;
            IsPrimaryKey = definition.IsPrimaryKey;
            Nullable = definition.Nullable;
            Default = definition.Default;
            caption = definition.caption;
            Description = definition.Description;
        }
    }
}
