/*
 * Collects the results of inserting features: the names of the transferred classes, old-to-new FID
 * pairs, inserted FIDs and FIDs with temporary OIDs.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.Data.Transfer.Core.Transfer
{
    public class InsertFeaturesResult
    {
        public List<string> TransferedFeatureClasses { get; set; }

        public Dictionary<long, long> InsertedFeaturesWithChangedFids { get; } = new Dictionary<long, long>();
        public List<long> InsertedFeaturesFids { get; } = new List<long>();
        public List<long> FeaturesWithTemporaryOIDs_Fids { get; } = new List<long>();
    }
}
