using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.Data
{
	/// <summary>
	/// Digitizes features of the digitize feature class on the dialog's map and hands each to the
	/// data's update action (by default it links the feature to the dialog's record).
	/// </summary>
	public sealed class InteractionDigitizer
	{
		public ApiResult<FeatureList> Digitize(InteractionDigitizeData data)
		{
			var result = new ApiResult<FeatureList> { Result = new FeatureList() };
			if (data == null || !data.HasApiDialog())
			{
				result.AddApiError(new ApiError(nameof(InteractionDigitizeData.ApiDialog), "No dialog to digitize for.", data));
				return result;
			}
			if (!data.HasDigitizeFeatureClass())
			{
				result.AddApiError(new ApiError(nameof(InteractionDigitizeData.DigitizeFeatureClass), "The feature class to digitize does not exist.", data));
				return result;
			}

			var featureClass = data.DigitizeFeatureClass;
			var prompt = string.Format(data.DigitizePromptMessageFormat ?? "{0}", featureClass.Caption);
			foreach (Feature feature in data.ApiDialog.Document.Map.DigitizeFeatures(featureClass, featureClass.Type, prompt, null, !data.DigitizeMultipleEnabled))
			{
				result.Result.Add(feature);
				if (data.HasUpdateDigitizedFeatureAction())
				{
					data.UpdateDigitizedFeatureAction(data, feature);
				}
			}
			return result;
		}
	}
}
