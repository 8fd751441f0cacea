/*
 * Filters the features of the current feature's class by a number range. ShowFilter opens a
 * FilterForm, which calls back into CreateFilter with the typed from/to values. SetFilterToForm
 * then writes the matching FIDs into the dialog's Filter and refreshes it. The extra combo-box
 * panel, with its filters by number domain and property type, is used only when the current
 * feature belongs to LM_OW_PROPERTY. numberAttr names the attribute whose string value is tested
 * against the range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.CH.LandCH.Logic;

namespace BELDERIX.IM.CH.LandCH.Filter
{
	public class FilterController
	{
		private Document document;
		private Dialog dialog;
		private Feature currentFeature;
		private bool showPanel;
		private string numberAttr;

		/// <summary>
		/// With a null currentFeature, showPanel stays false, and the class lookup inside
		/// CreateFilter throws, which its catch turns into an empty result.
		/// </summary>
		public FilterController(Document doc, Dialog dialog, Feature currentFeature, string numberAttr)
		{
			document = doc;
			this.dialog = dialog;
			this.numberAttr = numberAttr;

			if(currentFeature != null)
			{
				this.currentFeature = currentFeature;
				showPanel = currentFeature.FeatureClass.Name.Equals("LM_OW_PROPERTY");
			}
		}

		internal void ShowFilter()
		{
			var f = new FilterForm(this);
			f.ShowPanel(showPanel);

			if(showPanel)
			{
				f.SetNbIdent(PropertyHelper.LoadNbIdent(document));
				f.SetPropertyType(PropertyHelper.LoadPropertyTypes(document));

				// Preselects the combo entries that match the current feature's own attribute
				// values.
				f.SetNbIdentIndex(GetFidIdentND(currentFeature));
				f.SetPropertyTypeIndex(GetFidPropertyType(currentFeature));
			}

			f.ShowDialog();
		}

		internal void SetFilterToForm(IEnumerable<long> fids)
		{
			dialog.Filter = fids.BuildUnlimitedFIDInJoin(100);
			dialog.Refresh();
		}

		internal IEnumerable<long> CreateFilter(string from, string to)
		{
			try
			{
				var features = document.Connection.FeatureClasses.Get(currentFeature.FeatureClass.Name).GetFeatures().OfType<Feature>();

				return CreateFilter(features, from, to, (feature) => GetPropertyNumber(feature, numberAttr))
				       .Select(feature => feature.FID);
			}
			catch
			{
				return Enumerable.Empty<long>();
			}
		}

		internal IEnumerable<long> CreateFilter(string from, string to, long nbIdent, long propertyType)
		{
			try
			{
				var features = document.Connection.FeatureClasses.Get(currentFeature.FeatureClass.Name).GetFeatures().OfType<Feature>();

				// A value of 0 comes from the form's "All" entry, so this criterion is skipped.
				if(nbIdent > 0)
				{
					features = features.Where(item => GetFidIdentND(item) == nbIdent);
				}

				if(propertyType > 0)
				{
					features = features.Where(item => GetFidPropertyType(item) == propertyType);
				}

				// ToList runs the query inside the try, so an exception while reading attributes
				// still returns an empty sequence.
				return CreateFilter(features, from, to, (feature) => GetPropertyNumber(feature, numberAttr)).Select(feature => feature.FID).ToList();
			}
			catch
			{
				return Enumerable.Empty<long>();
			}
		}

		/// <summary>
		/// Keeps items whose last number lies between from and to, inclusive; the prefix of from
		/// chooses an extra test. For from "AB10", prefix "AB" keeps only items starting with "ab"
		/// in any case, and those must also fall in the range.
		/// </summary>
		public IEnumerable<TItem> CreateFilter<TItem>(IEnumerable<TItem> list, string from, string to, Func<TItem, string> mapToString)
		{
			try
			{
				var longFrom = from.GetLastNumberValueFromString();
				var longTo = to.GetLastNumberValueFromString();

				var prefix = GetPrefix(from);

				Func<TItem, bool> filter;

				if(prefix.Equals("*"))
				{
					// * wildcard was used, prefix is number
					filter = (item) => mapToString(item).GetLastNumberValueFromString() >= longFrom;
				}
				else if(!string.IsNullOrEmpty(prefix))
				{
					// we have a prefix like AB143, filter for prefix, maybe redundant since we filter for to / from values anyway
					filter = (item) => mapToString(item).ToUpper().StartsWith(prefix.ToUpper());
				}
				else
				{
					// no prefix, number entered
					filter = (item) => mapToString(item).GetNumberValueFromString() >= longFrom;
				}

				// parsing of numbers went wrong
				if(longFrom < 0 || longTo < 0)
				{
					return Enumerable.Empty<TItem>();
				}

				// Returns a deferred query: the filter and the range test run per item only when
				// the caller enumerates it.
				return list.Where(feature => filter(feature) && IsBetweenInclusive(mapToString(feature), longFrom, longTo));
			}
			catch
			{
				return Enumerable.Empty<TItem>();
			}
		}

		private bool IsBetweenInclusive(string valueToCheck, long longFrom, long longTo)
		{
			var idLong = valueToCheck.GetLastNumberValueFromString();
			// Parse results below zero never count as in range.
			return idLong > -1 && idLong >= longFrom && idLong <= longTo;
		}

		private string GetPropertyNumber(Feature feature, string attrName)
		{
			Autodesk.Map.IM.Data.Attribute attr;
			if (!feature.Attributes.TryGet(attrName, out attr))
			{
				// A missing attribute maps to an empty string instead of throwing.
				return string.Empty;
			}

			return attr.ValueString;
		}

		/// <summary>
		/// Returns the text before the last run of digits. "AB143" splits on non-digits into "" and
		/// "143", giving "AB"; "143" gives ""; "*143" gives "*". A value ending in non-digits gives
		/// "", because the last piece is empty and IndexOf("") is 0. IndexOf finds the first
		/// occurrence, so "12-12" also gives "".
		/// </summary>
		private string GetPrefix(string value)
		{
			try
			{
				var splitted = Regex.Split(value, @"\D+");
				return value.Substring(0, value.IndexOf(splitted[splitted.Length - 1]));
			}
			catch
			{
				//We dont need the prefix, so its ok to just return empty String
				return string.Empty;
			}
		}

		/// <summary>
		/// Read as long so it compares with the combo values, which are FIDs of LM_ND_NUMBER_DOMAIN
		/// features and domain entry IDs.
		/// </summary>
		private long GetFidIdentND(Feature feature)
		{
			return feature.Attributes.Get("FID_IDENTND").ValueLong;
		}

		private long GetFidPropertyType(Feature feature)
		{
			return feature.Attributes.Get("ID_PROPERTY_TYPE").ValueLong;
		}
	}
}
