/*
 * Upgrades the data model to version 25 by switching individual domain entries on or off in place.
 * SetVersion takes the connection from the update helper and calls UpdateDomain once per domain
 * name and key, passing whether that entry should end up active. UpdateDomain looks up the domain
 * and the entry through the connection, skips silently when either is absent, and otherwise sets
 * Active and calls Update on the entry. Each call touches a distinct domain and key pair, so the
 * calls do not depend on each other's order.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    /// <summary>
    /// Data updater to version 25
    /// </summary>
    internal static class Version250000
    {
        /// <summary>
        /// Sets the document version to 25.0.0.0
        /// </summary>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // A null helper is rejected before any domain is touched, so no partial change is
            // made.
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // This one connection is shared by every UpdateDomain call below.
            TBConnection connection = updateHelper.TBConnection;

            // Each call names one domain and key; passing false deactivates the entry, so key 1 of
            // LM_CP_PCP_MARK_TBD ends up inactive.
            UpdateDomain("LM_CP_PCP_MARK_TBD", 1, false, connection);
            UpdateDomain("LM_CP_PCP_MARK_TBD", 10000, false, connection);
            UpdateDomain("LM_CP_PCP_MARK_TBD", 10001, false, connection);

            UpdateDomain("LM_LC_CATEGORY_TBD", 27, false, connection);
            // Keys 29 and 53 here are the only entries in the whole method that are set to active.
            UpdateDomain("LM_LC_CATEGORY_TBD", 29, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 39, false, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 48, false, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 53, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 54, false, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 58, false, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 59, false, connection);

            UpdateDomain("LM_OW_POINT_MARK_TBD", 1, false, connection);
            UpdateDomain("LM_OW_POINT_MARK_TBD", 10000, false, connection);
            UpdateDomain("LM_OW_POINT_MARK_TBD", 10001, false, connection);

            UpdateDomain("LM_PI_LINETYPE_TBD", 10000, false, connection);

            UpdateDomain("LM_PI_OBJECT_CATEGORY_TBD", 10000, false, connection);
            UpdateDomain("LM_PI_OBJECT_CATEGORY_TBD", 2, false, connection);

            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 13, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 14, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 20, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 25, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 31, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 33, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 34, false, connection);

            UpdateDomain("LM_TD_TOLERANCEDEGREE_TBD", 6, false, connection);

            UpdateDomain("LM_VALIDITY_TBD", 3, false, connection);
            UpdateDomain("LM_VALIDITY_TBD", 6, false, connection);
        }

        /// <summary>
        /// Updates a single domain entry
        /// </summary>
        private static void UpdateDomain(string domainName, Int64 key, Boolean active, TBConnection connection)
        {
            // A domain missing from the connection is skipped without error, so the upgrade still
            // runs where that domain does not exist.
            if (!connection.Domains.Contains(domainName))
            {
                return;
            }

            Domain domain = connection.Domains[domainName];

            // An absent key is likewise ignored rather than raising, leaving the remaining calls
            // unaffected.
            if (!domain.Entries.Contains(key))
            {
                return;
            }

            // The local name objectCategory is used for entries of every domain, not only the
            // category domains.
            DomainEntry objectCategory = domain.Entries[key];
            objectCategory.Active = active;
            objectCategory.Update();
        }
    }
}
