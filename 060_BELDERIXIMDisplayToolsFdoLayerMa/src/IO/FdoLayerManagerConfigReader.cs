/*
 * Reads a configuration file from disk and turns its XML into a FdoLayerManagerDefinition with
 * XmlSerializer. A path that does not exist, or a null or empty one (File.Exists returns false for
 * those), raises FileNotFoundException before any reading starts.
 */
namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.IO
{
    using System;
    using System.IO;
    using System.Xml.Serialization;
    using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Model;
    using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Properties;
    public class FdoLayerManagerConfigReader
    {
        /// <summary>
        /// Method <c>ReadFile</c> deserializes the given fdolayermanager configurationfile
        /// and returns the deserialized <c>FdoLayerManagerDefinition</c> object.
        /// </summary>
        /// <param name="filePath"> fdolayermanager configurationfile</param>.
        public FdoLayerManagerDefinition ReadFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }

            try
            {
                var configReaderSerializer = new XmlSerializer(typeof(FdoLayerManagerDefinition));
                using (TextReader textReader = new StreamReader(filePath))
                {
                    return (FdoLayerManagerDefinition)configReaderSerializer.Deserialize(textReader);
                }
            }
            catch
            {
                throw new Exception(string.Format(Resources.FdoLayerManagerConfigReader_ErrDeserializationFailed, filePath));
            }
        }
    }
}
