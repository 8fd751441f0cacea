// Stand-in for the Industry Model's job templates of a document (TBConnection.JobTemplates): the rows
// of TB_JOB_TEMPLATE.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data.MetaData;

namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobTemplateList : MetaDataList<JobTemplate>
    {
        private readonly TBConnection connection;

        internal JobTemplateList(TBConnection connection)
            : base(() => new JobTemplate(connection))
        {
            this.connection = connection;
        }

        protected override Table Table => new TemplateTable(connection);

        private sealed class TemplateTable : Table
        {
            private readonly TBConnection connection;

            public TemplateTable(TBConnection connection)
            {
                this.connection = connection;
            }

            public override string TableName => "TB_JOB_TEMPLATE";

            public override TBConnection TableConnection => connection;
        }
    }
}
