/*
 * Saves one symbol setting as an XML file whose root holds the version, the type, the setting name
 * as default name and the symbol element, the layout XmlSettingsReader reads back.
 */
using BELDERIX.IM.CH.TbDisplayTools.Properties;
using BELDERIX.IM.CH.TbDisplayTools.Settings;
using System;
using System.IO;
using System.Xml.Linq;

namespace BELDERIX.IM.CH.TbDisplayTools.Symbols
{
    internal class XmlSymbolWriter
    {
        internal void Write(string filePath, string fileName, Setting setting)
        {
            try
            {
                var xmlDoc = new XDocument();
                var root = new XElement(XmlStaticVariables.ROOT);

                xmlDoc.Add(root);

                root.Add(new XElement(XmlStaticVariables.SYMBOLKEY_VERSION) { Value = XmlStaticVariables.readerVersion.ToString() });
                root.Add(new XElement(XmlStaticVariables.SYMBOLKEY_TYPE) { Value = setting.Type.ToString() });
                root.Add(new XElement(XmlStaticVariables.SYMBOLKEY_DEFAULTNAME) { Value = setting.Name });
                root.Add(setting.Xml);

                // ".xml" is appended to the combined path, so folder repo and name Pipe give
                // repo\Pipe.xml; an existing file is overwritten.
                var path = $"{Path.Combine(filePath, fileName)}.xml";

                using (var writer = new StreamWriter(path, false))
                {
                    xmlDoc.Save(writer);
                }

                xmlDoc = null;
            }
            catch (Exception)
            {
                // Any failure is replaced by a generic exception that carries only the resource
                // message.
                throw new Exception(Resources.XmlSymbolWriter_Write_ErrCouldNotBeSaved);
            }
        }
    }
}
