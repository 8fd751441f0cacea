/// @file  AdaptricityXmlSerializer.cs
/// @section DESCRIPTION
/// 
/// This class serializes the given data to the given path
/// 

using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain;
using System;
using System.IO;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.IO
{
    public sealed class AdaptricityXmlSerializer
    {
        /// <summary>
        /// Checks the grid before the file name, so a null grid raises ArgumentNullException even
        /// when the name is also blank; a null, empty or whitespace-only name raises
        /// ArgumentException with the resource message.
        /// </summary>
        public void Serialize(string fileName, GRID toSerializeDataSet)
        {
            if (toSerializeDataSet == null)
            {
                throw new System.ArgumentNullException(nameof(toSerializeDataSet));
            }
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentException(Properties.Resources.AdaptricityXmlSerializerFileNameIsNullOrEmptry, nameof(fileName));
            }

            // FileMode.Create replaces any existing file at the path, and the using block closes
            // the stream whether serialization succeeds or throws.
            using (var fileStream = new FileStream(fileName, FileMode.Create))
            {
                SerializeGridToFile(fileStream, toSerializeDataSet);
            }

        }

        private void SerializeGridToFile(FileStream stream, GRID toSerializeDataSet)
        {
            try
            {
                GRIDXmlSerializer.Default.Serialize(stream, toSerializeDataSet);
            }
            catch (Exception e)
            {
                // Echoes the error to the console, then rethrows it as a SystemException whose
                // text is the resource prefix followed by the original message.
                Console.WriteLine(e.Message);
                throw new SystemException($"{Properties.Resources.AdaptricityWriteXMLErrorSerializing} {e.Message}");
            }
        }
    }
}
