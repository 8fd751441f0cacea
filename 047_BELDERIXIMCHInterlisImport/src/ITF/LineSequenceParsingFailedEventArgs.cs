using System;

namespace BELDERIX.IM.CH.InterlisImport.ITF {
    /// <summary>
    /// Reports geometry that could not be parsed as a line sequence, giving only its position.
    /// </summary>
    public class LineSequenceParsingFailedEventArgs : EventArgs {
        private int line;

        private int column;

        internal LineSequenceParsingFailedEventArgs(int line, int column) {
            this.line = line;
            this.column = column;
        }

        public int Line {
            get { return this.line; }
        }

        public int Column {
            get { return this.column; }
        }
    }
}
