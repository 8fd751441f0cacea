// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.Workspace: a workspace (project) of the
// system database, made from its row of TB_WORKSPACE, with its documents.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Sys
{
    public class Workspace
    {
        private readonly SysConnection connection;

        public Workspace(SysConnection connection, Row row)
        {
            this.connection = connection;
            ID = new Guid(row.Attributes["ID"].ValueString);
            Name = row.Attributes["NAME"].ValueString;
        }

        public Guid ID { get; }

        public string Name { get; }

        public List<WorkspaceDocument> WorkspaceDocuments => connection.WorkspaceDocumentList.Where(d => d.WorkspaceId == ID).ToList();

        /// <summary>The industry models of the workspace.</summary>
        public IEnumerable<Forms.Document> Documents => WorkspaceDocuments.Select(d => d.Document);
    }
}
