/*
 * Switches chosen entries of several domain tables on or off. SetVersion passes each domain name,
 * entry key and wanted flag to UpdateDomain, which finds the entry and writes the new flag back at
 * once.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;

namespace BELDERIX.LM.BE.Kantonskit.DataModel
{
	internal static class Version250000
	{
		internal static void SetVersion(DocumentStructure updateHelper)
		{
			if (updateHelper is null)
				throw new ArgumentNullException(nameof(updateHelper));

			TBConnection connection = updateHelper.TBConnection;

			// Each call touches one distinct domain and key pair, so the order does not matter.
			// For example, keys 29, 55 and 81 of LM_LC_CATEGORY_TBD become active, while 22 and 27
			// become inactive.
			UpdateDomain("LM_CP_PCP_CATEGORY_TBD", 7, true, connection);
			UpdateDomain("LM_CP_PCP_MARK_TBD", 1, false, connection);
			UpdateDomain("LM_CP_PCP_MARK_TBD", 10001, false, connection);
			UpdateDomain("LM_LC_CATEGORY_TBD", 22, false, connection);
			UpdateDomain("LM_LC_CATEGORY_TBD", 27, false, connection);
			UpdateDomain("LM_LC_CATEGORY_TBD", 29, true, connection);
			UpdateDomain("LM_LC_CATEGORY_TBD", 55, true, connection);
			UpdateDomain("LM_LC_CATEGORY_TBD", 81, true, connection);
			UpdateDomain("LM_OW_POINT_MARK_TBD", 1, false, connection);
			UpdateDomain("LM_OW_POINT_MARK_TBD", 10001, false, connection);
			UpdateDomain("LM_PI_LINETYPE_TBD", 10000, false, connection);
		}

		/// <summary>
		/// A missing domain or key makes the call return without change, so absent entries raise no
		/// error and a repeated run gives the same result.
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

			DomainEntry domainEntry = domain.Entries[key];

			domainEntry.Active = active;
			domainEntry.Update();
		}
	}
}
