using System;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    /// <summary>
    /// Reads the attribute values of one table's ITF rows under the transfer's encoding.
    /// </summary>
    public class AttributeParser
    {
        private readonly Table table;
        private readonly Encoding encoding;

        public AttributeParser(Table table, Encoding encoding)
        {
            if (table == null)
                throw new ArgumentNullException("table");
            this.table = table;
            this.encoding = encoding;
        }

        public Table Table
        {
            get { return table; }
        }

        public Encoding Encoding
        {
            get { return encoding; }
        }
    }
}
