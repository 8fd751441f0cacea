/*
 * Digitizes features in the map for the dialog's current record and returns them in an ApiResult.
 * The guard checks run first. Each failure adds one ApiError (resource key, text and the input
 * data) and returns with no Result set. The optional update action runs only after at least one
 * feature was digitized.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.Data
{
	/// <summary>
	/// Digitizes features of the data's feature class in the map and links each to the dialog's
	/// record (the data's update action); what went wrong is told as API errors.
	/// </summary>
	public sealed class InteractionDigitizer
	{
		public ApiResult<FeatureList> Digitize(InteractionDigitizeData interactionDigitizeData)
		{
			var result = new ApiResult<FeatureList>();
			// A record with a Fid of 0 or below counts as no record.
			if (!interactionDigitizeData.HasCurrentDialogRecordData() || interactionDigitizeData.CurrentDialogRecordData.Fid <= 0)
			{
				result.AddApiError(new ApiError(nameof(Resources.InteractionDigitizerNoCurrentRecordFoundError), Resources.InteractionDigitizerNoCurrentRecordFoundError, interactionDigitizeData));
				return result;
			}

			if (!interactionDigitizeData.HasDigitizeFeatureClass())
			{
				result.AddApiError(new ApiError(nameof(Resources.InteractionDigitizerToDigitizeObjectClassIsInvalidError), Resources.InteractionDigitizerToDigitizeObjectClassIsInvalidError, interactionDigitizeData));
				return result;
			}

			var featureClass = interactionDigitizeData.DigitizeFeatureClass;
			// A custom prompt format wins over the default; the feature class caption fills {0}.
			var prompt = string.Format(interactionDigitizeData.DigitizePromptMessageFormat ?? Resources.InteractionDigitizerDigitizePrompt, featureClass.Caption);
			// The last argument asks for a single feature when multiple digitizing is disabled.
			var features = interactionDigitizeData.ApiDialog.Document.Map.DigitizeFeatures(featureClass, featureClass.Type, prompt, null, !interactionDigitizeData.DigitizeMultipleEnabled);
			if (features.Count == 0)
			{
				result.AddApiError(new ApiError(nameof(Resources.InteractionDigitizerNoObjectDigitizedError), Resources.InteractionDigitizerNoObjectDigitizedError, interactionDigitizeData));
				return result;
			}

			if (interactionDigitizeData.HasUpdateDigitizedFeatureAction())
			{
				foreach (var feature in features)
				{
					// The action receives the input data and each feature in list order.
					interactionDigitizeData.UpdateDigitizedFeatureAction(interactionDigitizeData, feature);
				}
			}

			result.Result = features;
			return result;
		}
	}
}
