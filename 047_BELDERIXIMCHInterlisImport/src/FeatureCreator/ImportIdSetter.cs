/*
 * Feature handler that stamps each feature's IMPORT_ID attribute with the batch identifier given
 * at construction and then forwards it to the next handler. Features whose class has no IMPORT_ID
 * attribute pass on unchanged. Completion, class-finished and dispose calls are forwarded to the
 * next handler.
 */
using System;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
	/// <summary>
	/// Marks incoming features with the import batch identifier.
	/// </summary>
	public class ImportIdSetter : AbstractFeatureHandler
	{
		/// <summary>
		/// Nullable, so a null identifier is written into IMPORT_ID as-is.
		/// </summary>
		private long? importId;
		private IFeatureHandler next;

		public ImportIdSetter(long? importId, IFeatureHandler next)
		{
			if (next == null) throw new ArgumentNullException("next");
			this.importId = importId;
			this.next = next;
		}

		public override void HandleFeature(Feature feature)
		{
			FileProfiler.WriteRecordFunctionStart(GetType().Name + ".HandleFeature", 7);
			// The indexer result is checked for null rather than assumed present, since not every
			// feature class has this column.
			Autodesk.Map.IM.Data.Attribute attribute = feature.Attributes["IMPORT_ID"];
			if (attribute != null)
			{
				attribute.Value = importId;
			}
			next.HandleFeature(feature);
			FileProfiler.WriteRecordFunctionEnd(GetType().Name + ".HandleFeature", 7);
		}

		public override void FeatureClassFinished(FeatureClass featureClass)
		{
			next.FeatureClassFinished(featureClass);
		}

		public override void WaitForCompletion(FeatureClass featureClass)
		{
			next.WaitForCompletion(featureClass);
		}

		public override void WaitForCompletion()
		{
			next.WaitForCompletion();
		}

		/// <summary>
		/// Only the managed chain is disposed, and only when called from Dispose().
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (next != null) next.Dispose();
			}
		}
	}
}
