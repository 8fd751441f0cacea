/*
 * Sets the Active flag of chosen entries in several domain tables and writes each changed entry
 * back, using the connection taken from the update helper. SetVersion lists each table name, entry
 * key and wanted flag value. UpdateDomain finds the domain and entry for each of these and skips
 * silently when either is absent, so a missing table or key never throws. The calls run in the
 * order listed, and each one writes its own entry.
 */
namespace BELDERIX.LM.SO.Kantonskit.DataModel
{
    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Update;

    /// <summary>
    /// Migration script to data model version: 25.0.0.0.
    /// </summary>
    internal static class Version250000
    {
        /// <summary>
        /// Perform data model updates.
        /// </summary>
        /// <param name="updateHelper">Helper to handle data model update.</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // A null helper throws before any domain is read, so nothing is changed on that path.
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // The connection is fetched once and shared by every UpdateDomain call below.
            TBConnection connection = updateHelper.TBConnection;

            // The third argument is the new Active value: true makes the entry active, false makes
            // it inactive.
            UpdateDomain("LM_CP_PCP_CATEGORY_TBD", 7, true, connection);

            UpdateDomain("LM_CP_PCP_MARK_TBD", 1, false, connection);
            UpdateDomain("LM_CP_PCP_MARK_TBD", 10001, false, connection);

            UpdateDomain("LM_CP_PROTECTIONTYPE_TBD", 4, false, connection);
            UpdateDomain("LM_CP_PROTECTIONTYPE_TBD", 5, false, connection);
            UpdateDomain("LM_CP_PROTECTIONTYPE_TBD", 6, false, connection);
            UpdateDomain("LM_CP_PROTECTIONTYPE_TBD", 9, false, connection);

            // Each call handles one key, so calls in the same table do not depend on each other,
            // and repeating a key only sets the same flag again.
            UpdateDomain("LM_LC_CATEGORY_TBD", 20, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 22, false, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 23, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 24, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 25, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 26, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 28, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 33, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 34, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 35, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 44, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 45, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 50, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 51, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 52, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 53, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 55, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 56, true, connection);

            UpdateDomain("LM_OW_POINT_MARK_TBD", 1, false, connection);
            UpdateDomain("LM_OW_POINT_MARK_TBD", 10001, false, connection);

            UpdateDomain("LM_PI_LINETYPE_TBD", 10000, false, connection);

            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 101, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 16, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 2, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 66, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 76, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 94, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 95, true, connection);
        }

        /// <summary>
        /// The method looks up the domain by name and then the entry by key. For example, if key 22
        /// is absent from LM_LC_CATEGORY_TBD, the method returns at the second check and writes
        /// nothing.
        /// </summary>
        private static void UpdateDomain(string domainName, long key, bool active, TBConnection connection)
        {
            if (!connection.Domains.Contains(domainName))
            {
                return;
            }

            Domain domain = connection.Domains[domainName];
            if (!domain.Entries.Contains(key))
            {
                return;
            }

            DomainEntry entry = domain.Entries[key];
            entry.Active = active;
            // Update runs after the flag is set, so the new Active value is the one written back.
            entry.Update();
        }
    }
}
