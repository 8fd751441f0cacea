/*
 * Extension helpers for dialog plug-ins: a check for a named control on the dialog, and map
 * prompts that let the user pick one feature or several.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Map.PromptResults;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.CH.DistrictHeating.Functions
{
	internal static class DialogExtensions
	{
		public static bool CheckIsControlOnForm(this DialogPlugIn plugin, string labelName)
		{
			return plugin.Dialog.Controls.Contains(labelName);
		}

		public static Feature? SelectFromMap(this DialogPlugIn plugin, string featureClass)
		{
			try
			{
				if( !plugin.Document.Map.ChooseFeature(Properties.Resources.SelectInMap, out var chosenFeature, out var chosenFeatureClass, out _, out _) || chosenFeature == null || featureClass == null)
				{
					return null;
				}

				// The class name must match exactly. A feature of another class returns null, as
				// do a cancelled prompt, a null class name and any exception.
				if (chosenFeatureClass.Name.Equals(featureClass))
				{
					return chosenFeature;
				}

				return null;
			}
			catch { return null; }
		}

		/// <summary>
		/// Tries to return the selected features in the MAP
		/// </summary>
		/// <param name="plugin"></param>
		/// <param name="allowedFeatureClasses">List of the feature class names which are allowed to return</param>
		/// <returns></returns>
		public static IEnumerable<Feature> SelectMultipleFromMap(this DialogPlugIn plugin, IEnumerable<string> allowedFeatureClasses)
		{
			// The method is an iterator, so the prompt appears only when the result is first
			// enumerated, and again on every new enumeration; features whose class name is not in
			// the allowed list are skipped.
			MapPromptFeatureListResult selRes = plugin.Document.Map.SelectFeatures(Properties.Resources.SelectInMap);
			foreach (var feature in selRes.FeatureList)
			{
				if (allowedFeatureClasses.Contains(feature.FeatureClass.Name))
				{
					yield return feature;
				}
			}
		}

		/// <summary>
		/// Unlike the overload above, this one accepts a chosen feature of any class.
		/// </summary>
		public static Feature? SelectFromMap(this DialogPlugIn plugin)
		{
			try
			{
				if (!plugin.Document.Map.ChooseFeature(Properties.Resources.SelectInMap, out var chosenFeature, out _, out _, out _))
				{
					return null;
				}

				return chosenFeature;
			}
			catch { return null; }
		}
	}
}
