/*
 * Compares the feature behind a dialog's current record with a model feature, and adds a warning
 * for each differing attribute during record checking. Check requires an IModelDialogPlugin that
 * is also a DialogPlugIn. It finds the first model feature in the settings' model class whose
 * USER_FLAG_MODEL equals the record's value. It then diffs only the attributes that both classes
 * share and that are not on the ignore list. Copy mode, unavailable records, and a missing feature
 * or model all end the check with no warnings.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Comparison;
using BELDERIX.IM.API.Comparison;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
	internal sealed class ModelAttributesChecker
	{
		public void Check(IModelDialogPlugin modelDialogPlugin, object sender, RecordCheckingEventArgs recordCheckingEventArgs)
		{
			// The settings come from the IModelDialogPlugin interface and the dialog from
			// DialogPlugIn, so a plugin that is not a DialogPlugIn is skipped.
			if(!(modelDialogPlugin is DialogPlugIn autoDeskDialogPlugin))
			{
				return;
			}

			if(autoDeskDialogPlugin.Dialog.Mode == DialogMode.Copy || !autoDeskDialogPlugin.Dialog.Record.Available)
			{
				return;
			}

			var currentFeatureClass = autoDeskDialogPlugin.Dialog.FeatureClass;
			var currentFeature = currentFeatureClass.GetFeature(autoDeskDialogPlugin.Dialog.Record.Fid());

			if(currentFeature == null)
			{
				return;
			}

			var modelFeatureClass = GetModelFeatureClass(modelDialogPlugin, autoDeskDialogPlugin);
			// When several model features share the flag value, only the first one returned is
			// compared.
			var modelFeatureToCompare = modelFeatureClass.GetFeatures(GetUserFlagModelWhereClause(currentFeature)).FirstOrDefault();

			if(modelFeatureToCompare == null)
			{
				return;
			}

			var diffResult = DiffFeatures(
				modelDialogPlugin,
				currentFeatureClass,
				modelFeatureClass,
				currentFeature,
				modelFeatureToCompare);

			if(diffResult.AreEqual)
			{
				return;
			}

			ShowWarnings(diffResult, recordCheckingEventArgs);
		}

		private void ShowWarnings(
			DiffResult diffResult,
			RecordCheckingEventArgs recordModifyCancelEventArgs)
		{
			// Each unequal child result gives one warning on its field. The message is formatted
			// with the record's value first and the model's value second, because the diff
			// compares current against model.
			var warningsToRaise = diffResult.ChildResults.Where(result => result.AreEqual == false);

			foreach(var warning in warningsToRaise)
			{
				recordModifyCancelEventArgs.AddWarning(warning.ComparedFieldName, string.Format(Resources.ModelAttributesCheckerValueIsDifferentToModelWarning, warning.First, warning.Second));
			}
		}

		private DiffResult DiffFeatures(
			IModelDialogPlugin modelDialogPlugin,
			FeatureClass currentFeatureClass,
			FeatureClass modelFeatureClass,
			Feature currentFeature,
			Feature modelFeatureToCompare)
		{

			var diffComparerFactory = new DiffComparerFactory();
			var attributeNamesToCompare = GetComparableAttributeNames(currentFeatureClass, modelFeatureClass, modelDialogPlugin.ModelAttributesCheckerSettings);

			// Single Attribute values use DiffMapAttributeComparer. Attributes collections use the
			// name-filtered comparer, which is also invoked directly below as the root of the
			// comparison.
			diffComparerFactory.AddTypeComparer(typeof(Autodesk.Map.IM.Data.Attribute), new DiffMapAttributeComparer());
			var diffMapOidAttributesComparer = new DiffMapAttributesComparer(attributeNamesToCompare);
			diffComparerFactory.AddTypeComparer(typeof(Attributes), diffMapOidAttributesComparer);
			var diffContext = new DiffContext()
			{
				DiffComparerFactory = diffComparerFactory
			};

			return diffMapOidAttributesComparer.Diff(diffContext, currentFeature.Attributes, modelFeatureToCompare.Attributes, typeof(Attributes), "Attributes");
		}

		private static string GetUserFlagModelWhereClause(Feature currentFeature)
		{
			// Single quotes are doubled so that the value stays inside the SQL literal; for
			// example, A'B becomes USER_FLAG_MODEL='A''B'.
			return $"USER_FLAG_MODEL='{currentFeature.Attributes["USER_FLAG_MODEL"].ValueString.Replace("'", "''")}'";
		}

		private IEnumerable<string> GetComparableAttributeNames(FeatureClass featureClass, FeatureClass modelFeatureClass, ModelAttributesCheckerSettings modelAttributesCheckerSettings)
		{
			var featureClassAttributeNames = featureClass.Attributes.Select(attribute => attribute.Name);
			// Ignored names are removed from the model class's names before the intersection. An
			// attribute is therefore compared only if it exists in both classes and is not
			// ignored. Except and Intersect also drop duplicate names.
			var modelFeatureClassAttributeNames = modelFeatureClass.Attributes.Select(attribute => attribute.Name).Except(modelAttributesCheckerSettings.IgnoreAttributeNames);

			return modelFeatureClassAttributeNames.Intersect(featureClassAttributeNames);
		}

		private static FeatureClass GetModelFeatureClass(IModelDialogPlugin modelDialogPlugin, DialogPlugIn autoDeskDialogPlugin)
		{
			return autoDeskDialogPlugin.Dialog.Connection.FeatureClasses[modelDialogPlugin.ModelAttributesCheckerSettings.ModelClassName];
		}

		public void Load(IModelDialogPlugin modelDialogPlugin)
		{
		}
	}
}
