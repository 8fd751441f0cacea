/*
 * Writes the short values of domain entries from the resource set for the current UI culture,
 * matching each resource to a domain entry by its key.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Resources;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.DataModel
{
	public static class UpdateShortValueDomain
	{
		public static void Update(DocumentStructure updateHelper, ResourceManager resourceManager)
		{
			if (updateHelper == null)
			{
				throw new ArgumentNullException(nameof(updateHelper));
			}

			if (resourceManager == null)
			{
				throw new ArgumentNullException(nameof(resourceManager));
			}

			var connection = updateHelper.TBConnection;
			foreach (DictionaryEntry resource in resourceManager.GetResourceSet(CultureInfo.CurrentUICulture,
				         true, true))
			{
				// A key needs at least three parts separated by "__". The second part names the
				// domain and the third is the entry ID, so "x__Status__5" targets entry 5 of
				// domain Status. A non-numeric third part makes long.Parse throw.
				var t = resource.Key.ToString().Split(new[] { "__" }, StringSplitOptions.None);
				if (t.Length < 3)
					continue;

				var domainName = t[1];
				var entryID = long.Parse(t[2]);
				if (connection.Domains.Contains(domainName) == false)
				{
					continue;
				}

				var domain = updateHelper.TBConnection.Domains.Get(domainName);
				if (domain == null)
				{
					updateHelper.SendUpdateInfoMessage(UpdateMessageType.Detail,
						string.Format(Resources.UpdateShortValueDomain_DomainTableNotFound,
							domainName));
					continue;
				}

				var domainEntry = domain.Entries.OfType<Autodesk.Map.IM.Data.DomainEntry>()
				                        .FirstOrDefault(item => item.ID == entryID);

				if (domainEntry == null)
					continue;

				// Empty or whitespace values are skipped, so a resource cannot clear an existing
				// short value.
				var value = resource.Value.ToString();

				if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
					continue;

				domainEntry.ShortValue = value;
				domainEntry.Update();
			}
		}
	}
}
