/*
 * Immutable event data for an attribute that could not be parsed. It gives the line and column
 * where parsing failed, a message, and whether the whole record was dropped as a result. Only this
 * assembly can construct it.
 */
using System;

namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public class AttributeParsingFailedEventArgs : EventArgs {
        private int line;

        private int column;

        private string message;

        private bool recordSkipped;

        internal AttributeParsingFailedEventArgs(int line, int column, string message, bool recordSkipped) {
            this.line = line;
            this.column = column;
            this.message = message;
            this.recordSkipped = recordSkipped;
        }

        public int Line {
            get { return line; }
        }

        public int Column {
            get { return column; }
        }

        public string Message {
            get { return message; }
        }

        public bool RecordSkipped {
            get { return recordSkipped; }
        }
    }
}
