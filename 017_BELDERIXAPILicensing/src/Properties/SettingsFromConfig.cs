/*
 * Loads the licensing server authorities and client credentials once per process from the XML
 * config file that sits beside the assembly. A setting missing from the file falls back to its
 * compiled default. If loading or querying the file throws, all four values use the defaults
 * instead.
 */
using System;
using System.Xml;

namespace BELDERIX.API.Licensing.Properties
{
    internal class SettingsFromConfig
    {
        /// <summary>
        /// Created during type initialization, so the file is read only once and later edits are
        /// not seen.
        /// </summary>
        internal static SettingsFromConfig Instance { get; } = new SettingsFromConfig();

        public string UriAuthority { get; private set; }
        public string UriAuthorityFallback { get; private set; }
        public string ClientId { get; private set; }
        public string ClientSecret { get; private set; }

        private SettingsFromConfig()
        {
            LoadFromConfig();
        }

        private void LoadFromConfig()
        {
            var settingsType = typeof(BELDERIX.API.Licensing.Properties.Settings);
            var settingsFullName = settingsType.FullName;
            // For example, an assembly at "C:\app\Lib.dll" reads "C:\app\Lib.dll.config".
            var configPath = settingsType.Assembly.Location + ".config";
            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(configPath);

                // The section element is named after the Settings type's full name, matching the
                // applicationSettings layout.
                var nodeString = "/configuration/applicationSettings/" + settingsFullName +
                "/setting[@name='UriAuthority']";
                UriAuthority = GetXmlNodeText(xmlDoc, nodeString, () => BELDERIX.API.Licensing.Properties.Settings.Default.UriAuthority);
                nodeString = "/configuration/applicationSettings/" + settingsFullName +
                "/setting[@name='UriAuthorityFallback']";
                UriAuthorityFallback = GetXmlNodeText(xmlDoc, nodeString, () => BELDERIX.API.Licensing.Properties.Settings.Default.UriAuthorityFallback);
                nodeString = "/configuration/applicationSettings/" + settingsFullName +
                "/setting[@name='ClientId']";
                ClientId = GetXmlNodeText(xmlDoc, nodeString, () => BELDERIX.API.Licensing.Properties.Settings.Default.ClientId);
                nodeString = "/configuration/applicationSettings/" + settingsFullName +
                "/setting[@name='ClientSecret']";
                ClientSecret = GetXmlNodeText(xmlDoc, nodeString, () => BELDERIX.API.Licensing.Properties.Settings.Default.ClientSecret);
            }
            catch
            {
                // A failure anywhere in the try also replaces values already read from the file.
                UriAuthority = BELDERIX.API.Licensing.Properties.Settings.Default.UriAuthority;
                UriAuthorityFallback = BELDERIX.API.Licensing.Properties.Settings.Default.UriAuthorityFallback;
                ClientId = BELDERIX.API.Licensing.Properties.Settings.Default.ClientId;
                ClientSecret = BELDERIX.API.Licensing.Properties.Settings.Default.ClientSecret;
            }
        }


        private string GetXmlNodeText(XmlDocument xmlDoc, string xpath, Func<string> defaultValue)
        {
            var node = xmlDoc.SelectSingleNode(xpath);
            // A node that exists but is empty yields an empty string, not the default.
            if (node != null)
            {
                return node.InnerText;
            }

            // Defaults come as lambdas, so Settings.Default is read only when a node is missing.
            return defaultValue.Invoke();
        }
    }
}
