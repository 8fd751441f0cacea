/*
 * Feature handler that writes each incoming feature to the database through its own feature class.
 * An insert failure is reported through the error event and then rethrown. Completion,
 * class-finished and dispose calls do nothing because each insert finishes before HandleFeature
 * returns.
 */
using System;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.InterlisImport.Properties;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
	/// <summary>
	/// Inserts intput features into the appropriate <seealso cref="FeatureClass"/>.
	/// </summary>
	public class FeatureInserter : AbstractFeatureHandler
	{
		#region IFeatureHandler Members

		public override void HandleFeature(Feature feature)
		{
			if (feature == null) throw new ArgumentNullException("feature");
			try
			{
				// The feature is passed by reference, so after this call the local variable holds
				// whatever feature the insert leaves in it.
				feature.FeatureClass.InsertFeature(ref feature);
			}
			catch (Exception e)
			{
				// The database message is folded into the reported text; the bare throw that
				// follows rethrows the original exception with its stack trace.
				OnErrorOccurred(feature, string.Format(Resources.ExceptionOccurredWhileInsertingFeatureIntoDB, e.Message));
				throw;
			}
		}

		#endregion IFeatureHandler Members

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
