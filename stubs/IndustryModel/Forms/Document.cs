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
    }
}
