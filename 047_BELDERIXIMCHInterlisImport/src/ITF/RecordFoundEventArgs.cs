using System.ComponentModel;

namespace BELDERIX.IM.CH.InterlisImport.ITF {
    /// <summary>
    /// Raised for each parsed record; handlers may set Cancel.
    /// </summary>
    public class RecordFoundEventArgs : CancelEventArgs {
        private Record record;

        internal RecordFoundEventArgs(Record record) {
            this.record = record;
        }

        public Record Record {
            get { return record; }
        }
    }
}
