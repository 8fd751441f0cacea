// Stand-in for the Industry Model's job templates of a document (TBConnection.JobTemplates): the rows
// of TB_JOB_TEMPLATE (ID, NAME), created when first needed; each template one object for the
// connection's life, its feature classes kept with it.
using System;
using System.Linq;
using Autodesk.Map.IM.Data.MetaData;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobTemplateCollection : MetaDataList<JobTemplate>
    {
        private readonly TBConnection connection;

        internal JobTemplateCollection(TBConnection connection)
            : base(() => new JobTemplate(connection))
        {
            this.connection = connection;
            using (var command = new SqliteCommand("CREATE TABLE IF NOT EXISTS TB_JOB_TEMPLATE (ID INTEGER PRIMARY KEY, NAME TEXT)", connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        protected override Table Table => new TemplateTable(connection);

        public bool Contains(string name) => this.Any(t => t.Name == name);

        public JobTemplate this[string name] => this.FirstOrDefault(t => t.Name == name);

        public new void Add(JobTemplate template)
        {
            if (Contains(template.Name))
            {
                throw new ArgumentException($"A job template {template.Name} exists already.");
            }
            base.Add(template);
        }

        /// <summary>Stores the template's changes (its name; its feature classes are kept with the object).</summary>
        public void Update(JobTemplate template)
        {
            if (!this.Contains(template))
            {
                throw new InvalidOperationException($"Job template {template.Name} is not added.");
            }
            template.Update();
        }

        private sealed class TemplateTable : Table
        {
            private readonly TBConnection connection;

            public TemplateTable(TBConnection connection)
            {
                this.connection = connection;
            }

            public override string TableName => "TB_JOB_TEMPLATE";

            public override TBConnection TableConnection => connection;

            public override Attributes Attributes => new DBTable(connection, TableName).Attributes;
        }
    }
}
