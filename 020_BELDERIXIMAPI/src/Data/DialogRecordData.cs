/*
 * Pairs a feature ID with the feature class it belongs to.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.Data
{
    public sealed class DialogRecordData
    {
        public long Fid { get; set; }

        public FeatureClass FeatureClass { get; set; }
    }
}
