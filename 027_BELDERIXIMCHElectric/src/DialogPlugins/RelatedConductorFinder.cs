/*
 * Resolves the EL_CONDUCTOR feature linked to a given feature through an intermediate record. The
 * link goes through FID_DUCT_CONDUCTOR into EL_DUCT_CONDUCTOR or through FID_SEGMENT_CONDUCTOR
 * into EL_SEGMENT_CONDUCTOR. The intermediate record's FID_CONDUCTOR then gives the conductor. The
 * result carries the conductor, the intermediate record and which route was used.
 * RelatedConductorResult.Empty is returned for null input, for no link, or when the conductor id
 * is not positive.
 */
using System;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
	internal sealed class RelatedConductorFinder
	{
		public static RelatedConductorResult FindRelatedConductorFeatureOrDefault(Feature csConductorFeature, TBConnection tbConnection)
		{
			if(csConductorFeature == null)
			{
				return RelatedConductorResult.Empty;
			}

			// Starts at id 0, so when neither link is set the > 0 test below fails and Empty is
			// returned.
			var conductorIdAndAssignedFeaturePair = new Tuple<long, Feature>(0, null);
			bool isSegmentRelated = false;
			if(IsAssignedToDuct(csConductorFeature))
			{
				conductorIdAndAssignedFeaturePair = GetConductorId(csConductorFeature, tbConnection, "EL_DUCT_CONDUCTOR", "FID_DUCT_CONDUCTOR");
			}
			// Checked after the duct link, so when both links are set the segment link replaces
			// the duct result and isSegmentRelated becomes true.
			if(IsAssignedToSegment(csConductorFeature))
			{
				conductorIdAndAssignedFeaturePair = GetConductorId(csConductorFeature, tbConnection, "EL_SEGMENT_CONDUCTOR", "FID_SEGMENT_CONDUCTOR");
				isSegmentRelated = true;
			}

			if(conductorIdAndAssignedFeaturePair.Item1 > 0)
			{
				// The two route flags are passed as opposites. A missing EL_CONDUCTOR class or
				// feature gives a null conductor, and the result still carries the intermediate
				// record.
				return new RelatedConductorResult(tbConnection.FeatureClasses["EL_CONDUCTOR"]?.GetFeature(conductorIdAndAssignedFeaturePair.Item1), conductorIdAndAssignedFeaturePair.Item2, !isSegmentRelated, isSegmentRelated);
			}

			return RelatedConductorResult.Empty;
		}

		private static Tuple<long, Feature> GetConductorId(Feature csConductorFeature, TBConnection tbConnection, string relatedFeatureClassName, string relatedAttributeName)
		{
			var rel = tbConnection.FeatureClasses[relatedFeatureClassName].GetFeature(csConductorFeature.Attributes[relatedAttributeName].ValueLong);
			return new Tuple<long, Feature>(rel.Attributes["FID_CONDUCTOR"].ValueLong, rel);
		}

		private static bool IsAssignedToSegment(Feature csConductorFeature)
		{
			return !csConductorFeature.Attributes["FID_SEGMENT_CONDUCTOR"].IsDBNull;
		}

		private static bool IsAssignedToDuct(Feature csConductorFeature)
		{
			return !csConductorFeature.Attributes["FID_DUCT_CONDUCTOR"].IsDBNull;
		}
	}

	public sealed class RelatedConductorResult
	{
		public Feature RelatedConductor { get; }
		public Feature AssignedFromFeature { get; set; }
		public bool IsDuctRelated { get; }
		public bool IsSegmentRelated { get; }
		public bool IsNullRelatedConductor { get; }

		public RelatedConductorResult(Feature relatedConductor, Feature assignedFromFeature, bool isDuctRelated, bool isSegmentRelated)
		{
			this.RelatedConductor = relatedConductor;
			this.AssignedFromFeature = assignedFromFeature;
			// Both route flags are forced to false when there is no conductor, so a true flag
			// always comes with a conductor.
			this.IsNullRelatedConductor = relatedConductor == null;
			this.IsDuctRelated = !IsNullRelatedConductor && isDuctRelated;
			this.IsSegmentRelated = !IsNullRelatedConductor && isSegmentRelated;
		}

		/// <summary>
		/// Shared instance for the no-conductor case, with both features null and all flags false
		/// except IsNullRelatedConductor.
		/// </summary>
		public static RelatedConductorResult Empty = new RelatedConductorResult(null, null, false, false);
	}
}
