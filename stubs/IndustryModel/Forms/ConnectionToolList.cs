// Stand-in for the Industry Model application's connection tools: the connection the application
// works on (its system connection, else the active document's).
namespace Autodesk.Map.IM.Forms
{
    public class ConnectionToolList
    {
        private readonly Application application;

        internal ConnectionToolList(Application application)
        {
            this.application = application;
        }

        public Data.Provider.Connection Connection =>
            (Data.Provider.Connection)application.Connection ?? application.ActiveDocument?.Connection;
    }
}
