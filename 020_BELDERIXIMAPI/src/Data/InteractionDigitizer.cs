using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.Data
{
	/// <summary>
	/// Digitizes features in the map as the digitize data says and hands each new feature to its
	/// update action (by default: links it to the dialog's record).
	/// </summary>
	public sealed class InteractionDigitizer
	{
		public void Digitize(InteractionDigitizeData interactionDigitizeData)
		{
			if (interactionDigitizeData == null)
				throw new ArgumentNullException(nameof(interactionDigitizeData));

			if (!interactionDigitizeData.HasDigitizeFeatureClass() || !interactionDigitizeData.HasApiDialog())
				return;

			var featureClass = interactionDigitizeData.DigitizeFeatureClass;
			var prompt = string.Format(interactionDigitizeData.DigitizePromptMessageFormat ?? "Digitize {0}:", featureClass.Caption);
			var features = interactionDigitizeData.ApiDialog.Dialog.Document.Map.DigitizeFeatures(featureClass, featureClass.Type, prompt, null,
				!interactionDigitizeData.DigitizeMultipleEnabled);

			foreach (Feature feature in features)
			{
				if (interactionDigitizeData.HasUpdateDigitizedFeatureAction())
					interactionDigitizeData.UpdateDigitizedFeatureAction(interactionDigitizeData, feature);
			}
		}
	}
}
