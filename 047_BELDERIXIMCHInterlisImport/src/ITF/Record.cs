/*
 * Holds one parsed table row: its model table, its id, an optional parent id, the attribute values
 * and the line sequences read for it. The constructor files all line sequences under a single key
 * naming the line attribute they belong to, so later code can look them up by attribute name.
 * ToString gives a one-line summary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
using Attribute = BELDERIX.IM.CH.InterlisImport.ILI.Attribute;

namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public class Record {
        private ILI.Table table;

        private object tid;

        private object parentTid;

        private readonly ICollection<KeyValuePair<Attribute, Object>> attributes;

        /// <summary>
        /// Maps a line-attribute name to its sequences; the constructor always puts exactly one
        /// entry in it.
        /// </summary>
        private IDictionary<string, IList<LineSequence>> lineSequences;

        public Record(ILI.Table table, object tid, object parentTid, ICollection<KeyValuePair<Attribute, object>> attributes, IList<LineSequence> lineSequences) {
            this.table = table;
            this.tid = tid;
            this.parentTid = parentTid;
            this.attributes = attributes;
            this.lineSequences = new Dictionary<string, IList<LineSequence>>();
            if (table.IsVirtual) {
                // Takes the part of the name after the parent's name and one more character; e.g.
                // parent Parcel and table Parcel_Geometry give Geometry.
                string lineSequenceAttributeName = table.Name.Substring(table.ParentTable.Name.Length + 1);
                // The list passed in is stored by reference and not copied, so later changes to it
                // show through here.
                this.lineSequences[lineSequenceAttributeName] = lineSequences;
            } else {
                var lineSequenceAttributes = new List<string>();
                foreach (Attribute attribute in table.Attributes) {
                    AttributeType type = attribute.Type;
                    // Follows domain references until a concrete type is reached, so an attribute
                    // declared through a domain is still recognised as a line.
                    while (type is DomainReference) {
                        type = ((DomainReference)type).Referenced.Type;
                    }
                    if (type.GeometryType == Autodesk.Map.IM.Data.FeatureClassType.LINESTRING) {
                        lineSequenceAttributes.Add(attribute.Name);
                    }
                }

                // A table with more than one line attribute cannot be stored under a single key
                // and throws NotSupportedException.
                if (lineSequenceAttributes.Count > 1) {
                    throw new NotSupportedException();
                } else if (lineSequenceAttributes.Count > 0) {
                    this.lineSequences[lineSequenceAttributes[0]] = lineSequences;
                } else {
                    // With no line attribute, the sequences are kept under the empty-string key.
                    this.lineSequences[String.Empty] = lineSequences;
                }
            }
        }

        public ILI.Table Table {
            get {
                return table;
            }
        }

        public object TID {
            get {
                return tid;
            }
        }

        public object ParentTID {
            get {
                return parentTid;
            }
        }

        public ICollection<KeyValuePair<Attribute, Object>> Attributes {
            get {
                return attributes;
            }
        }

        public IDictionary<string, IList<LineSequence>> LineSequences {
            get {
                return lineSequences;
            }
            set {
                lineSequences = value;
            }
        }

        public override string ToString() {
            StringBuilder buffer = new StringBuilder("Record[");
            buffer.AppendFormat("Table: {0}; ", Table.FullName.Table);
            buffer.AppendFormat("TID: {0}; ", TID);
            buffer.AppendFormat("#Attributes: {0}; ", Attributes.Count);
            buffer.AppendFormat("#LineSequences: {0}", LineSequences.Count);
            buffer.Append("]");
            return buffer.ToString();
        }
    }
}
