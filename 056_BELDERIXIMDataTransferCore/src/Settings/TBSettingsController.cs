/*
 * Reads and writes string settings under one fixed theme, either in a connection's database
 * setting table or in a document's settings. Connection entries are keyed by theme, key, the
 * shared user id "ALL" and a null machine id. Document entries use the user dependency. Null or
 * empty connections, documents or keys make reads return an empty string and make writes do
 * nothing, so callers cannot tell a missing entry from bad input.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Forms;
using System.Linq;

namespace BELDERIX.IM.Data.Transfer.Core.Settings
{
    internal static class TBSettingsController
    {
        private const string THEME = "OI_SYNC";
        private const Dependency USER = Dependency.User;
        private const string USERID = "ALL";
        /// <summary>
        /// ReadSetting matches only entries whose MachineId equals this null value.
        /// </summary>
        private const string MACHINEID = null;

        /// <summary>
        /// Inserts the value, or overwrites an existing non-empty value for the key; null or empty
        /// input is ignored.
        /// </summary>
        public static void WriteSetting(TBConnection conn, string key, string value)
        {
            if (conn == null || string.IsNullOrEmpty(key) || string.IsNullOrEmpty(value))
            {
                return;
            }

            // An entry whose stored value is empty counts as missing, so it is inserted again
            // rather than updated.
            if (string.IsNullOrEmpty(ReadSetting(conn, key)))
            {
                conn.TbSettings.Insert(new TbSetting(THEME, key, USERID, null, value));
            }
            else
            {
                conn.TbSettings.Update(new TbSetting(THEME, key, USERID, null, value));
            }
        }

        public static void WriteSetting(Document document, string key, string value)
        {
            if (document == null || string.IsNullOrEmpty(key) || string.IsNullOrEmpty(value))
            {
                return;
            }

            document.Settings.Write(THEME, key, USER, value);
        }

        public static string ReadSetting(TBConnection conn, string key)
        {
            if (conn == null || string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            // Takes the first entry that matches all four fields; any further matches are ignored.
            TbSetting databaseSetting = conn.TbSettings.OfType<TbSetting>().FirstOrDefault(item => item.Key == key && item.Theme == THEME && item.UserId == USERID && item.MachineId == MACHINEID);
            if (null == databaseSetting)
            {
                return string.Empty;
            }

            return databaseSetting.Value;
        }

        public static string ReadSetting(Document document, string key)
        {
            if (document == null || string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            // Reads with the same theme and user dependency that WriteSetting uses, so a value
            // written there is found here.
            return document.Settings.ReadString(THEME, key, USER);
        }
    }
}
