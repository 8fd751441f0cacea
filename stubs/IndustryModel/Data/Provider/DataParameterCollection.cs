// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.DataParameterCollection: the
// parameters of a command.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Provider
{
    public class DataParameterCollection : List<DataParameter>
    {
        /// <summary>The parameter of that name, or null.</summary>
        public DataParameter this[string name] => Find(p => p.Name == name);

        public DataParameter Add(string name, DbDataType dbDataType, object value, System.Data.ParameterDirection direction)
        {
            var parameter = new DataParameter(name, dbDataType, value, direction);
            Add(parameter);
            return parameter;
        }
    }
}
