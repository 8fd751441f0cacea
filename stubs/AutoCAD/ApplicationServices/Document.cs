// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.Document: one open drawing with its
// command line.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        public Document(string name)
        {
            Name = name;
            Editor = new Editor(this);
        }

        public string Name { get; }

        public Editor Editor { get; }

        public Database Database { get; } = new Database(true, false);

        /// <summary>The command running in the drawing ("" when none); set by the stand-in host.</summary>
        public string CommandInProgress { get; set; } = string.Empty;

        public bool IsReadOnly { get; }

        /// <summary>What SendStringToExecute queued; the host runs it once the current command has ended.</summary>
        public Queue<string> PostedStrings { get; } = new Queue<string>();

        public event CommandEventHandler CommandEnded;

        public DocumentLock LockDocument() => new DocumentLock();

        /// <summary>Queues text for the command line, as if typed; activate makes this the active drawing.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            PostedStrings.Enqueue(command);
            if (activate && Application.DocumentManager.MdiActiveDocument != this)
            {
                Application.DocumentManager.MdiActiveDocument = this;
            }
        }
    }
}
