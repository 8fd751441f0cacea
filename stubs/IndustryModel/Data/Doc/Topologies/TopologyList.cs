// Stand-in for the Industry Model's topologies of a document (TBConnection.Topologies, kept in
// memory; new TopologyList(connection) reads them from the TB_TOPOLOGY table).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class TopologyList : List<Topology>
    {
        public TopologyList()
        {
        }

        /// <summary>The topologies of the document: the rows (ID, NAME) of its TB_TOPOLOGY table.</summary>
        public TopologyList(TBConnection connection)
        {
            if (!connection.ExistsTable("TB_TOPOLOGY"))
            {
                return;
            }
            using (var command = new Mono.Data.Sqlite.SqliteCommand("SELECT ID, NAME FROM TB_TOPOLOGY ORDER BY ID", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Add(new Topology(Convert.ToInt64(reader.GetValue(0)), reader.GetString(1)));
                }
            }
        }

        /// <summary>The topology of that name, or null.</summary>
        public Topology this[string name] => this.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}
