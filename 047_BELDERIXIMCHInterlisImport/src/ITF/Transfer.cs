/*
 * Holds three descriptive text values of a transfer. Each one stays null until it is set after
 * construction, and ToString lists all three on one line.
 */
using System.Text;

namespace BELDERIX.IM.CH.InterlisImport.ITF {
    public class Transfer {
        #region Data Members

        private string contentDescription;

        private string transferDescription;

        private string name;

        #endregion

        /// <summary>
        /// No values are required at construction; each property can be set later, in any order.
        /// </summary>
        public Transfer() { }

        #region Properties

        public string ContentDescription {
            get { return contentDescription; }
            set { contentDescription = value; }
        }

        public string TransferDescription {
            get { return transferDescription; }
            set { transferDescription = value; }
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }

        #endregion

        /// <summary>
        /// Null values print as empty text, so an unset field shows nothing after its label.
        /// </summary>
        public override string ToString() {
            StringBuilder buffer = new StringBuilder("Transfer[");
            buffer.AppendFormat("ContentDescription: {0}; ", this.ContentDescription);
            buffer.AppendFormat("TransferDescription: {0}; ", this.TransferDescription);
            buffer.AppendFormat("Name: {0}", this.Name);
            buffer.Append("]");
            return buffer.ToString();
        }
    }
}
