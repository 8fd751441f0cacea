/*
 * Carries a found transfer table, not a model table, to handlers, who may set the inherited Cancel
 * flag.
 */
using System.ComponentModel;
using BELDERIX.IM.CH.InterlisImport.ILI;

namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public class TableFoundEventArgs : CancelEventArgs {
        private Table table;

        internal TableFoundEventArgs(Table table) {
            this.table = table;
        }

        public Table Table {
            get { return table; }
        }
    }
}
