// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.DataParameter: a named value bound
// into a command's SQL (":name"), with its kind and direction.
using System.Data;

namespace Autodesk.Map.IM.Data.Provider
{
    public class DataParameter
    {
        public DataParameter(string name, DbDataType dbDataType, object value, ParameterDirection direction)
        {
            Name = name;
            DbDataType = dbDataType;
            Value = value;
            Direction = direction;
        }

        public DataParameter(string name, DbDataType dbDataType, ParameterDirection direction)
            : this(name, dbDataType, null, direction)
        {
        }

        public string Name { get; }

        public DbDataType DbDataType { get; }

        public object Value { get; set; }

        public ParameterDirection Direction { get; }
    }
}
