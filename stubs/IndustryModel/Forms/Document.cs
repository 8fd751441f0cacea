// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Document: one open document.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Forms
{
    public class Document
    {
        public Document(Application application, TBConnection connection)
        {
            Application = application;
            Connection = connection;
        }

        public Application Application { get; }

        public TBConnection Connection { get; }

        public string Name => Connection.DocumentName;

        private Map.MapControl map;

        /// <summary>The map (drawing window) of the document.</summary>
        public Map.MapControl Map => map ?? (map = new Map.MapControl(this));

        /// <summary>The forms of the feature classes.</summary>
        public Dialogs.DialogCollection Dialogs { get; } = new Dialogs.DialogCollection();

        /// <summary>The document's context menus.</summary>
        public Menus ContextMenus { get; } = new Menus();
    }
}
