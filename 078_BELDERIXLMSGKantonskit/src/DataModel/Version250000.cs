/*
 * Sets the Active flag of chosen entries in named lookup domains through the update helper's
 * connection. SetVersion reads the connection once and passes it to UpdateDomain for each domain
 * name and key pair. A value of false deactivates an entry and true activates it. UpdateDomain
 * skips any pair whose domain or key is missing, so the step raises no error on a database that
 * lacks some of them.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using System;
namespace BELDERIX.LM.SG.Kantonskit.DataModel
{
    internal static class Version250000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }
            // The null check above must come first, because this property read would otherwise
            // fail on a null helper. The single connection is then shared by every UpdateDomain
            // call.
            TBConnection connection = updateHelper.TBConnection;
            // Each pair of domain name and key appears only once in this list, so no call
            // overrides another and the order of calls does not change the result. For example,
            // key 1 of LM_CP_PCP_MARK_TBD ends up inactive.
            UpdateDomain("LM_CP_PCP_MARK_TBD", 1L, false, connection);
            UpdateDomain("LM_CP_PCP_MARK_TBD", 10001L, false, connection);
            UpdateDomain("LM_CP_PROTECTIONTYPE_TBD", 4L, false, connection);
            UpdateDomain("LM_CP_PROTECTIONTYPE_TBD", 5L, false, connection);
            UpdateDomain("LM_CP_PROTECTIONTYPE_TBD", 9L, false, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 22L, false, connection);
            // Within one domain the flags differ per key. Key 22 of LM_LC_CATEGORY_TBD is
            // deactivated, while keys 23 to 81 listed here are activated.
            UpdateDomain("LM_LC_CATEGORY_TBD", 23L, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 28L, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 33L, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 34L, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 35L, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 51L, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 55L, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 57L, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 60L, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 61L, true, connection);
            UpdateDomain("LM_LC_CATEGORY_TBD", 81L, true, connection);
            UpdateDomain("LM_OW_POINT_MARK_TBD", 1L, false, connection);
            UpdateDomain("LM_OW_POINT_MARK_TBD", 10001L, false, connection);
            UpdateDomain("LM_PI_LINETYPE_TBD", 10000L, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 101L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 102L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 103L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 104L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 13L, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 19L, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 2L, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 26L, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 39L, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 4L, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 59L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 60L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 61L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 62L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 64L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 66L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 69L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 71L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 72L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 73L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 74L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 75L, true, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 8L, false, connection);
            UpdateDomain("LM_SO_OBJECT_CATEGORY_TBD", 96L, true, connection);
        }
        /// <summary>
        /// Looks up the domain by name, then the entry by key, and sets that entry's Active flag to
        /// the given value. Any missing lookup ends the method quietly.
        /// </summary>
        private static void UpdateDomain(string domainName, long key, bool active, TBConnection connection)
        {
            // A domain absent from the connection is not an error. The call simply does nothing.
            if (!connection.Domains.Contains(domainName))
            {
                return;
            }
            Domain domain = connection.Domains[domainName];
            // An unknown key is skipped the same way, so a pair that matches no entry leaves the
            // domain unchanged.
            if (!domain.Entries.Contains(key))
            {
                return;
            }
            DomainEntry domainEntry = domain.Entries[key];
            // The flag is assigned even when it already has the requested value.
            domainEntry.Active = active;
            // Update is called for each entry straight after its flag changes, rather than once
            // for all entries at the end.
            domainEntry.Update();
        }
    }
}
