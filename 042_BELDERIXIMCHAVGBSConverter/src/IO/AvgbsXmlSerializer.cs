/*
 * Writes a Transfer object as XML to a file or a stream with the shared TransferXmlSerializer. The
 * file overload checks its arguments, creates or overwrites the file and hands the open stream to
 * the stream overload, which does the writing.
 */
using System;
using System.Xml.Serialization;
using BELDERIX.IM.CH.AVGBS.Converter.Domain;
using BELDERIX.IM.CH.AVGBS.Converter.Functions;

namespace BELDERIX.IM.CH.AVGBS.Converter.IO
{
    public sealed class AvgbsXmlSerializer
    {
        #region Methods

        public void Serialize(string fileName, Transfer toSerializeTransfer)
        {
            if (toSerializeTransfer == null)
                throw new ArgumentNullException(nameof(toSerializeTransfer));
            if (string.IsNullOrWhiteSpace(fileName))
                throw new ArgumentException(Properties.Resources.AvgbsXmlSerializerFileNameIsNullOrEmpty, nameof(fileName));

            // Both arguments are checked before the file is opened, so a null transfer or blank
            // name never creates or empties a file; FileMode.Create replaces any existing file.
            using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
            {
                this.Serialize(fs, toSerializeTransfer);
            }
        }

        public void Serialize(System.IO.Stream stream, Transfer toSerializeTransfer)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            if (toSerializeTransfer == null)
                throw new ArgumentNullException(nameof(toSerializeTransfer));

            try
            {
                TransferXmlSerializer.Default.Serialize(stream, toSerializeTransfer);
            }
            catch (Exception argEx)
            {
                // The error is printed to the console and rethrown as a SystemException with a
                // German prefix; callers receive only the original message text.
                Console.WriteLine(argEx.Message);
                throw new SystemException($"Fehler beim Serialisieren: {argEx.Message}");
            }
        }

        #endregion
    }
}
