/*
 * Holds the settings for digitizing a feature from a dialog and linking it back to the dialog's
 * current record. CreateDefault checks its inputs, copies the record's feature class and Fid, and
 * looks up the digitize feature class by name. It also installs the default update action. That
 * action writes the copied Fid into the named attribute of a digitized feature of the matching
 * class and saves the feature.
 */
using System;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.Data
{
	public sealed class InteractionDigitizeData
	{
		/// <summary>
		/// Blank or whitespace-only names throw ArgumentNullException, just like a null dialog. The
		/// record data is copied when this runs, so a later change of record in the dialog is not
		/// reflected.
		/// </summary>
		public static InteractionDigitizeData CreateDefault(IApiDialog apiDialog,
			string digitizeFeatureClassName,
			string updateAttributeName)
		{
			if (apiDialog == null)
				throw new ArgumentNullException(nameof(apiDialog));

			if (string.IsNullOrWhiteSpace(digitizeFeatureClassName))
				throw new ArgumentNullException(nameof(digitizeFeatureClassName));

			if (string.IsNullOrWhiteSpace(updateAttributeName))
				throw new ArgumentNullException(nameof(updateAttributeName));

			return new InteractionDigitizeData
				   {
					   ApiDialog = apiDialog,
					   CurrentDialogRecordData = new DialogRecordData
												 {
													 FeatureClass = apiDialog.Dialog.FeatureClass,
													 Fid = apiDialog.Dialog.Record.Fid()
												 },
					   DigitizeFeatureClass = apiDialog.Dialog.Connection.FeatureClasses[digitizeFeatureClassName],
					   DigitizeMultipleEnabled = false,
					   UpdateAttributeName = updateAttributeName,
					   UpdateDigitizedFeatureAction = DefaultUpdateDigitizedFeatureAction
				   };
		}


		public DialogRecordData CurrentDialogRecordData { get; set; }

		public FeatureClass DigitizeFeatureClass { get; set; }

		public bool DigitizeMultipleEnabled { get; set; }

		public object OtherData { get; set; }

		public string UpdateAttributeName { get; set; }

		public Action<InteractionDigitizeData, Feature> UpdateDigitizedFeatureAction { get; set; }

		public IApiDialog ApiDialog { get; set; }


		public bool HasUpdateDigitizedFeatureAction()
		{
			return UpdateDigitizedFeatureAction != null;
		}

		public bool HasOtherData()
		{
			return OtherData != null;
		}

		public bool HasDigitizeFeatureClass()
		{
			return DigitizeFeatureClass != null;
		}

		public bool HasCurrentDialogRecordData()
		{
			return CurrentDialogRecordData != null;
		}

		public bool HasUpdateAttributeName()
		{
			return !string.IsNullOrWhiteSpace(UpdateAttributeName);
		}


		public static Action<InteractionDigitizeData, Feature> DefaultUpdateDigitizedFeatureAction
		{
			// All three checks must pass before anything is written: a non-blank attribute name, a
			// non-null feature, and a feature class equal to DigitizeFeatureClass.
			// CurrentDialogRecordData is read without a null check, so it must be set whenever
			// those checks pass.
			get =>
				static (interactionDigitizeData, feature) =>
				{
					if (interactionDigitizeData.HasUpdateAttributeName() && HasFeature(feature) &&
					    IsSameFeatureClass(feature.FeatureClass, interactionDigitizeData.DigitizeFeatureClass))
					{
						var updatedFeature = feature;

						updatedFeature.Attributes[interactionDigitizeData.UpdateAttributeName].Value =
							interactionDigitizeData.CurrentDialogRecordData.Fid;

						feature.FeatureClass.UpdateFeature(ref updatedFeature);
					}
				};
		}

		public static bool IsSameFeatureClass(FeatureClass featureClass,
			FeatureClass digitizeFeatureClass)
		{
			// A null on either side counts as different, so a missing DigitizeFeatureClass makes
			// the default action do nothing.
			if (featureClass == null || digitizeFeatureClass == null)
			{
				return false;
			}

			return featureClass.Equals(digitizeFeatureClass);
		}

		public static bool HasFeature(Feature feature)
		{
			return feature != null;
		}

		public bool HasApiDialog()
		{
			return ApiDialog != null;
		}

		public string DigitizePromptMessageFormat { get; set; }
	}
}
