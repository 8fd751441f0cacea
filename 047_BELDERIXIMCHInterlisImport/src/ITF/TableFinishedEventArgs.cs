/*
 * Event data carrying the model definition table from the ILI namespace, rather than the transfer
 * table used by the table-found event.
 */
using System;
using BELDERIX.IM.CH.InterlisImport.ILI;

namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public class TableFinishedEventArgs : EventArgs {
        private ILI.Table table;

        internal TableFinishedEventArgs(ILI.Table table) {
            this.table = table;
        }

        public ILI.Table Table {
            get { return table; }
        }
    }
}
