// Stand-in for the Industry Model's Autodesk.Map.IM.Settings.Database: the settings stored in a
// document's database (Document.Settings).
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Settings
{
    public class Database : SettingsBase
    {
        public Database(TBConnection connection)
            : base(connection)
        {
        }

        /// <summary>The settings of the document for that user ("ALL": every user).</summary>
        public Database(TBConnection connection, string userName)
            : base(connection)
        {
        }
    }
}
