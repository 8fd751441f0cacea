// Stand-in for the Industry Model's workspace handling of the application: opening a workspace of the
// system database opens its documents; closing it closes them.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Forms
{
    public partial class Application
    {
        private readonly List<Document> workspaceDocuments = new List<Document>();

        /// <summary>The open workspace, or null.</summary>
        public Data.Sys.Workspace Workspace { get; private set; }

        /// <summary>Opens the workspace of that name: each of its documents is opened on its file, the last one active.</summary>
        public void OpenWorkspace(string name)
        {
            Workspace = Connection?.Workspaces[name] ?? throw new System.ArgumentException($"There is no workspace {name}.");
            foreach (var workspaceDocument in Workspace.WorkspaceDocuments)
            {
                var document = new Document(this, workspaceDocument.Document.TBConnection);
                Documents.Add(document);
                workspaceDocuments.Add(document);
                ActiveDocument = document;
            }
            Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Workspace {name} opened");
            WorkspaceOpened?.Invoke(this, System.EventArgs.Empty);
        }

        public bool CanCloseWorkspace() => Workspace != null;

        /// <summary>Closes the workspace's documents.</summary>
        public void CloseWorkspace()
        {
            foreach (var document in workspaceDocuments)
            {
                Documents.Remove(document);
            }
            if (workspaceDocuments.Contains(ActiveDocument))
            {
                ActiveDocument = Documents.LastOrDefault();
            }
            workspaceDocuments.Clear();
            Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Workspace {Workspace?.Name} closed");
            Workspace = null;
        }
    }
}
