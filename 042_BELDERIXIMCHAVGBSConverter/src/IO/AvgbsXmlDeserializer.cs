/*
 * Reads a Transfer object from XML, either from a stream or from a file opened read-only that
 * other readers may share.
 */
using System;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Converter.IO
{
    public sealed class AvgbsXmlDeserializer
    {
        #region Methods

        public Domain.Transfer Deserialize(System.IO.Stream xmlReaderStream)
        {
            // Malformed XML, or XML that does not match Transfer, makes XmlSerializer throw
            // InvalidOperationException.
            return (Domain.Transfer)TransferXmlSerializer.Default.Deserialize(xmlReaderStream);
        }

        public Domain.Transfer Deserialize(string fileName)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                return this.Deserialize(fs);
        }

        #endregion
    }
}
