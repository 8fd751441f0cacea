/*
 * Completes a Setting from its symbol XML file, using the version, type, default name and symbol
 * element found directly under the root. Problems are recorded as errors on the setting rather
 * than thrown. Callers inspect the setting afterwards, as ReadConfig does through IsXmlValid.
 */
using BELDERIX.IM.CH.TbDisplayTools.Properties;
using BELDERIX.IM.CH.TbDisplayTools.Settings;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BELDERIX.IM.CH.TbDisplayTools.Symbols
{
    internal class XmlSettingsReader
    {
        /// <summary>
        /// Loads the settings-xml-file and fills the given setting object
        /// </summary>
        /// <param name="filePath">the file to read</param>
        /// <returns>the settings filled by this method</returns>
        internal Setting ReadSetting(string filePath)
        {
            return ReadSetting(filePath, new Setting());
        }

        /// <summary>
        /// Loads the settings-xml-file and fills the given setting object
        /// </summary>
        /// <param name="filePath">the file to read</param>
        /// <param name="setting">the setting to fill</param>
        /// <returns>the settings filled by this method</returns>
        internal Setting ReadSetting(string filePath, Setting setting)
        {
            try
            {
                var xmlDoc = XDocument.Load(filePath);
                // Only direct child elements of the root are searched, matched by local name so
                // namespaces do not matter; the root's own name is not checked.
                var nodes = xmlDoc.Root.Nodes().OfType<XElement>().ToList();

                var version = nodes.FirstOrDefault(item => item.Name.LocalName.Equals(XmlStaticVariables.SYMBOLKEY_VERSION));
                var type = nodes.FirstOrDefault(item => item.Name.LocalName.Equals(XmlStaticVariables.SYMBOLKEY_TYPE));
                var defaultName = nodes.FirstOrDefault(item => item.Name.LocalName.Equals(XmlStaticVariables.SYMBOLKEY_DEFAULTNAME));
                var xml = nodes.FirstOrDefault(item => item.Name.LocalName.Equals(XmlStaticVariables.SYMBOLKEY_SYMBOLINSTANCE));
                try
                {
                    // Only FormatException is handled here, recording an invalid version and going
                    // on; any other exception from the constructor reaches the outer handler, and
                    // the remaining fields are then left unset.
                    setting.Version = new Version(version?.Value);

                    // A file stamped above readerVersion is still read, with an error recorded.
                    if (!CanReadSymbol(setting.Version))
                    {
                        setting.AddException(Resources.XmlSettingsReader_ReadSetting_ErrXmlIsNewer);
                    }
                }
                catch (FormatException)
                {
                    setting.AddException(Resources.XmlSettingsReader_ReadSetting_ErrXMLVersionIsNotValid);
                }

                // A missing Type element leaves the type as Null.
                setting.SetType(type?.Value);
                setting.DefaultName = defaultName?.Value;
                // Replaces the stored file name with the name part of the path actually read.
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

            // Also reached after any failure, so the setting comes back with whatever fields were
            // set before it.
            return setting;
        }

        /// <summary>
        /// True when readerVersion is at least the file's version; with 1.0.1, files of 1.0.0 and
        /// 1.0.1 pass and 1.2 does not.
        /// </summary>
        private bool CanReadSymbol(Version version)
        {
            if (XmlStaticVariables.readerVersion.CompareTo(version) > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
