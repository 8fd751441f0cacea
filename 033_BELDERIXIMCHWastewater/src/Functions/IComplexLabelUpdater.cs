/*
 * Updates labels for a set of features given by their FIDs.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal interface IComplexLabelUpdater
    {
        void UpdateLabel(IEnumerable<long> fids);
    }
}
