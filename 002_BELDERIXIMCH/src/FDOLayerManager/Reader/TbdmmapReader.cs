using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using BELDERIX.IM.CH.FDOLayerManager.Model;

namespace BELDERIX.IM.CH.FDOLayerManager.Reader
{
    /// <summary>
    /// Reads the map layers of a display model map (*.tbdmmap): every MapLayer element of the XML
    /// file, with its Name, Selectable and Visible child elements. A missing flag counts as false.
    /// </summary>
    public class TbdmmapReader
    {
        /// <summary>
        /// Returns null when the file cannot be read or is no XML.
        /// </summary>
        public TbdmmapMapLayer ReadTbdmmap(string path)
        {
            try
            {
                XDocument document = XDocument.Load(path);
                return new TbdmmapMapLayer(document.Descendants("MapLayer").Select(layer => new TbdmmapItem()
                {
                    Name = (string)layer.Element("Name"),
                    Selectable = (bool?)layer.Element("Selectable") ?? false,
                    Visible = (bool?)layer.Element("Visible") ?? false
                }));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is XmlException)
            {
                return null;
            }
        }
    }
}
