// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.WorkspaceDocumentList: the documents of
// the workspaces of the system database, by the documents' ids (links to unknown documents are left out).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Sys
{
    public class WorkspaceDocumentList : IEnumerable<WorkspaceDocument>
    {
        private readonly List<WorkspaceDocument> links;

        internal WorkspaceDocumentList(SysConnection connection)
        {
            var documents = connection.Documents;
            links = connection.Read("TB_WORKSPACE_DOCUMENT", "SELECT WORKSPACE_ID, DOCUMENT_ID FROM TB_WORKSPACE_DOCUMENT")
                .Select(row => new { Workspace = new Guid(Convert.ToString(row[0])), Document = documents[new Guid(Convert.ToString(row[1]))] })
                .Where(l => l.Document != null).Select(l => new WorkspaceDocument(l.Workspace, l.Document)).ToList();
        }

        public IEnumerator<WorkspaceDocument> GetEnumerator() => links.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
