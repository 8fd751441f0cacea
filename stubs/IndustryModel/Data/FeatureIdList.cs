// Stand-in for the FIDs a feature class query answers (FeatureClass.GetFeatureIDs): a list of FIDs that
// callers also take as an array.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data
{
    public class FeatureIdList : List<long>
    {
        public FeatureIdList(IEnumerable<long> fids)
            : base(fids)
        {
        }

        /// <summary>The number of FIDs (as of an array).</summary>
        public int Length => Count;

        public static implicit operator long[](FeatureIdList fids) => fids.ToArray();
    }
}
