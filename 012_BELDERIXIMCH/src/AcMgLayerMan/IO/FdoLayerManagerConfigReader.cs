/*
 * Deserializes an .flmc file into a definition with XmlSerializer. A missing file throws
 * FileNotFoundException before parsing starts. Any error while opening or deserializing is
 * replaced by a plain Exception carrying the formatted resource text with the path, so the inner
 * cause is not passed on.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using BELDERIX.IM.CH.AcMgLayerMan.Model;
using BELDERIX.IM.CH.AcMgLayerMan.Properties;

namespace BELDERIX.IM.CH.AcMgLayerMan.IO
{
    public class FdoLayerManagerConfigReader
    {
        public FdoLayerManagerDefinition ReadFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }
            
            try
            //read fdo layer manager information
            {
                XmlSerializer ser = new XmlSerializer(typeof(FdoLayerManagerDefinition));
                using (TextReader tr = new StreamReader(filePath))
                {
                    FdoLayerManagerDefinition definition =
                        (FdoLayerManagerDefinition)ser.Deserialize(tr);
                    return definition;
                }
            }
            catch
            {
                throw new Exception(string.Format(Resources.FdoLayerManagerConfigReader_ErrDeserializationFailed, filePath));
            }
        }
    }
}
