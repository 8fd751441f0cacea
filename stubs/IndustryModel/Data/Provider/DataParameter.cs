// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.DataParameter: the value of one
// :name parameter of a command.
using System.Data;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Provider
{
    public class DataParameter
    {
        public DataParameter(string name, DbDataType type, ParameterDirection direction)
        {
            Name = name;
            Type = type;
            Inner = new SqliteParameter(":" + name) { Direction = direction };
        }

        public DataParameter(string name, DbDataType type, object value, ParameterDirection direction)
            : this(name, type, direction)
        {
            Value = value;
        }

        public string Name { get; }

        public DbDataType Type { get; }

        internal SqliteParameter Inner { get; }

        public object Value
        {
            get => Inner.Value;
            set => Inner.Value = value is bool flag ? (flag ? 1 : 0) : value;
        }
    }
}
