/*
 * Builds combo-box entries for the filter form. Active entries of the property category domain
 * give their text and ID. LM_ND_NUMBER_DOMAIN features give a composed label and their FID. Both
 * methods are iterators, so the queries run only when the form enumerates them.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.CH.LandCH.Filter
{
	static class PropertyHelper
	{
		internal static IEnumerable<ComboBoxItem<long>> LoadPropertyTypes(Document document)
		{			
			var allPropertyTypes = document.Connection.Domains.Get("LM_OW_PROP_CATEGORY_TBD").Entries.OfType<DomainEntry>().Where(item => item.Active);

			foreach(var item in allPropertyTypes)
			{
				var propertyType = new ComboBoxItem<long>();

				propertyType.Text = item.Value;
				propertyType.Value = item.ID;

				yield return propertyType;
			}
		}

		internal static IEnumerable<ComboBoxItem<long>> LoadNbIdent(Document document)
		{
			var ndClass = document.Connection.FeatureClasses.Get("LM_ND_NUMBER_DOMAIN");
			var allNbIdents = ndClass.GetFeatures();

			foreach (Feature feature in allNbIdents)
			{
				var nbIdent = new ComboBoxItem<long>();
				try
				{
					nbIdent.Text = GetNDName(document, feature);
				}
				catch
				{
					// A feature whose label cannot be built is left out of the list.
					continue;
				}

				nbIdent.Value = feature.FID;

				yield return nbIdent;
			}
		}

		private static string GetNDName(Document document, Feature feature)
		{

			var numberND = feature.Attributes.Get("NUMBERND").ValueString;

			var cID = feature.Attributes.Get("ID_CANTON").ValueInt;

			var canton = document.Connection.Domains.Get("LM_ND_CANTON_TBD").Entries.OfType<DomainEntry>().FirstOrDefault(item => item.ID == cID);

			// The label reads "NUMBERND - canton (FID)". The canton is the matched domain entry as
			// formatted by string.Format, and it becomes empty when no entry has that ID.
			return string.Format("{0} - {1} ({2})", numberND, canton, feature.FID);
		}
	}
}
