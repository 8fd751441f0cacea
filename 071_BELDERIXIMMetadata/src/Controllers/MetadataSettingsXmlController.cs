/*
 * Reads an XML metadata settings file from disk and collects the text of each MdSetting element's
 * FeatureClassName child into FeatureClassNamesInXml. ReadXml loads the file, CheckXmlVersion
 * requires the MetadataSettingsFile element's Version attribute to equal
 * MetadataConfigFileVersion, and only then are the MdSetting nodes read. IsInit reports success,
 * and on failure MdSettingsXmlControllerMsg holds the resource message that explains why.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.IM.Metadata.Properties;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace BELDERIX.IM.Metadata.Controllers
{
    /// <summary>
    /// Reads out Xml configuration file for metadata setting
    /// </summary>
    internal class MetadataSettingsXmlController 
    {
        internal bool IsInit { get; private set; }
        internal static string MetadataConfigFileVersion { get; } = "1.0.1";

		private TBConnection connection;
		private string xmlVersionMsg = "";
		private string mdSettingsXmlControllerMsg = "";
        public string MdSettingsXmlControllerMsg => mdSettingsXmlControllerMsg;
		/// <summary>
		/// The list is never cleared, so calling ReadXml a second time appends the same names
		/// again.
		/// </summary>
		internal List<string> FeatureClassNamesInXml = new List<string>();
        internal MetadataSettingsXmlController(TBConnection connection)
        {
            this.connection = connection;
        }

		#region read Xml
		internal void ReadXml(string filePath)
        {
            if (File.Exists(filePath))
            {
                XmlDocument xml = new XmlDocument();
                // With no resolver set, the loader does not fetch external resources such as DTDs
                // or entities that the file references.
                xml.XmlResolver = null;
                xml.Load(filePath);
                IsInit = ReadMdSettingsXml(xml);
            }
            else
            {
                // A missing file leaves MdSettingsXmlControllerMsg as it was.
                IsInit = false;
            }
        }
		private bool ReadMdSettingsXml(XmlDocument xmlDocument)
		{
			if (CheckXmlVersion(ref xmlDocument))
			{
				try
				{
					XmlNodeList xmlSettingNodeList = xmlDocument.GetElementsByTagName("MdSetting");
					if (xmlSettingNodeList.Count > 0)
					{
						ReadMdSettingsFeatureClassNamesFromXmlNodes(xmlSettingNodeList);
						return true;
					}
					else
					{
						mdSettingsXmlControllerMsg = Resources.MdSettingsErrorMsgNoSettingsFound;
						return false;
					}
				}
				catch
				{
					mdSettingsXmlControllerMsg = Resources.MdSettingsErrorMsgFileNotFound;
					return false;
				}
			}
			else
			{
				mdSettingsXmlControllerMsg = xmlVersionMsg;
				return false;
			}
		}
		private void ReadMdSettingsFeatureClassNamesFromXmlNodes(XmlNodeList xmlSettingNodeList)
		{
			foreach (XmlNode node in xmlSettingNodeList)
			{
				// A node without a FeatureClassName child throws here, and the caller catches it
				// and returns false, but any names added before that point stay in the list.
				FeatureClassNamesInXml.Add(node["FeatureClassName"].InnerText.ToString());
			}
		}
		private bool CheckXmlVersion(ref XmlDocument xDoc)
		{
			try
			{
				// The match is an exact string compare: "1.0.1" passes, while "1.0" or "1.0.1 "
				// fails. A missing element or Version attribute throws and ends in the catch.
				if (xDoc.GetElementsByTagName("MetadataSettingsFile")[0].Attributes["Version"].Value.ToString() == MetadataConfigFileVersion)
				{
					xmlVersionMsg = Resources.MdSettingsFileHasCorrectVersion;
					return true;
				}
				else
				{
					xmlVersionMsg = Resources.MdSettingsErrorMsgWrongVersion;
					return false;
				}
			}
			catch 
            {
                xmlVersionMsg = Resources.MdSettingsErrorMsgFileNotReadable;
                return false; 
            }
		}
        #endregion
    }
}
