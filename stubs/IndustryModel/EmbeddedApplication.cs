// Stand-in for the Industry Model's Autodesk.Map.IM.EmbeddedApplication: the application run outside
// the host on a file; its system connection names that file.
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Sys;

namespace Autodesk.Map.IM
{
    public class EmbeddedApplication
    {
        public EmbeddedApplication(string fileName)
        {
            var identifier = ConnectionIdentifier.Create<ConnectionIdentifier.SQLite>();
            identifier.FileName = fileName;
            ApplicationObject = new Forms.Application { Connection = new SysConnection(identifier) };
        }

        public Forms.Application ApplicationObject { get; }
    }
}
