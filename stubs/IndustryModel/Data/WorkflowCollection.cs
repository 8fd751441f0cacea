// Stand-in for the Industry Model's workflows of a document (TBConnection.Workflows): the rows of
// the TB_WORKFLOW table (ID, NAME, CAPTION, ID_PARENT, PICTURE, PRIORITY, SCRIPT, IS_SYSTEM,
// TARGET), which a data model update writes.
using System;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class WorkflowCollection
    {
        private readonly TBConnection connection;

        internal WorkflowCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>The workflow of that name, or null.</summary>
        public Workflow this[string name]
        {
            get
            {
                if (!connection.ExistsTable("TB_WORKFLOW"))
                {
                    return null;
                }
                using (var command = new SqliteCommand("SELECT ID, NAME, CAPTION FROM TB_WORKFLOW WHERE NAME = @name", connection.Database))
                {
                    command.Parameters.AddWithValue("@name", name);
                    using (var reader = command.ExecuteReader())
                    {
                        return reader.Read() ? new Workflow(Convert.ToInt64(reader[0]), reader.GetString(1), reader[2] as string) : null;
                    }
                }
            }
        }
    }
}
