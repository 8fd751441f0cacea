/*
 * Holds a table found in the transfer, identified by topic and name, with an optional perimeter
 * and the records added to it. Records can only be added and counted; this type gives no way to
 * read them back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BELDERIX.IM.CH.InterlisImport.ILI;

namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public class Table : ITable {
        #region Data members

        private string topic;

        private string name;

        private Perimeter perimeter;

        /// <summary>
        /// Starts empty; AddRecord appends in call order and keeps duplicates.
        /// </summary>
        private List<Record> records = new List<Record>();

        #endregion

        public Table(string topic, string name) {
            this.topic = topic;
            this.name = name;
        }

        public string TopicName {
            get { return topic; }
        }

        public string TableName {
            get { return name; }
        }

        public Perimeter Perimeter {
            get {
                return perimeter;
            }
            set {
                perimeter = value;
            }
        }

        public int RecordCount {
            get { return records.Count; }
        }

        public void AddRecord(Record record) {
            // Null records are rejected, so RecordCount counts only real entries.
            if (record == null) {
                throw new ArgumentNullException("record");
            }
            records.Add(record);
        }

        public override string ToString() {
            StringBuilder buffer = new StringBuilder("Table[");
            buffer.AppendFormat("Name: {0}; ", this.TableName);
            buffer.AppendFormat("Topic: {0}; ", this.TopicName);
            // A null perimeter formats as empty text after its label.
            buffer.AppendFormat("Perimeter: {0}", this.Perimeter);
            buffer.Append("]");
            return buffer.ToString();
        }
    }
}
