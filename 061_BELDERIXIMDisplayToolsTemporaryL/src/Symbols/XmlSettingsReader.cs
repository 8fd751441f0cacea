/*
 * Completes a Setting from a symbol XML file. It reads the Version, Type, DefaultName and
 * SymbolInstance children of the root by local name and stores them on the setting. Problems are
 * recorded as errors on the setting instead of being thrown, and the setting is returned in every
 * case.
 */
using BELDERIX.IM.DisplayTools.TemporaryLayer.Properties;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Symbols
{
	internal class XmlSettingsReader
	{
		public XmlSettingsReader()
		{
		}

		internal Setting ReadSetting(string filePath)
		{
			return ReadSetting(filePath, new Setting());
		}

		internal Setting ReadSetting(string filePath, Setting setting)
		{
			try
			{
				var xmlDocument = XDocument.Load(filePath);
				// Only direct children of the root are searched, and FirstOrDefault takes the
				// first element of each name.
				var nodes = xmlDocument.Root.Nodes().OfType<XElement>().ToList();
				var version = nodes.FirstOrDefault(item => item.Name.LocalName.Equals(XmlStaticVariables.SYMBOLKEY_VERSION));
				var type = nodes.FirstOrDefault(item => item.Name.LocalName.Equals(XmlStaticVariables.SYMBOLKEY_TYPE));
				var defaultName = nodes.FirstOrDefault(item => item.Name.LocalName.Equals(XmlStaticVariables.SYMBOLKEY_DEFAULTNAME));
				var xml = nodes.FirstOrDefault(item => item.Name.LocalName.Equals(XmlStaticVariables.SYMBOLKEY_SYMBOLINSTANCE));

				try
				{
					// A version that is not in dotted form records an XML-version error. A file
					// newer than readerVersion records a separate error but is still read.
					setting.Version = new System.Version(version?.Value);

					if (!CanReadSymbol(setting.Version))
					{
						setting.AddException(Resources.XmlSettingsReader_ReadSetting_ErrXmlIsNewer);
					}
				}
				catch (FormatException)
				{
					setting.AddException(Resources.XmlSettingsReader_ReadSetting_ErrXMLVersionIsNotValid);
				}

				// Overwrites the type read from the database with the one in the file.
				setting.SetType(type?.Value);
				setting.DefaultName = defaultName?.Value;
				// Keeps only the file name, dropping the repository folder that Configuration
				// combined in.
				setting.FileName = Path.GetFileName(filePath);
				setting.Xml = xml;

			}
			catch (FileNotFoundException)
			{
				setting.AddException(Resources.Setting_IsDbValid_ErrFileDoesNotExist);
			}
			catch (Exception)
			{
			}

			return setting;
		}

		private bool CanReadSymbol(System.Version version)
		{
			// True when readerVersion is at least the file's version, e.g. 1.0.1 accepts 1.0.0 and
			// 1.0.1 but not 1.0.2.
			if (XmlStaticVariables.readerVersion.CompareTo(version) > -1)
			{
				return true;
			}

			return false;
		}
	}
}
