// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.WorkspaceDocument: a document of a
// workspace.
using System;

namespace Autodesk.Map.IM.Data.Sys
{
    public class WorkspaceDocument
    {
        internal WorkspaceDocument(Guid workspaceId, Forms.Document document)
        {
            WorkspaceId = workspaceId;
            Document = document;
        }

        public Guid WorkspaceId { get; }

        public Forms.Document Document { get; }

        public Guid DocumentId => Document.ID;
    }
}
