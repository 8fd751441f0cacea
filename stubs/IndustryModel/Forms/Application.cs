// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Application: the running host with its
// open documents.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms
{
    public partial class Application
    {
        public Application()
        {
            Documents = new DocumentList(this);
            Active = this;
            Services.Add(new Display.GraphicsGeneration.GraphicsGenerator());
        }

        /// <summary>The running application (the one created last).</summary>
        public static Application Active { get; private set; }

        /// <summary>The application's services (the graphics generator, ...).</summary>
        public ServiceList Services { get; } = new ServiceList();

        /// <summary>The user's id, under which the user's own settings are stored (TB_SETTINGS.USER_ID).</summary>
        public string UserId => System.Environment.UserName;

        /// <summary>The name of the user working in the application.</summary>
        public string Username => System.Environment.UserName;

        /// <summary>The application's connections.</summary>
        public ConnectionToolList ConnectionTools => new ConnectionToolList(this);

        /// <summary>The open documents.</summary>
        public DocumentList Documents { get; }

        /// <summary>The host's main menus.</summary>
        public Menus Menus { get; } = new Menus();

        /// <summary>Shows a message to the user (the stand-in host prints it).</summary>
        public void MessageBox(string prompt) => MessageBox(prompt, string.Empty);

        /// <summary>Opens the help at the topic (the stand-in host prints it).</summary>
        public void ShowHelp(string topic) => Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Help: {topic}");

        /// <summary>Runs the handler as the application's interaction with the map, with the data given.</summary>
        public void Interaction(Events.InteractionEventHandler handler, object data = null) => handler(this, new Events.InteractionEventArgs { Data = data });

        /// <summary>The user logged in: the one of the system connection, with the user groups the active document lists for that user.</summary>
        public Data.Sys.User User => new Data.Sys.User(ActiveDocument?.Connection);

        /// <summary>Asks the user a yes/no question (the stand-in host reads the answer); true for yes.</summary>
        public bool ConfirmBox(string prompt, string title) =>
            Autodesk.AutoCAD.EditorInput.Editor.NextAnswer($"Confirm \"{title}\": {prompt} [Yes/No]:")?.TrimStart('_').ToUpperInvariant().StartsWith("Y") == true;

        public void MessageBox(string prompt, string title) => MessageBox(prompt, title, System.Windows.Forms.MessageBoxIcon.None);

        public void MessageBox(string prompt, string title, System.Windows.Forms.MessageBoxIcon icon) =>
            Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Message \"{title}\": {prompt}");

        /// <summary>The open documents of an application, the active one among them.</summary>
        public class DocumentList : List<Document>
        {
            private readonly Application application;

            internal DocumentList(Application application)
            {
                this.application = application;
            }

            public Document Active => application.ActiveDocument;
        }

        public Document ActiveDocument { get; set; }

        /// <summary>Runs a step that works with the map, as the host does between the user's actions.</summary>
        public void Interaction(System.Action handler) => handler();

        public void Interaction(System.Func<bool> handler) => handler();

        /// <summary>The interface to the map window.</summary>
        public MapInterface MapInterface { get; } = new MapInterface();

        /// <summary>Shows an error to the user (the stand-in host prints it).</summary>
        public void ShowErrorMessage(System.Exception exception, string title, string message) =>
            Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Error \"{title}\": {message}");

        /// <summary>The application's settings (kept in the active document's database); null without one.</summary>
        public Autodesk.Map.IM.Settings.Database Settings => ActiveDocument == null ? null : new Autodesk.Map.IM.Settings.Database(ActiveDocument.Connection);

        /// <summary>The folder the application runs from.</summary>
        public string RootDirectory => System.AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>Reads the application's settings again (the stand-in reads them on each access).</summary>
        public void Refresh()
        {
        }

        /// <summary>A workspace (document) has been opened; raised by OpenDocument.</summary>
        public event System.EventHandler WorkspaceOpened;

        /// <summary>The connection to the system database.</summary>
        public Data.Sys.SysConnection Connection { get; set; }

        /// <summary>Opens a document on a SQLite file (a new empty one when null) and activates it.</summary>
        public Document OpenDocument(string sqliteFile)
        {
            var document = new Document(this, new Data.TBConnection(sqliteFile));
            Documents.Add(document);
            ActiveDocument = document;
            WorkspaceOpened?.Invoke(this, System.EventArgs.Empty);
            return document;
        }
    }
}
