using System.Collections.Generic;
using BELDERIX.IM.Data.Transfer.Core.Transfer;

namespace BELDERIX.IM.Data.Transfer.Sync.Transfer
{
    /// <summary>
    /// Transfer (master to slave), merge (slave edits to master) and sync (merge, then transfer).
    /// </summary>
    public interface ITransferController
    {
        void PrepairMerge(bool withGui = false);

        bool Transfer();

        bool Merge();

        bool Sync();

        IEnumerable<TransferFeature> CompareFeatures();
    }
}
