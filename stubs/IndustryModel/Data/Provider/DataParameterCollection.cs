// Stand-in for the Industry Model's parameters of a command; each is bound under its name, also where the text writes it the Oracle way (":name"), which SQLite reads too.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Provider
{

    public class DataParameterCollection : List<DataParameter>
    {
        private readonly SqliteCommand command;

        internal DataParameterCollection(SqliteCommand command)
        {
            this.command = command;
        }

        public new void Add(DataParameter parameter)
        {
            base.Add(parameter);
            command.Parameters.Add(new SqliteParameter(":" + parameter.Name, parameter.Value));
        }

        public new bool Remove(DataParameter parameter)
        {
            command.Parameters.RemoveAt(":" + parameter.Name);
            return base.Remove(parameter);
        }
    }
}
