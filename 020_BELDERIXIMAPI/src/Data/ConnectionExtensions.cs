/*
 * Reads the TB_SETTINGS rows of one theme and turns each into a SettingResult whose scope, all
 * users or current user, comes from the USER_ID column. Both public filters run the shared query
 * and keep one scope. The all-users variant materializes its list, while the current-user variant
 * stays lazy. A separate helper gets a batch-save document name and falls back to the connection
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.API.Core.Diagnostics;
using BELDERIX.IM.API.Functions;
using Dependency = Autodesk.Map.IM.Settings.Dependency;

namespace BELDERIX.IM.API.Data
{
    public static class ConnectionExtensions
    {
        /// <summary>
        ///     Get all settings by given itemThema.
        /// </summary>
        /// <param name="tbConnection">The TB connection.</param>
        /// <param name="itemThema">The item thema.</param>
        /// <returns>The list of settings for given itemThema</returns>
        public static IEnumerable<SettingResult> GetTbSettingsByItemThema(this TBConnection tbConnection, string itemThema)
        {
            // This is an iterator, so the command is created and the query runs only when
            // enumeration starts. Command and reader stay open until enumeration ends or the
            // enumerator is disposed. A null itemThema fails at first enumeration, not at the
            // call.
            using (Command command = tbConnection.CreateCommand())
            {
                // The theme is upper-cased, quote-escaped and compared with LIKE, so any % or _ in
                // it acts as a wildcard.
                command. CommandText = $"SELECT ITEMKEY, ITEMVALUE, USER_ID FROM TB_SETTINGS WHERE ITEMTHEMA like '{SqlHelper.EscapeSingleQuotes(itemThema.ToUpperInvariant())}'";

                using (DataReader reader = command.ExecuteReader())
                {
                    int keyIndex = reader.GetOrdinal("ITEMKEY");
                    int valueIndex = reader.GetOrdinal("ITEMVALUE");
                    int userIndex = reader.GetOrdinal("USER_ID");

                    while (reader.Read())
                    {
                        // Rows with a null or empty value are skipped. A null USER_ID becomes
                        // empty and so counts as current user, and a null key becomes "invalid
                        // key".
                        if (!string.IsNullOrEmpty(reader.GetString(valueIndex)))
                        {
                            string userId = reader.GetString(userIndex) ?? string.Empty;
                            string key = reader.GetString(keyIndex) ?? "invalid key";
                            string value = reader.GetString(valueIndex);

                            // The result keeps itemThema as it was passed, not upper-cased.
                            yield return new SettingResult(GetCurrentDependency(userId), itemThema, key, value);
                        }
                    }
                }
            }
        }

        public static IEnumerable<SettingResult> GetTbSettingsAllUsersByItemThema(this TBConnection connection, string itemThema)
        {
            EnsureConnection(connection);
            // ToList runs the query now, so the reader is closed before the method returns.
            return GetTbSettingsByItemThema(connection, itemThema).Where(setting => setting.Dependency == Dependency.AllUsers).ToList();
        }

        public static IEnumerable<SettingResult> GetTbSettingsCurrentUserByItemThema(this TBConnection connection, string itemThema)
        {
            EnsureConnection(connection);
            // The result is not materialized, so each enumeration runs the query again, while the
            // null check above still runs at the call.
            return GetTbSettingsByItemThema(connection, itemThema)
                .Where(setting => setting.Dependency == Dependency.CurrentUser);
        }

        private static void EnsureConnection(TBConnection connection)
        {
            connection.ThrowIfIsNull(nameof(connection));
        }

        private static Dependency GetCurrentDependency(string userId)
        {
            // Only the exact, case-sensitive text ALL means all users, so "all", an empty ID or a
            // real user ID gives CurrentUser.
            return userId.Equals("ALL") ? Dependency.AllUsers : Dependency.CurrentUser;
        }

        /// <summary>
        /// Gets the name of the batch save document.
        /// provides a fallback in case the value is not provided regularly with connection.DocumentName
        /// </summary>
        /// <param name="tbConnection">The tb connection.</param>
        /// <returns>The name of the document.</returns>
        public static string GetBatchSaveDocumentName(this TBConnection tbConnection)
        {
            if (!string.IsNullOrEmpty(tbConnection.DocumentName))
            {
                return tbConnection.DocumentName;
            }
            // The fallback takes the first segment that starts exactly with Username=, with no
            // leading space. For "Data Source=X;Username=GIS" the result is GIS.
            string[] conStrArray = tbConnection.ConnectionString.Split(';');
            foreach (string conStr in conStrArray)
            {
                if (conStr.StartsWith("Username="))
                {
                    return conStr.Replace("Username=", "");
                }
            }
            return "unknow";
        }
    }
}
