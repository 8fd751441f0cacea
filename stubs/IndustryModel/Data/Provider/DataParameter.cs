// Stand-in for the Industry Model's DataParameter: a named parameter of a command.
using System.Data;

namespace Autodesk.Map.IM.Data.Provider
{

    public class DataParameter
    {
        public DataParameter(string name, DbDataType type, ParameterDirection direction)
            : this(name, type, null, direction)
        {
        }

        public DataParameter(string name, DbDataType type, object value, ParameterDirection direction)
        {
            Name = name;
            Type = type;
            Value = value;
            Direction = direction;
        }

        public string Name { get; }

        public DbDataType Type { get; }

        public object Value { get; set; }

        public ParameterDirection Direction { get; }
    }
}
