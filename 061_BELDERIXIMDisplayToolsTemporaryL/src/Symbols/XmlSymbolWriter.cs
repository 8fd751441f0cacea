/*
 * Saves a setting as a symbol XML file in the layout XmlSettingsReader reads. The file holds a
 * root element with Version, Type, DefaultName taken from the setting's Name, and the setting's
 * Xml element. Any failure is turned into one exception with a resource message.
 */
using BELDERIX.IM.DisplayTools.TemporaryLayer.Properties;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings;
using System;
using System.IO;
using System.Xml.Linq;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Symbols
{
	internal class XmlSymbolWriter
	{
		internal void Write(string filePath, string fileName, Setting setting)
		{
			try
			{
				XDocument xmlDocument = new XDocument();

				XElement root = new XElement(XmlStaticVariables.ROOT);
				xmlDocument.Add(root);

				root.Add(new XElement(XmlStaticVariables.SYMBOLKEY_VERSION) { Value = XmlStaticVariables.readerVersion.ToString() });
				root.Add(new XElement(XmlStaticVariables.SYMBOLKEY_TYPE) { Value = setting.Type.ToString() });
				root.Add(new XElement(XmlStaticVariables.SYMBOLKEY_DEFAULTNAME) { Value = setting.Name });
				root.Add(setting.Xml);
				// ".xml" is appended, so fileName is passed without an extension. An existing file
				// is overwritten because append is false.
				string path = Path.Combine(filePath, fileName) + ".xml";
				using (var streamWriter = new StreamWriter(path, false))
				{
					xmlDocument.Save(streamWriter);
				}
				xmlDocument = null;
			}
			catch (Exception)
			{
				throw new Exception(Resources.XmlSymbolWriter_Write_ErrCouldNotBeSaved);
			}
		}
	}
}
