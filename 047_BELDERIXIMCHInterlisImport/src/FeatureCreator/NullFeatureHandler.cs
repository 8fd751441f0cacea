/*
 * Feature handler whose members all do nothing: features handed to it are discarded and completion
 * and dispose calls return at once.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
	public class NullFeatureHandler : AbstractFeatureHandler
	{
		public override void HandleFeature(Feature feature)
		{
		}

		public override void FeatureClassFinished(FeatureClass featureClass)
		{
		}

		public override void WaitForCompletion(FeatureClass featureClass)
		{
		}

		public override void WaitForCompletion()
		{
		}

		protected override void Dispose(bool disposing)
		{
		}
	}
}
