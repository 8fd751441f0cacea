// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.DataParameterCollection: the
// parameters of a command.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Provider
{
    public class DataParameterCollection
    {
        private readonly SqliteParameterCollection inner;
        private readonly List<DataParameter> parameters = new List<DataParameter>();

        internal DataParameterCollection(SqliteParameterCollection inner)
        {
            this.inner = inner;
        }

        public void Add(DataParameter parameter)
        {
            parameters.Add(parameter);
            inner.Add(parameter.Inner);
        }

        public void Remove(DataParameter parameter)
        {
            parameters.Remove(parameter);
            inner.Remove(parameter.Inner);
        }

        /// <summary>The parameter of that name, or null.</summary>
        public DataParameter this[string name] => parameters.Find(p => p.Name == name);

        public int Count => parameters.Count;
    }
}
